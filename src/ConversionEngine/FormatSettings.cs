/*
 * Holds a text-file format description and the list of conversion rules read from an XML format
 * file, and exposes the parsed values through properties. loadCustomFormatandRules streams the XML
 * with XmlTextReader, reacting to element names wherever they appear and building DirectCopy,
 * Concate and ParamExtract rules as their elements go by. loadFormatandRules reads fixed
 * /File/Format and /File/Rules paths with XPath. It also reads the ColumnHeaders and supports
 * ConditionalCopy rules with their Map, Condition, ConcateAppend and Locate children. Both methods
 * close the FileStream they are given. On any exception they log it and return false, keeping
 * whatever fields were already set.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using log4net;
using System.Windows.Forms;

namespace HomeBase.ConversionEngine
{
	public class FormatSettings
	{
        private static readonly ILog log = LogManager.GetLogger(typeof(FormatSettings));

        protected FileStream formatFile;
        /// <summary>
        /// Rule objects of mixed types, replaced with a new list on each load.
        /// </summary>
        protected ArrayList rules;

        /// <summary>
        /// Filled only by loadFormatandRules, which clears the list first.
        /// </summary>
        protected List<String> headers = new List<string>();
        
        protected bool useRecDelimiters;

        /// <summary>
        /// Taken verbatim from the RecordOrientation element text.
        /// </summary>
        protected String recordOrientation;

        protected String recEndDelimiter;

        protected String multiRowSpanStr;
        /// <summary>
        /// True for any non-empty RecordMultipleRowSpan text, false for empty text.
        /// </summary>
        protected bool multiRowSpan;

        protected String concatDelimiter;

        protected String recStartDelimiter;
        protected String strblankLineAsDelimiter;
        /// <summary>
        /// True only for exactly "1" or "Y", a case-sensitive match; any other text, such as "y" or
        /// "true", gives false.
        /// </summary>
        protected bool blankLineAsDelimiter;

        /// <summary>
        /// Holds the inverse of the file flag: "Y" or "1" in RecordValueStringDelimiter sets it to
        /// false.
        /// </summary>
        protected bool useStringDelimiter;
        /// <summary>
        /// Kept as raw text; nothing here parses it as a number.
        /// </summary>
        protected String columnCount;
        protected String fixedHeaderLength;
        /// <summary>
        /// Holds the value separator, with the names "[TAB]" and "[SPACE]" translated to the real
        /// characters.
        /// </summary>
        protected String delimiter;
        protected String endDelimiter;

        protected String allUseSameValueQuote;
        protected String valueOpenQuote;
        protected String valueCloseQuote;
        protected String strValueOpenQuote;
        protected String strValueCloseQuote;

        /// <summary>
        /// The custom loader sets it whenever a ColumnHeader element appears, and the XPath loader
        /// only when at least one header is found.
        /// </summary>
        protected bool useHeaderRow;


        public String RecordOrientation
        {
            get { return this.recordOrientation; }
            set { this.recordOrientation = value; }
        }

        public bool MultiRowSpan
        {
            get { return this.multiRowSpan; }
            set { this.multiRowSpan = value; }
        }

        public String RecStartDelimiter
        {
            get { return this.recStartDelimiter; }
            set { this.recStartDelimiter = value; }
        }

        public String ConcatDelimiter
        {
            get { return this.concatDelimiter; }
            set { this.concatDelimiter = value; }
        }

        public String RecEndDelimiter
        {
            get { return this.recEndDelimiter; }
            set { this.recEndDelimiter = value; }
        }

        public bool UseRecDelimiters
        {
            get { return this.useRecDelimiters; }
            set { this.useRecDelimiters = value; }
        }

        public bool BlankLineAsDelimiter
        {
            get { return this.blankLineAsDelimiter; }
            set { this.blankLineAsDelimiter = value; }
        }

        public String ColumnCount
        {
            get { return this.columnCount; }
            set { this.columnCount = value; }
        }

        public String Delimiter
        {
            get { return this.delimiter; }
            set { this.delimiter = value; }
        }

        /// <summary>
        /// Returns the live list, so a caller that changes it changes these settings.
        /// </summary>
        public List<string> Headers
        {
            get { return headers; }
        }

        /// <summary>
        /// Walks every node once and treats each element by its local name alone, so a setting
        /// element is honoured at any depth. Rule elements open a new rule, Source and Destination
        /// fill the rule opened most recently, and the closing Rule tag stores it. Record
        /// delimiters count as in use only when both start and end are non-empty.
        /// </summary>
        public bool loadCustomFormatandRules(FileStream file)
        {
            bool success = true;

            this.rules = new ArrayList();

            String rule_type = "";

            String dc_string = "DirectCopy";
            String cc_string = "Concate";
            String pe_string = "ParamExtract";

            // Created ahead of time so that a Source or Destination read before its rule element
            // has an object to fill.
            DirectCopyRule dc_rule = new DirectCopyRule();
            ConcatenateRule cc_rule = new ConcatenateRule();
            ParamExtractRule pe_rule = new ParamExtractRule();
	    

            try
            {
                XmlTextReader reader = new XmlTextReader(file);
                // A null resolver stops external DTDs and entities from being fetched.
                reader.XmlResolver = null;

                log.Debug("Reading XML Format File");
                while (reader.Read())
                {
                    
                    if (reader.NodeType.Equals(XmlNodeType.Element))
                    {
                        String content = reader.ReadString();
                        // Removes line-break-plus-indent runs from the element text before it is
                        // compared or stored.
                        content = content.Replace("\r\n    ", "");
                        
                        log.DebugFormat("{0}: {1}", reader.LocalName, content);

                        if (reader.LocalName.Equals("RecordOrientation"))
                        {
                            this.recordOrientation = content;

                        }

                        if (reader.LocalName.Equals("RecordMultipleRowSpan"))
                        {
                            if (content.Equals(""))
                            {
                                this.multiRowSpan = false;
                            }
                            else
                            {
                                this.multiRowSpan = true;
                            }
                        }

                        if (reader.LocalName.Equals("RecordStartDelimiter"))
                        {
                            this.recStartDelimiter = content;
                        }

                        if (reader.LocalName.Equals("RecordConcatenationDelimiter"))
                        {
                            this.concatDelimiter = content;
                        }

                        if (reader.LocalName.Equals("RecordEndDelimiter"))
                        {
                            this.recEndDelimiter = content;
                        }

                        if (reader.LocalName.Equals("RecordBlankLineEndDelimiter"))
                        {
                            this.strblankLineAsDelimiter = content;
                            if ((strblankLineAsDelimiter.Equals("1")) || (strblankLineAsDelimiter.Equals("Y")))
                            {
                                this.blankLineAsDelimiter = true;
                            }
                            else
                            {
                                this.blankLineAsDelimiter = false;
                            }

                        }

                        if (reader.LocalName.Equals("RecordValueStringDelimiter"))
                        {
                            String boolVal = content;
                            // "Y" or "1" turns string delimiters off; any other text leaves them on.
                            if (boolVal.Equals("Y") || (boolVal.Equals("1")))
                            {
                                this.useStringDelimiter = false;
                            }
                            else
                            {
                                this.useStringDelimiter = true;
                            }
                        }

                        if (reader.LocalName.Equals("ColumnCount"))
                        {
                            columnCount = content;
                        }

                        if (reader.LocalName.Equals("ColumnHeader"))
                        {
                            // An empty ColumnHeader element still marks the format as having a
                            // header row.
                            if (reader.IsEmptyElement)
                            {
                            }


                            useHeaderRow = true;

                        }

                        if (reader.LocalName.Equals("ValueDelimiter"))
                        {
                            //"[TAB]"

                            delimiter = content;
                            log.DebugFormat("Assign delimiter to: {0}", delimiter);

                            // Delimiter names are matched exactly; any other text is used as the
                            // literal separator.
                            if (delimiter.Equals("[TAB]"))
                            {
                                delimiter = "\t";
                            }

                            if (delimiter.Equals("[SPACE]"))
                            {
                                delimiter = " ";
                            }

                        }

                        if (reader.LocalName.Equals("ValueEndDelimiter"))
                        {
                            this.endDelimiter = content;
                        }

                        if (reader.LocalName.Equals("ValueOpenQuote"))
                        {
                            this.valueOpenQuote = content;
                        }

                        if (reader.LocalName.Equals("ValueCloseQuote"))
                        {
                            this.valueCloseQuote = content;
                        }
                        //rule
                       
                        if (reader.LocalName.Equals(dc_string))
                        {
                            dc_rule = new DirectCopyRule();
                            rule_type = dc_string;
                        }

                        if (reader.LocalName.Equals(cc_string))
                        {
                            cc_rule = new ConcatenateRule();
                            rule_type = cc_string;
                        }

                        if (reader.LocalName.Equals(pe_string))
                        {
                            pe_rule = new ParamExtractRule();
                            rule_type = pe_string;
                        }

                        //common to all
                        if (reader.LocalName.Equals("Source"))
                        {
                            String field = content;
                            
                                log.DebugFormat("Adding Source: {0} to {1} rule", field, rule_type);
                                if (rule_type == dc_string)
                                {
                                    dc_rule.Source = field;
                                }
                                else if (rule_type == cc_string)
                                {
                                    cc_rule.Source = field;
                                }
                                else if (rule_type == pe_string)
                                {
                                    pe_rule.Source = field;
                                }

                        }
                        if (reader.LocalName.Equals("Destination"))
                        {
                            String field = content;
                            log.DebugFormat("Adding Destination: {0} to {1} rule", field, rule_type);
                            if (rule_type == dc_string)
                            {
                                dc_rule.Destination = field;
                            }
                            else if (rule_type == cc_string)
                            {
                                cc_rule.Destination = field;
                            }
                            else if (rule_type == pe_string)
                            {
                                pe_rule.Destination = field;
                            }


                        }
                        
                    }
                    else if (reader.NodeType.Equals(XmlNodeType.EndElement))
                    {
                        //End Element
                        if (reader.LocalName.Equals("Rule"))
                        {
                            //end of rule. store rule in rule array

                            log.DebugFormat("Adding {0} rule", rule_type);
                            // On the closing Rule tag, the current object of the active kind is
                            // added; the kind is whichever rule element was seen last.
                            if (rule_type == dc_string)
                            {
                                this.rules.Add(dc_rule);
                            }
                            else if (rule_type == cc_string)
                            {
                                this.rules.Add(cc_rule);
                            }
                            else if (rule_type == pe_string)
                            {
                                this.rules.Add(pe_rule);
                            }
                        }
                    }

                }

                log.DebugFormat("Record Start Delimiter: {0}", recStartDelimiter);
                log.DebugFormat("Record End Delimiter: {0}", recEndDelimiter);

                // Both markers must be non-empty here, so start "<" with an empty end turns
                // delimiters off; loadFormatandRules would turn them on for the same input.
                if ((recStartDelimiter == null) || recStartDelimiter.Equals("") || (recEndDelimiter == null) || recEndDelimiter.Equals(""))
                {
                    useRecDelimiters = false;
                }
                else
                {
                    useRecDelimiters = true;
                }

                reader.Close();
                file.Close();
            }
            catch (Exception e)
            {
                // The stream is closed here too, so the caller's FileStream is closed whether
                // loading succeeds or fails.
                log.Error("Error occured loading the custom format and rules", e);
                success = false;
                file.Close();
            }

            return success;

        }

		/// <summary>
		/// Loads the format and all four rule kinds through XPath on fixed paths and returns true
		/// when every required node is present. The current directory is switched to the format
		/// file's folder for the duration of the load and restored afterwards. file.Name must
		/// contain a backslash: otherwise Substring throws before the try and the exception reaches
		/// the caller.
		/// </summary>
		public bool loadFormatandRules(FileStream file)
		{

            bool success = true;
            
            //set current directory to the directory of the format file
            string path = Directory.GetCurrentDirectory();
            string formatDir = file.Name.Substring(0, file.Name.LastIndexOf("\\"));
            Directory.SetCurrentDirectory(formatDir);

            try
            {


                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // Load consumes the stream, so the headers below are read again by file name.
                doc.Load(file);

                //Element <File><Format>.....</Format><Rules></Rules></File>
                //assume record orient is valid

                this.recordOrientation = doc.SelectSingleNode("/File/Format/RecordOrientation").InnerText;

                // RecordMultipleRowSpan is the only optional format element; when it is absent,
                // multiRowSpan keeps its previous value.
                if (doc.SelectSingleNode("/File/Format/RecordMultipleRowSpan") != null)
                {
                    this.multiRowSpanStr = doc.SelectSingleNode("/File/Format/RecordMultipleRowSpan").InnerText;
                    if (this.multiRowSpanStr.Equals(""))
                    {
                        multiRowSpan = false;
                    }
                    else
                    {
                        multiRowSpan = true;
                    }
                }

                this.recStartDelimiter = doc.SelectSingleNode("/File/Format/RecordStartDelimiter").InnerText;
                this.concatDelimiter = doc.SelectSingleNode("/File/Format/RecordConcatenationDelimiter").InnerText;
                this.recEndDelimiter = doc.SelectSingleNode("/File/Format/RecordEndDelimiter").InnerText;
                this.strblankLineAsDelimiter = doc.SelectSingleNode("/File/Format/RecordBlankLineEndDelimiter").InnerText;

                if ((strblankLineAsDelimiter.Equals("1")) || (strblankLineAsDelimiter.Equals("Y")))
                {
                    this.blankLineAsDelimiter = true;
                }
                else
                {
                    this.blankLineAsDelimiter = false;
                }
                // Either marker alone is enough to turn record delimiters on here.
                if ((!this.recStartDelimiter.Equals("")) || (!this.recEndDelimiter.Equals("")))
                {
                    useRecDelimiters = true;
                }
                else
                {
                    useRecDelimiters = false;
                }

                String strValueStringDelimiter = doc.SelectSingleNode("/File/Format/RecordValueStringDelimiter").InnerText;
                // "Y" or "1" turns string delimiters off; any other text leaves them on.
                if (strValueStringDelimiter.Equals("Y") || (strValueStringDelimiter.Equals("1")))
                {
                    this.useStringDelimiter = false;
                }
                else
                {
                    useStringDelimiter = true;
                }


                this.columnCount = doc.SelectSingleNode("/File/Format/ColumnCount").InnerText;

                this.delimiter = doc.SelectSingleNode("/File/Format/ValueDelimiter").InnerText; //Should be TAB, specified by name

                //TAB is a special case
                if (this.delimiter.Equals("[TAB]"))
                {
                    delimiter = "\t";
                }

                if (this.delimiter.Equals("[SPACE]"))
                {
                    delimiter = " ";
                }

                this.endDelimiter = doc.SelectSingleNode("/File/Format/ValueEndDelimiter").InnerText;

                this.valueOpenQuote = doc.SelectSingleNode("/File/Format/ValueOpenQuote").InnerText;
                this.valueCloseQuote = doc.SelectSingleNode("/File/Format/ValueCloseQuote").InnerText;

                //Now the ColumnHeaders
                XmlReaderSettings headerSettings = new XmlReaderSettings();
                // Internal DTDs are parsed, while the null resolver keeps external ones from being
                // loaded.
                headerSettings.DtdProcessing = DtdProcessing.Parse;
                headerSettings.XmlResolver = null;
                XPathDocument headerDoc;
                using (XmlReader headerReader = XmlReader.Create(file.Name, headerSettings))
                {
                    headerDoc = new XPathDocument(headerReader);
                }
                XPathNavigator navigator = headerDoc.CreateNavigator();
                // Cleared first, so loading twice does not duplicate the headers.
                headers.Clear();
                XPathNodeIterator myIterator;
                myIterator = navigator.Select("/File/Format/ColumnHeaders/ColumnHeader");
                
                
                useHeaderRow = false;
                // Headers keep document order, and useHeaderRow becomes true only if at least one
                // is found.
                while (myIterator.MoveNext())
                {
                    headers.Add(myIterator.Current.Value);
                    useHeaderRow = true;
                }
                


                //First load all the rules

                this.rules = new ArrayList();
                String source = "";
                String destination = "";

                //handle DirectCopy
                DirectCopyRule dc_rule;

                XmlNodeList xmlRuleNodeList = doc.SelectNodes("/File/Rules/Rule/DirectCopy");

                foreach (XmlNode xmlN in xmlRuleNodeList)
                {


                    dc_rule = new DirectCopyRule();
                    // Source and Destination are required on every rule. If one is missing,
                    // loading stops at that point, rules already added stay in the list, and the
                    // method returns false.
                    source = xmlN.SelectSingleNode("Source").InnerText;
                    destination = xmlN.SelectSingleNode("Destination").InnerText;

                    dc_rule.Source = source;
                    dc_rule.Destination = destination;

                    // Zero or more Map pairs of SourceValue and ReplaceValue can be attached to
                    // each copy rule.
                    XmlNodeList xmlMapNodeList = xmlN.SelectNodes("Map");

                    foreach (XmlNode xmlNMap in xmlMapNodeList)
                    {
                        String sourceVal = "";
                        String replaceVal = "";

                        sourceVal = xmlNMap.SelectSingleNode("SourceValue").InnerText;
                        replaceVal = xmlNMap.SelectSingleNode("ReplaceValue").InnerText;

                        dc_rule.addMapping(sourceVal, replaceVal);
                    }

                    this.rules.Add(dc_rule);
                }

                //handle ConditionalCopy
                ConditionalCopyRule cc_rule;

                XmlNodeList xmlRuleNodeList2 = doc.SelectNodes("/File/Rules/Rule/ConditionalCopy");

                //Rule+ConditionalCopy(Source,Destination,Map+(SourceValue,ReplaceValue),Condition+(AllowedValue))

                foreach (XmlNode xmlN in xmlRuleNodeList2)
                {

                    cc_rule = new ConditionalCopyRule();
                    source = xmlN.SelectSingleNode("Source").InnerText;
                    destination = xmlN.SelectSingleNode("Destination").InnerText;

                    cc_rule.Source = source;
                    cc_rule.Destination = destination;

                    XmlNodeList xmlMapNodeList = xmlN.SelectNodes("Map");

                    foreach (XmlNode xmlNMap in xmlMapNodeList)
                    {
                        String sourceVal = "";
                        String replaceVal = "";

                        sourceVal = xmlNMap.SelectSingleNode("SourceValue").InnerText;
                        replaceVal = xmlNMap.SelectSingleNode("ReplaceValue").InnerText;

                        cc_rule.addMapping(sourceVal, replaceVal);
                    }

                    // Each Condition adds an allowed value for a named field to the rule.
                    XmlNodeList xmlConNodeList = xmlN.SelectNodes("Condition");
                    foreach (XmlNode xmlNCon in xmlConNodeList)
                    {
                        String sourceField = "";
                        String allowedVal = "";

                        sourceField = xmlNCon.SelectSingleNode("Field").InnerText;
                        allowedVal = xmlNCon.SelectSingleNode("AllowedValue").InnerText;

                        cc_rule.AddAllowedValueCondition(sourceField, allowedVal);
                    }

                    this.rules.Add(cc_rule);
                }

                //handle Concatenate
                ConcatenateRule cc2_rule;

                //Rule+Concate(Source,Destination,ConcateAppend+(Delimiter,AppendColumn))

                XmlNodeList xmlRuleNodeList3 = doc.SelectNodes("/File/Rules/Rule/Concate");

                foreach (XmlNode xmlN in xmlRuleNodeList3)
                {
                   
                    cc2_rule = new ConcatenateRule();
                    source = xmlN.SelectSingleNode("Source").InnerText;
                    destination = xmlN.SelectSingleNode("Destination").InnerText;

                    cc2_rule.Source = source;
                    cc2_rule.Destination = destination;

                    XmlNodeList xmlConcateNodeList = xmlN.SelectNodes("ConcateAppend");

                    foreach (XmlNode xmlNCon in xmlConcateNodeList)
                    {
                        // This local delimiter shadows the field of the same name, so the value
                        // separator set above is not changed.
                        String delimiter = "";
                        String appColumn = "";

                        delimiter = xmlNCon.SelectSingleNode("Delimiter").InnerText;
                        appColumn = xmlNCon.SelectSingleNode("AppendColumn").InnerText;

                        cc2_rule.addAppend(delimiter, appColumn);
                    }

                    this.rules.Add(cc2_rule);
                }


                //handle ParamExtract

                ParamExtractRule pe_rule;

                // This instance is replaced on every loop pass, and when there are no ParamExtract
                // nodes it is never added to the list.
                pe_rule = new ParamExtractRule();

                XmlNodeList xmlRuleNodeList4 = doc.SelectNodes("/File/Rules/Rule/ParamExtract");

                foreach (XmlNode xmlN in xmlRuleNodeList4)
                {

                    pe_rule = new ParamExtractRule();
                    source = xmlN.SelectSingleNode("Source").InnerText;
                    destination = xmlN.SelectSingleNode("Destination").InnerText;

                    pe_rule.Source = source;
                    pe_rule.Destination = destination;

                    // All eight Locate children are required and passed on as raw text; the rule's
                    // setters do any parsing.
                    String startPos = xmlN.SelectSingleNode("Locate/StartPosition").InnerText;
                    pe_rule.setStartPosition(startPos);

                    String offSet = xmlN.SelectSingleNode("Locate/Offset").InnerText;
                    pe_rule.setOffset(offSet);

                    String offSetType = xmlN.SelectSingleNode("Locate/OffsetType").InnerText;
                    pe_rule.setOffsetType(offSetType);

                    String startD = xmlN.SelectSingleNode("Locate/StartDelim").InnerText;
                    pe_rule.setStartDelimiter(startD);

                    String endD = xmlN.SelectSingleNode("Locate/EndDelim").InnerText;
                    pe_rule.setEndDelimiter(endD);

                    String delimIncl = xmlN.SelectSingleNode("Locate/ParamDelimInclusive").InnerText;
                    pe_rule.setParamDelimInclusive(delimIncl);

                    String pLength = xmlN.SelectSingleNode("Locate/ParamLength").InnerText;
                    pe_rule.setParameterLength(pLength);

                    String pLengthType = xmlN.SelectSingleNode("Locate/ParamLengthType").InnerText;
                    pe_rule.setParameterLengthType(pLengthType);

                    this.rules.Add(pe_rule);
                }

                success = true;
            }
            catch (Exception e)
            {
                log.Error("Error occured loading the format and rules", e);
                success = false; 
            }
            finally 
            {
                // Closes the caller's stream on every path.
                file.Close();
            }
            
            // Runs after the catch as well, because every exception in the try is handled, so the
            // process directory is always restored.
            Directory.SetCurrentDirectory(path);
            return success;


		}

        
	}
}
