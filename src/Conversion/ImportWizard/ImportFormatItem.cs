/*
 * Describes one entry in an import format list: the text shown to the user, an optional format
 * name and an ImportFileType. Items sort by display text, list controls show the display text, and
 * two items count as equal when their display text and format name match.
 */
using System;
using System.Windows.Forms;
using HomeBase.Utilities;

namespace HomeBase.Conversion.ImportWizard
{
	public class ImportFormatItem : IEquatable<ImportFormatItem>, IComparable<ImportFormatItem>
	{
		private string _displayText;

		private string _formatName;

		private ImportFileType _importFileType;

		public string DisplayText
		{
			get
			{
				return _displayText;
			}
			set
			{
				_displayText = value;
			}
		}

		public string FormatName
		{
			get
			{
				return _formatName;
			}
			set
			{
				_formatName = value;
			}
		}

		public ImportFileType FileType
		{
			get
			{
				return _importFileType;
			}
			set
			{
				_importFileType = value;
			}
		}

		/// <summary>
		/// Leaves the format name null.
		/// </summary>
		public ImportFormatItem(string displayText, ImportFileType importFileType)
			: this(displayText, null, importFileType)
		{
		}

		public ImportFormatItem(string displayText, string formatName, ImportFileType importFileType)
		{
			_displayText = displayText;
			_formatName = formatName;
			_importFileType = importFileType;
		}

		public bool Equals(ImportFormatItem other)
		{
			// FileType plays no part here, so items that differ only in file type are equal.
			return StringEval.IsEqual(other.DisplayText, DisplayText) && StringEval.IsEqual(other.FormatName, FormatName);
		}

		public override string ToString()
		{
			return DisplayText;
		}

		public int CompareTo(ImportFormatItem otherImportFormat)
		{
			return DisplayText.CompareTo(otherImportFormat.DisplayText);
		}
	}
}
