/*
 * Collects source-to-destination column mappings and writes them as a custom import format XML
 * file at the fixed IMPORT_FILENAME_CUSTOMFORMAT path. Callers set Delimiter, can pass headers
 * with setHeaders, and add mappings with createDirectCopyRule before calling createFormatFile,
 * which reads all three. Rules live in a SortedList keyed by source column, so the file lists them
 * in key order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using HomeBase.ConversionEngine;
using HomeBase.Utilities;

namespace HomeBase.ImportWizard
{
	public class CustomConversionCreator
	{
		/// <summary>
		/// Maps a source column name to its destination field, with one entry per source.
		/// </summary>
		private SortedList rules;

		private string delimiter;

		private string columnCount;

		private List<string> fieldHeaders = new List<string>();

		public string Delimiter
		{
			get
			{
				return delimiter;
			}
			set
			{
				delimiter = value;
			}
		}

		/// <summary>
		/// Held as text, so reading it before it has been set makes int.Parse fail on null.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				return int.Parse(columnCount);
			}
			set
			{
				int val = value;
				columnCount = val.ToString();
			}
		}

		public CustomConversionCreator()
		{
			rules = new SortedList(0);
		}

		public void createFormatFile()
		{
			// Any earlier file is removed first so the writer starts from an empty file.
			File.Delete(Constants.IMPORT_FILENAME_CUSTOMFORMAT);
			XmlTextWriter textWriter = new XmlTextWriter(Constants.IMPORT_FILENAME_CUSTOMFORMAT, null);
			textWriter.Formatting = Formatting.Indented;
			textWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
			textWriter.WriteStartElement("File");
			textWriter.WriteStartElement("Format");
			textWriter.WriteElementString("RecordOrientation", "H");
			// Unused settings are written as empty elements with full end tags, so they appear as
			// open and close tag pairs rather than self-closing tags.
			textWriter.WriteStartElement("RecordStartDelimiter");
			textWriter.WriteFullEndElement();
			textWriter.WriteStartElement("RecordConcatenationDelimiter");
			textWriter.WriteFullEndElement();
			textWriter.WriteStartElement("RecordEndDelimiter");
			textWriter.WriteFullEndElement();
			textWriter.WriteStartElement("RecordBlankLineEndDelimiter");
			textWriter.WriteFullEndElement();
			textWriter.WriteStartElement("RecordValueStringDelimiter");
			textWriter.WriteFullEndElement();
			textWriter.WriteElementString("ValueDelimiter", delimiter);
			textWriter.WriteStartElement("ValueEndDelimiter");
			textWriter.WriteFullEndElement();
			textWriter.WriteStartElement("ValueOpenQuote");
			textWriter.WriteFullEndElement();
			textWriter.WriteStartElement("ValueCloseQuote");
			textWriter.WriteFullEndElement();
			textWriter.WriteStartElement("ColumnHeaders");
			if (fieldHeaders != null && fieldHeaders.Count > 0)
			{
				// An empty ColumnHeader leads the list, and only headers that have a rule follow,
				// in the order given to setHeaders.
				textWriter.WriteElementString("ColumnHeader", "");
				foreach (string col in fieldHeaders)
				{
					if (rules.ContainsKey(col))
					{
						textWriter.WriteElementString("ColumnHeader", col);
					}
				}
			}
			textWriter.WriteFullEndElement();
			textWriter.WriteStartElement("ColumnCount");
			textWriter.WriteFullEndElement();
			textWriter.WriteFullEndElement();
			textWriter.WriteStartElement("Rules");
			// The rules likewise begin with an empty Rule element.
			textWriter.WriteElementString("Rule", "");
			if (fieldHeaders != null && fieldHeaders.Count > 0)
			{
				foreach (object column in rules.GetKeyList())
				{
					string col2 = (string)column;
					// Each key is looked up again by index to get its destination string.
					string value = rules.GetByIndex(rules.IndexOfKey(col2)) as string;
					textWriter.WriteStartElement("Rule");
					textWriter.WriteStartElement("DirectCopy");
					textWriter.WriteElementString("Source", col2);
					textWriter.WriteElementString("Destination", value);
					textWriter.WriteFullEndElement();
					textWriter.WriteFullEndElement();
				}
			}
			else
			{
				foreach (object column2 in rules.GetKeyList())
				{
					string col3 = (string)column2;
					string value2 = rules.GetByIndex(rules.IndexOfKey(col3)) as string;
					textWriter.WriteStartElement("Rule");
					textWriter.WriteStartElement("DirectCopy");
					textWriter.WriteElementString("Source", col3);
					textWriter.WriteElementString("Destination", value2);
					textWriter.WriteFullEndElement();
					textWriter.WriteFullEndElement();
				}
			}
			textWriter.Close();
		}

		public void createDirectCopyRule(string source, string destination)
		{
			// A repeated source keeps its first destination, and later calls for it are ignored.
			if (!rules.ContainsKey(source))
			{
				rules.Add(source, destination);
			}
		}

		public void setHeaders(List<string> headers)
		{
			// Keeps the caller's list itself; null is allowed, and createFormatFile then writes no
			// header entries.
			fieldHeaders = headers;
		}
	}
}
