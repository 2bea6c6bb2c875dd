// Stand-in for DevExpress.XtraExport: file writers (HTML, text, Excel 2003 XML, XML) for grid exports.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace DevExpress.XtraExport
{
    public class ProviderProgressEventArgs : EventArgs
    {
        public ProviderProgressEventArgs(int position) { Position = position; }
        public int Position { get; }
    }
    public delegate void ProviderProgressEventHandler(object sender, ProviderProgressEventArgs e);

    public interface IExportProvider : IDisposable
    {
        event ProviderProgressEventHandler ProviderProgress;
    }

    /// <summary>Common part: keeps the file name and reports progress every 100 rows while writing.</summary>
    public abstract class ExportProviderBase : IExportProvider
    {
        protected ExportProviderBase(string fileName) { FileName = fileName; }
        public string FileName { get; }
        public event ProviderProgressEventHandler ProviderProgress;
        public void Dispose() { }

        internal void Write(string[] headers, List<object[]> rows)
        {
            using (var w = new StreamWriter(FileName, false, new UTF8Encoding(true)))
            {
                Begin(w, headers);
                for (int i = 0; i < rows.Count; i++)
                {
                    Row(w, headers, rows[i]);
                    if (i % 100 == 99) ProviderProgress?.Invoke(this, new ProviderProgressEventArgs(i + 1));
                }
                End(w);
            }
            ProviderProgress?.Invoke(this, new ProviderProgressEventArgs(rows.Count));
        }

        internal abstract void Begin(TextWriter w, string[] headers);
        internal abstract void Row(TextWriter w, string[] headers, object[] cells);
        internal abstract void End(TextWriter w);
        internal static string Text(object v) => Convert.ToString(v, CultureInfo.CurrentCulture);
    }

    public class ExportHtmlProvider : ExportProviderBase
    {
        public ExportHtmlProvider(string fileName) : base(fileName) { }
        internal override void Begin(TextWriter w, string[] headers)
        {
            w.WriteLine("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>{0}</title></head><body>",
                WebUtility.HtmlEncode(Path.GetFileNameWithoutExtension(FileName)));
            w.WriteLine("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\">");
            w.WriteLine("<tr>" + string.Concat(headers.Select(h => "<th>" + WebUtility.HtmlEncode(h) + "</th>")) + "</tr>");
        }
        internal override void Row(TextWriter w, string[] headers, object[] cells) =>
            w.WriteLine("<tr>" + string.Concat(cells.Select(c => "<td>" + WebUtility.HtmlEncode(Text(c)) + "</td>")) + "</tr>");
        internal override void End(TextWriter w) => w.WriteLine("</table></body></html>");
    }

    /// <summary>Delimited text: a header line, then one line per row.</summary>
    public class ExportTxtProvider : ExportProviderBase
    {
        readonly List<string[]> buffered = new List<string[]>();
        public ExportTxtProvider(string fileName) : base(fileName) { }
        public string Separator { get; set; } = "\t";
        public bool QuoteData { get; set; }
        /// <summary>Pads every value to its column's widest value.</summary>
        public bool AlignColumnWidth { get; set; }

        string Cell(string s) => QuoteData ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        internal override void Begin(TextWriter w, string[] headers) { buffered.Clear(); Row(w, headers, headers); }
        internal override void Row(TextWriter w, string[] headers, object[] cells)
        {
            var line = cells.Select(c => Cell(Text(c))).ToArray();
            if (AlignColumnWidth) buffered.Add(line);
            else w.WriteLine(string.Join(Separator, line));
        }
        internal override void End(TextWriter w)
        {
            if (!AlignColumnWidth) return;
            int n = buffered.Count == 0 ? 0 : buffered[0].Length;
            int[] widths = Enumerable.Range(0, n).Select(i => buffered.Max(r => r[i].Length)).ToArray();
            foreach (var r in buffered) w.WriteLine(string.Join(Separator, r.Select((s, i) => s.PadRight(widths[i]))));
        }
    }

    /// <summary>An Excel 2003 XML workbook (SpreadsheetML) with one sheet; numbers stay numbers.</summary>
    public class ExportXlsProvider : ExportProviderBase
    {
        public ExportXlsProvider(string fileName) : base(fileName) { }
        internal override void Begin(TextWriter w, string[] headers)
        {
            // This writes SpreadsheetML text whatever the file's extension, unlike DevExpress's
            // ExportXlsProvider, which writes a binary Excel 97-2003 workbook.
            w.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?><?mso-application progid=\"Excel.Sheet\"?>");
            w.WriteLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            w.WriteLine("<Worksheet ss:Name=\"Sheet1\"><Table>");
            Row(w, headers, headers);
        }
        internal override void Row(TextWriter w, string[] headers, object[] cells)
        {
            w.Write("<Row>");
            foreach (object c in cells)
            {
                bool num = c is IConvertible && !(c is string) && !(c is bool) && !(c is DateTime) && !(c is char) && !(c is Enum);
                string v = num ? Convert.ToString(c, CultureInfo.InvariantCulture) : Text(c);
                w.Write("<Cell><Data ss:Type=\"{0}\">{1}</Data></Cell>", num ? "Number" : "String", WebUtility.HtmlEncode(v));
            }
            w.WriteLine("</Row>");
        }
        internal override void End(TextWriter w) => w.WriteLine("</Table></Worksheet></Workbook>");
    }

    /// <summary>XML: one Row element per row, one element per column named after its caption.</summary>
    public class ExportXmlProvider : ExportProviderBase
    {
        public ExportXmlProvider(string fileName) : base(fileName) { }
        internal override void Begin(TextWriter w, string[] headers) => w.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Rows>");
        internal override void Row(TextWriter w, string[] headers, object[] cells)
        {
            w.Write("  <Row>");
            for (int i = 0; i < cells.Length; i++)
            {
                string name = XmlConvert.EncodeLocalName(string.IsNullOrEmpty(headers[i]) ? "Column" + i : headers[i]);
                w.Write("<{0}>{1}</{0}>", name, WebUtility.HtmlEncode(Text(cells[i])));
            }
            w.WriteLine("</Row>");
        }
        internal override void End(TextWriter w) => w.WriteLine("</Rows>");
    }
}
