/*
 * Reads delimited text with a header row. ReadFile takes the column names from
 * GetHeaderRowForFile, then splits each non-blank line with SplitLine and pairs values to headers
 * by position. Each value goes through AddFieldValue, and each finished record goes through
 * AddRecord. SplitLine honours double-quoted values.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers
{
    /// <summary>
    /// Reads delimited files: one header row naming the columns, then one record per line.
    /// Values wrapped in double quotes may hold the delimiter; "" inside them is a quote.
    /// </summary>
    public abstract class HorizontalFileReader : AbstractFileReader
    {
        protected readonly string recordDelimiter;

        protected HorizontalFileReader(string delimiter)
        {
            recordDelimiter = delimiter;
        }

        protected override void ReadFile(string file)
        {
            using (StreamReader reader = OpenFile(file))
            {
                List<string> headers = GetHeaderRowForFile(reader);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Lines that are empty or hold only whitespace are skipped without creating a
                    // record.
                    if (StringEval.IsEmpty(line) || line.Trim().Length == 0) continue;
                    List<string> values = SplitLine(line, recordDelimiter);
                    ImportRecord oneRecord = new ImportRecord();
                    // Pairing stops at the shorter side. With 3 headers and 5 values the last two
                    // values are dropped, and with 5 headers and 3 values two fields stay absent.
                    for (int i = 0; i < headers.Count && i < values.Count; i++)
                    {
                        // Columns headed "IGNORED" are left out of the record.
                        if (headers[i] != "IGNORED") AddFieldValue(oneRecord, headers[i], values[i]);
                    }
                    AddRecord(oneRecord);
                    ReportProgress(reader);
                }
            }
        }

        /// <summary>
        /// Subclasses can override this to supply header names by another route than the file's
        /// first line.
        /// </summary>
        protected virtual List<string> GetHeaderRowForFile(StreamReader reader)
        {
            return SplitLine(reader.ReadLine(), recordDelimiter);
        }

        internal static List<string> SplitLine(string line, string recordDelimiter)
        {
            // A line with no quote character takes the plain split.
            if (line == null || line.IndexOf('"') < 0) return StringUtil.SplitString(line, recordDelimiter);
            List<string> values = new List<string>();
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // A quote opens quoting only at the start of a field, ignoring whitespace. In a"b
                // the quote is kept as text.
                if (c == '"' && (quoted || current.ToString().Trim().Length == 0))
                {
                    // Inside quotes a doubled quote yields one, so "a""b",c gives a"b and c.
                    if (quoted && i + 1 < line.Length && line[i + 1] == '"') { current.Append('"'); i++; }
                    else quoted = !quoted;
                }
                else if (!quoted && string.CompareOrdinal(line, i, recordDelimiter, 0, recordDelimiter.Length) == 0)
                {
                    values.Add(current.ToString().Trim());
                    current.Length = 0;
                    // The index skips the rest of a multi-character delimiter so none of it lands
                    // in the next value.
                    i += recordDelimiter.Length - 1;
                }
                else current.Append(c);
            }
            // The last field is always added, so "a,b," yields three values, the last one empty.
            values.Add(current.ToString().Trim());
            return values;
        }
    }
}
