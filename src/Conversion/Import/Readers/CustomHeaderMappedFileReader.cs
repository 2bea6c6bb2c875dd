using System.Collections.Generic;
using System.IO;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers
{
    public abstract class CustomHeaderMappedFileReader : HorizontalFileReader
    {
        readonly Dictionary<string, string> _mappedHeaders;
        readonly bool _hasHeaderRow;

        protected CustomHeaderMappedFileReader(string delimiter, bool hasHeaderRow, Dictionary<string, string> mappedHeaders) : base(delimiter)
        {
            _mappedHeaders = mappedHeaders;
            _hasHeaderRow = hasHeaderRow;
        }

        /// <summary>
        /// Each file column is renamed through the mapping so later steps see book field names; a
        /// column with no mapping becomes "IGNORED", keeping the list the same length and order as
        /// the row's values.
        /// </summary>
        protected override List<string> GetHeaderRowForFile(StreamReader reader)
        {
            List<string> rawHeaders = GetHeaderRowsFromFile(reader);

            List<string> mappedCustomHeaders = new List<string>();
            foreach (string header in rawHeaders)
            {
                if (_mappedHeaders.ContainsKey(header))
                {
                    mappedCustomHeaders.Add(_mappedHeaders[header]);
                }
                else
                {
                    mappedCustomHeaders.Add("IGNORED");
                }
            }
            return mappedCustomHeaders;
        }

        private List<string> GetHeaderRowsFromFile(StreamReader reader)
        {
            string headerRow = reader.ReadLine();
            List<string> headers = SplitLine(headerRow, recordDelimiter);

            if (_hasHeaderRow)
            {
                return headers;
            }

            // Otherwise there is no header row, so we need to setup the return value so 
            // the first row is processed as a regular data row.
            List<string> altHeaders = new List<string>();
            // Without a header row, column positions "0", "1", ... stand in as header names, so
            // the mapping keys must be those index strings.
            for (int i = 0; i < headers.Count; i++)
            {
                altHeaders.Add(i.ToString());
            }
            // Reset the stream and and return so we can process it as a normal data row.
            reader.DiscardBufferedData();
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            reader.BaseStream.Position = 0;

            return altHeaders;
        }
    }
}
