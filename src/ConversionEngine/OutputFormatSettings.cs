using System;
using System.Collections;
using System.IO;

using log4net;

namespace HomeBase.ConversionEngine
{
	/// <summary>
	/// Modification of the Writter format settings to handle file mappings for HomeBase.
	/// </summary>
	public class OutputFormatSettings : FormatSettings
	{
		// mapping of source field to output field
		private SortedList outputFieldMappings; 

		// order that the output fields will appear in
		private String[] fieldOrder; 

		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(OutputFormatSettings));

		public OutputFormatSettings() : base()
		{	
			outputFieldMappings = new SortedList();
		}

		/// <summary>
		/// Returns the rule element that matches the given key name.
		/// </summary>
		public String getValue(String key) {
			// The value is trimmed; a missing key returns null, not an empty string.
			int indexOf = outputFieldMappings.IndexOfKey(key);
			String val = "";
			if (outputFieldMappings.Contains(key)) {
				val = outputFieldMappings.GetByIndex(indexOf) as String;
				return val.Trim();
			} else {
				return null;
			}
		}

		public Boolean loadWriterFormatFile(System.IO.FileStream file) 
		{
			Boolean returnVal = false;
			try 
			{
				
				// parse the regular book element mappings from our masterformat file so we have
				// our mappings set up
				formatFile = file;			
				System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.Load(formatFile.Name);

				// load the properties regarding the order and the number of lines that
				// make up a complete book record.
				recordOrientation = xDoc.SelectSingleNode("/File/Format/RecordOrientation").InnerText;

				// This is being made optional - no more multi-row records for users
				if ( xDoc.SelectSingleNode("/File/Format/RecordMultipleRowSpan") != null ) {
					multiRowSpanStr = xDoc.SelectSingleNode("/File/Format/RecordMultipleRowSpan").InnerText;
					if ( multiRowSpanStr.Equals("") ) 
					{
                        multiRowSpan = false;
					} else
					{
						multiRowSpan = true;
					}
				}

				// now load the properties that relate to overall formatting of book entries
				recStartDelimiter = xDoc.SelectSingleNode("/File/Format/RecordStartDelimiter").InnerText;
				concatDelimiter = xDoc.SelectSingleNode("/File/Format/RecordConcatenationDelimiter").InnerText;
				recEndDelimiter = xDoc.SelectSingleNode("/File/Format/RecordEndDelimiter").InnerText;
				strblankLineAsDelimiter = xDoc.SelectSingleNode("/File/Format/RecordBlankLineEndDelimiter").InnerText;
				// Only "1" or "Y" turns on blank-line record ends; any other text, case included,
				// turns it off.
				if (strblankLineAsDelimiter.Equals("1") || strblankLineAsDelimiter.Equals("Y")) {
					blankLineAsDelimiter = true;
				} else {
					blankLineAsDelimiter = false;
				}

				// Either a start or an end delimiter is enough to switch on record delimiters.
				if (!recStartDelimiter.Equals("") || !recEndDelimiter.Equals("")) {
					useRecDelimiters = true;
				} else {
					useRecDelimiters = false;
				}

				String strUseRecordDelimiters = xDoc.SelectSingleNode("/File/Format/RecordValueStringDelimiter").InnerText;
				// "Y" or "1" turns string delimiters off; any other text leaves them on.
				if (strUseRecordDelimiters.Equals("Y") || strUseRecordDelimiters.Equals("1")) {
					useStringDelimiter = false;
				} else {
					useStringDelimiter = true;
				}
				
				// load up the one row format settings - should be default for the whole file unless
				// it's overridden

				columnCount = xDoc.SelectSingleNode("/File/Format/ColumnCount").InnerText;

				delimiter = xDoc.SelectSingleNode("/File/Format/ValueDelimiter").InnerText;
				// Placeholder tokens stand for characters that are hard to write in XML text.
				if (delimiter.Equals("[TAB]")) {
					delimiter = "\t";
				}
				if (delimiter.Equals("[SPACE]")) {
					delimiter = " ";
				}
				endDelimiter = xDoc.SelectSingleNode("/File/Format/ValueEndDelimiter").InnerText;

				valueOpenQuote = xDoc.SelectSingleNode("/File/Format/ValueOpenQuote").InnerText;
				valueCloseQuote = xDoc.SelectSingleNode("/File/Format/ValueCloseQuote").InnerText;
				
				System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
				readerSettings.XmlResolver = null;
				readerSettings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
				System.Xml.XPath.XPathDocument pathDoc;
				// The file is parsed a second time for XPath navigation, with DTDs ignored and
				// external resolution off.
				using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(file.Name, readerSettings)) {
					pathDoc = new System.Xml.XPath.XPathDocument(reader);
				}
				System.Xml.XPath.XPathNavigator nav = pathDoc.CreateNavigator();
				headers.Clear();
				System.Xml.XPath.XPathNodeIterator headeriterator = nav.Select("/File/Format/ColumnHeaders/ColumnHeader");
				useHeaderRow = false;
				while (headeriterator.MoveNext()) 
				{
					headers.Add(headeriterator.Current.Value);
					useHeaderRow = true;
				}

				// load up all the output mapping rules
				ArrayList rows = new ArrayList();
				ArrayList elements = new ArrayList();
				rules = new ArrayList();
				String source = "", destination = "";
				System.Xml.XmlNodeList elementNodes = xDoc.SelectNodes("/File/Rules/Rule/DirectCopy");
				int numElementRules = 0;
				foreach (System.Xml.XmlNode elementNode in elementNodes) 
				{
					numElementRules++;
					source = elementNode.SelectSingleNode("Source").InnerText;
					destination = elementNode.SelectSingleNode("Destination").InnerText;
					// With a repeated source, the first destination is kept and later ones are
					// dropped, yet numElementRules still counts them.
					if (!outputFieldMappings.Contains(source))
						outputFieldMappings.Add(source, destination);
				}
				// Sized by the rule count, so setupFieldOrder may run only after a successful
				// load.
				fieldOrder = new String[numElementRules];
				returnVal = true;
			} 
			catch(Exception e) 
			{
				log.Error("Exception occured while trying to load Writer Format file", e);
				returnVal = false;
			}
			return returnVal;
		}

		public void setupFieldOrder() {
			// Values come in sorted-key order; destinations "0" to "3" go to that fixed index, and
			// others fill in from fieldNum.
			IEnumerator iOrder = outputFieldMappings.GetValueList().GetEnumerator();
			int fieldNum = 0;
			int valueIndex = 0;
			while (iOrder.MoveNext()) {
				if (iOrder.Current.Equals("0") || iOrder.Current.Equals("1") || iOrder.Current.Equals("2") || iOrder.Current.Equals("3")) {
					fieldOrder[int.Parse(iOrder.Current as String)] = outputFieldMappings.GetKey(outputFieldMappings.IndexOfValue(iOrder.Current)) as String;
				} else {
					// The key of the current value goes to the next slot that no fixed index takes.
					while (fieldNum <= 3 && outputFieldMappings.ContainsValue(fieldNum.ToString())) {
						fieldNum++;
					}
					fieldOrder[fieldNum] = outputFieldMappings.GetKey(valueIndex) as String;
					fieldNum++;
				}
				valueIndex++;
			}
		}
	}
}
