/*
 * Reads a text source file one record at a time and turns each record into a BookRecord of
 * key/value fields, framed as the SourceFormatSettings given to setFormatSettings says.
 * setFormatSettings must be called before getRecord, because getRecord reads the settings without
 * a null check. countLines fills numLines and getRecord advances lineCount, so getProgress can
 * report how much of the file has been consumed. Records are framed by start/end delimiter lines,
 * by blank lines, or as one record per line. Orientation "H" splits a record on the configured
 * delimiter, and "V" treats each source line as one field.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using log4net;

using DevExpress.Xpo;

using HomeBase.Utilities;

namespace HomeBase.ConversionEngine
{
    public class Engine
    {
        /// <summary>
        /// Class-wide log4net logger.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(Engine));

        /// <summary>
        /// Framing and splitting rules read on every line by getRecord.
        /// </summary>
        protected SourceFormatSettings _fSettings;

        /// <summary>
        /// currentRecord holds the text built so far, refreshed after each processed line even when
        /// the record is still incomplete; headers holds the column names from
        /// assignHeaderPositions.
        /// </summary>
        protected string headerRow;
        protected string currentRecord;
        protected string[] headers;
       
        /// <summary>
        /// numLines is the total line count from countLines and lineCount is the number of lines
        /// consumed by getRecord; getProgress divides the second by the first.
        /// </summary>
        protected int numLines;
        protected int lineCount;
        protected int recordCount;

        protected bool preview;
        protected int numRecords;

        /// <summary>
        /// Joins the lines of a vertical record so the record can be split back into one field per
        /// line; a source line that itself contains this marker is split there as well.
        /// </summary>
        private string tempDelimiter = "####";

        public Engine()
        {
            this.lineCount = 0;
            this.numLines = 0;

            this.recordCount = 0;
            this.headerRow = "";
        }

        public void setPreviewSettings(bool p, int num)
        {
            this.preview = p;
            this.numRecords = num;
        }

        public void setFormatSettings(SourceFormatSettings f)
        {
            this._fSettings = f;
        }
        
        /// <summary>
        /// Reads the file to its end once and adds every line to numLines; the count is not reset
        /// here, only in the constructor.
        /// </summary>
        protected void countLines(string file)
        {
            String line = "";
            StreamReader reader = new StreamReader(@file);

            while ((line = reader.ReadLine()) != null)
            {
                numLines++;
            }
            reader.Close();
        }
        
        
        /// <summary>
        /// Reads lines until a whole record is formed and returns it as a BookRecord, or returns
        /// null when the input ends. Each line read counts toward lineCount whether or not it ends
        /// up in a record. Records that yield no non-empty fields are discarded and reading
        /// continues, so successive calls on the same reader return successive records.
        /// </summary>
        protected BookRecord getRecord(StreamReader reader)
        {
            //this reads records from the source file

            String line = "";
            bool onRecord = false;
            bool isWholeRecord = false;
            StringBuilder aRecord = new StringBuilder();
            string[] fieldArray = null;

            while ((line = reader.ReadLine()) != null)
            {
                lineCount++;
              
                if (this._fSettings.UseRecDelimiters)
                {
                    // When the start and end markers are the same text, each marker line toggles
                    // between outside and inside a record.
                    if (this._fSettings.RecStartDelimiter.Equals(this._fSettings.RecEndDelimiter))
                    {
                        // The marker may appear anywhere in the line, and the marker line's own
                        // text is never added to the record.
                        int startIndex = line.IndexOf(this._fSettings.RecStartDelimiter);

                        if (onRecord)
                        {
                            // A marker seen while inside a record closes it; the next record needs
                            // another marker to open.
                            if (startIndex != -1)
                            {
                                onRecord = false;
                                isWholeRecord = true;
                            }
                            else
                            {
                                // Horizontal lines are joined with no separator, so "a,b" followed
                                // by "c,d" becomes "a,bc,d".
                                if (this._fSettings.RecordOrientation.Equals("H"))
                                {
                                    aRecord = aRecord.Append(line);
                                }
                                else
                                {
                                    // The marker goes only between lines, so "title" then "author"
                                    // becomes "title####author".
                                    if (aRecord.Length != 0)
                                    {
                                        aRecord.Append(tempDelimiter);
                                    }

                                    aRecord.Append(line);
                                }
                            }
                        }
                        else
                        {
                            if (startIndex != -1)
                            {
                                //we've found a start delimiter
                                onRecord = true;
                            }

                            //just continue if we havent found a start marker
                        }
                    }
                    else
                    {
                        //start and end delimiters are not the same
                        //so we need to look for start marker every time, to indentify start of new records
                        int startDelimIndex = line.IndexOf(this._fSettings.RecStartDelimiter);
                        // A start line sets onRecord but does not clear aRecord, and its text is
                        // not kept.
                        if (startDelimIndex != -1)
                        {
                            //we've found a start delimiter
                            onRecord = true;
                        }
                        else
                        {

                            if (onRecord)
                            {
                                //still on same record now find end record
                                int endIndex = line.IndexOf(this._fSettings.RecEndDelimiter);
                                // The end line completes the record and its text is dropped. Lines
                                // outside a record fall through with isWholeRecord false, so
                                // nothing is emitted for them.
                                if (endIndex != -1)
                                {
                                    //this is the end of the record
                                    onRecord = false;
                                    isWholeRecord = true;
                                }
                                else
                                {
                                    //since the record has not ended continue building this record
                                    if (this._fSettings.RecordOrientation.Equals("H"))
                                    {
                                        aRecord = aRecord.Append(line);
                                    }
                                    else
                                    {
                                        if (aRecord.Length != 0)
                                        {
                                            aRecord.Append(tempDelimiter);
                                        }

                                        aRecord.Append(line);
                                    }
                                    // Skips the per-line tail, since a partial record is not ready
                                    // to split.
                                    continue;
                                }
                            }
                        }
 
                    }


                }
                else
                {
                    // Only an exactly empty line ends a record; a line of spaces counts as
                    // content.
                    if (this._fSettings.BlankLineAsDelimiter)
                    {
                        if (line.Equals(""))
                        {
                            // A second blank line in a row arrives with an empty aRecord. It
                            // yields no fields, so the code below resets and keeps reading.
                            isWholeRecord = true;
                            onRecord = false;
                        }
                        else
                        {
                            onRecord = true;
                            if (this._fSettings.RecordOrientation.Equals("H"))
                            {
                                aRecord.Append(line);
                            }
                            else
                            {
                                if (aRecord.Length != 0)
                                {
                                    aRecord.Append(tempDelimiter);
                                }

                                aRecord.Append(line);
                            }
                            // Keep accumulating until a blank line arrives.
                            continue;
                        }
                    }
                    else
                    {
                        //this is for the case where each line is a book
                        aRecord = new StringBuilder(line);
                        // Every line is a complete record on its own.
                        isWholeRecord = true;
                        onRecord = false;
                    }
                }

                this.currentRecord = aRecord.ToString();
                

                if (isWholeRecord)
                {
                    // Horizontal records split on the configured delimiter, vertical ones on the
                    // line-joining marker.
                    string sep = this._fSettings.Delimiter;
                    if (this._fSettings.RecordOrientation.Equals("V"))
                    {
                        sep = this.tempDelimiter;
                    }

                    fieldArray = StringUtil.SplitString(aRecord.ToString(), sep).ToArray();

                    if (fieldArray != null)
                    {
                        // Copies only the non-null entries, leaving nulls in place so that indexes
                        // stay aligned.
                        string[] cleanFieldArray = new String[fieldArray.Length];

                        for (int i = 0; i < fieldArray.Length; i++)
                        {
                            if (fieldArray[i] != null)
                            {
                                cleanFieldArray[i] = fieldArray[i];
                            }
                        }

                        BookRecord book = new BookRecord();
                        book.setFormatandSettings(this._fSettings);

                        for (int i = 0; i < cleanFieldArray.Length; i++)
                        {
                            if (cleanFieldArray[i] != null)
                            {
                                // An empty field adds nothing but keeps its index, so later fields
                                // stay under their own headers; for example, "a,,c" with headers
                                // X,Y,Z gives X=a and Z=c.
                                if (cleanFieldArray[i].Length > 0 )                                   
                                {
                                    if (this._fSettings.RecordOrientation.Equals("H"))
                                    {
                                        // With a header row, field i is stored under headers[i]. A
                                        // field beyond the last header is keyed by its position,
                                        // as it is without one, for example "0", "1", "2".
                                        if (this._fSettings.hasHeaderRow() && i < headers.Length)
                                        {
                                            book.addKeyValue(headers[i], cleanFieldArray[i]);
                                        }
                                        else
                                        {
                                            book.addKeyValue(i.ToString(), cleanFieldArray[i]);
                                        }
                                    }
                                    else
                                    {
                                        // Each vertical line is passed whole to addKeyValue with
                                        // an empty key.
                                        book.addKeyValue("", cleanFieldArray[i]);
                                    }

                                }
                            }
                        }

                        // Only a record with at least one stored field is returned; otherwise the
                        // buffer is cleared and the loop reads on.
                        if (book.getLength() > 0)
                        {
                            return book;
                        }

                        aRecord = new StringBuilder();
                        isWholeRecord = false;
                        
                    }
                    else
                    {
                        return null;
                    }

                }
            }

            // End of input: null tells the caller that no more records follow.
            return null;
        }

        /// <summary>
        /// Percentage of lines consumed; for example, 50 of 200 lines gives 25.0. It returns 0 when
        /// countLines has not been run or the file was empty, which avoids dividing by zero.
        /// </summary>
        public double getProgress()
        {
            if (numLines == 0)
            {
                return 0;
            }

            double lines = lineCount;
            double result = lines / numLines;
            return (result * 100);
        }

        /// <summary>
        /// Writes the given text to the error log in place of the id in the message.
        /// </summary>
        public void saveErroneousRecord(string record)
        {
            log.ErrorFormat("Listing with BookId {0} contains errors.", record);
        }

        /// <summary>
        /// Splits the header row on the configured value delimiter into headers, which getRecord
        /// uses as keys for horizontal records when the settings report a header row.
        /// </summary>
        protected void assignHeaderPositions(string headerRow)
        {
            List<string> fieldList = StringUtil.SplitString(headerRow, this._fSettings.Delimiter);
            this.headers = fieldList.ToArray();
        }

        protected void CloseReader()
        {
        }
    }

}
