/*
 * Represents one export format choice, pairing the text shown to the user with a format name and
 * an ExportFileFormat value. ToString returns the display text, CompareTo sorts items by it, and
 * Equals treats two items as equal when both display text and format name match; ExportFormat is
 * not compared.
 */
using System;
using HomeBase.Utilities;
using HomeBase.DataModel.Xpo; 

namespace HomeBase.ExportWizard
{
    public class ExportFormatItem : IComparable<ExportFormatItem>, IEquatable<ExportFormatItem>
    {
        string _displayText;
        string _formatName;
        ExportFileFormat _exportFormat; 

        public ExportFormatItem(string displayText, string formatName, ExportFileFormat exportFormat)
        {
            _displayText = displayText;
            _formatName = formatName; 
            _exportFormat = exportFormat; 
        }

        public string DisplayText
        {
            get { return _displayText; }
            set { _displayText = value; }
        }

        public string FormatName
        {
            get { return _formatName; }
            set { _formatName = value; }
        }

        public ExportFileFormat ExportFormat
        {
            get { return _exportFormat; }
            set { _exportFormat = value; }
        }

        public bool Equals(ExportFormatItem other)
        {
            // ExportFormat is ignored here, so two items with the same texts but different formats
            // count as equal.
            return other.DisplayText.IsEqual(DisplayText) && other.FormatName.IsEqual(FormatName);
        }

        public override string ToString()
        {
            return DisplayText;
        }

        public int CompareTo(ExportFormatItem other)
        {
            // Ordering uses the display text only, with the culture-sensitive string comparison.
            return DisplayText.CompareTo(other.DisplayText);
        }
    }
}
