using System.IO;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers
{
    /// <summary>
    /// Reads tagged files with one "TAG|value" line per field. A record runs from the start tag
    /// to the end tag; with no end tag a blank line (or the next start tag) closes it.
    /// </summary>
    public abstract class VerticalFileReader : AbstractFileReader
    {
        private readonly string _recordStart;
        private readonly string _recordEnd;

        protected VerticalFileReader(string recordStart, string recordEnd)
        {
            _recordStart = recordStart;
            _recordEnd = recordEnd;
        }

        protected override void ReadFile(string file)
        {
            using (StreamReader reader = OpenFile(file))
            {
                ImportRecord current = null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0)
                    {
                        if (StringEval.IsEmpty(_recordEnd)) { AddRecord(current); current = null; }
                        continue;
                    }
                    int separator = line.IndexOf('|');
                    string tag = (separator < 0 ? line : line.Substring(0, separator)).Trim();
                    string value = separator < 0 ? null : line.Substring(separator + 1);
                    if (StringEval.HasValue(_recordStart) && StringEval.IsEqualNoCase(tag, _recordStart))
                    {
                        AddRecord(current);
                        current = new ImportRecord();
                    }
                    else if (StringEval.HasValue(_recordEnd) && StringEval.IsEqualNoCase(tag, _recordEnd))
                    {
                        AddRecord(current);
                        current = null;
                    }
                    else if (separator > 0)
                    {
                        if (current == null)
                        {
                            // Lines outside a start/end pair (file headers such as USER) are skipped.
                            if (StringEval.HasValue(_recordStart)) continue;
                            current = new ImportRecord();
                        }
                        AddFieldValue(current, tag, value);
                    }
                    ReportProgress(reader);
                }
                AddRecord(current);
            }
        }
    }
}
