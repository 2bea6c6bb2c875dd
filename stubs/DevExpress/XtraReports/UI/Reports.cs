// Stand-in for DevExpress.XtraReports.UI: a stand-in renderer. A report becomes plain text (one line per table row,
// "caption: value" for each data row of the data source) that ShowPreviewDialog shows in a read-only window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum XRColumnSortOrder { None, Ascending, Descending }

    public class StylePriority
    {
        public bool UseBorderColor { get; set; }
        public bool UseBorders { get; set; }
        public bool UseFont { get; set; }
        public bool UsePadding { get; set; }
        public bool UseTextAlignment { get; set; }
    }

    public class XRBindingCollection
    {
        internal readonly Dictionary<string, (string member, string format)> Bindings = new Dictionary<string, (string, string)>();
        public void Add(string propertyName, object dataSource, string dataMember) => Add(propertyName, dataSource, dataMember, null);
        /// <summary>
        /// The dataSource argument is ignored in this stub, so every binding reads from the
        /// report's current data row; in DevExpress a binding uses the data source it is given.
        /// </summary>
        public void Add(string propertyName, object dataSource, string dataMember, string formatString) => Bindings[propertyName] = (dataMember, formatString);
    }

    public class XRControlCollection
    {
        internal readonly List<XRControl> List = new List<XRControl>();
        public void AddRange(XRControl[] controls) => List.AddRange(controls);
    }

    public class XRControl : Component
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public Font Font { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public XRControlCollection Controls { get; } = new XRControlCollection();
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        internal virtual IEnumerable<XRControl> Children => Controls.List;
    }

    public class XRPageBreak : XRControl { }

    public class XRTableCell : XRControl { }

    public class XRTableCellCollection
    {
        internal readonly List<XRTableCell> List = new List<XRTableCell>();
        public void AddRange(XRTableCell[] cells) => List.AddRange(cells);
    }

    public class XRTableRow : XRControl
    {
        public XRTableCellCollection Cells { get; } = new XRTableCellCollection();
        internal override IEnumerable<XRControl> Children => Cells.List;
    }

    public class XRTableRowCollection
    {
        internal readonly List<XRTableRow> List = new List<XRTableRow>();
        public void AddRange(XRTableRow[] rows) => List.AddRange(rows);
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTableRowCollection Rows { get; } = new XRTableRowCollection();
        internal override IEnumerable<XRControl> Children => Rows.List;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Band : XRControl { }

    public class BandCollection
    {
        internal readonly List<Band> List = new List<Band>();
        public void AddRange(Band[] bands) => List.AddRange(bands);
    }

    public class GroupField
    {
        internal readonly string FieldName;
        internal readonly XRColumnSortOrder SortOrder;
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
    }

    public class GroupFieldCollection
    {
        internal readonly List<GroupField> List = new List<GroupField>();
        public void Add(GroupField field) => List.Add(field);
    }

    public class DetailBand : Band
    {
        public bool PrintOnEmptyDataSource { get; set; } = true;
        public GroupFieldCollection SortFields { get; } = new GroupFieldCollection();
    }

    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }

    public class XtraReport : Band, ISupportInitialize
    {
        string document;

        public void BeginInit() { }
        public void EndInit() { }

        public BandCollection Bands { get; } = new BandCollection();
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public Margins Margins { get; set; }
        public string Version { get; set; }

        /// <summary>Builds the report's text (safe off the UI thread); ShowPreviewDialog shows it.</summary>
        public void CreateDocument() => document = CreateDocumentText();

        /// <summary>
        /// The report as text: page header, then for each data row (in SortFields order) the detail band's
        /// lines, where a table row's cells are joined (static text for unbound cells, the bound value otherwise),
        /// then page footer.
        /// </summary>
        public string CreateDocumentText()
        {
            var sb = new StringBuilder();
            foreach (var band in Bands.List.OfType<PageHeaderBand>()) Emit(band, null, sb);
            var detail = Bands.List.OfType<DetailBand>().FirstOrDefault();
            if (detail != null)
            {
                var rows = Rows().ToList();
                foreach (var field in Enumerable.Reverse(detail.SortFields.List))
                {
                    var keyed = rows.Select(r => (row: r, key: Value(r, field.FieldName))).ToList();
                    var comparer = Comparer<object>.Create(Comparer.Default.Compare);
                    var sorted = field.SortOrder == XRColumnSortOrder.Descending
                        ? keyed.OrderByDescending(k => k.key, comparer) : keyed.OrderBy(k => k.key, comparer);
                    if (field.SortOrder != XRColumnSortOrder.None) rows = sorted.Select(k => k.row).ToList();
                }
                if (rows.Count == 0 && detail.PrintOnEmptyDataSource) Emit(detail, null, sb);
                foreach (var row in rows)
                {
                    Emit(detail, row, sb);
                    sb.AppendLine(new string('-', 40));
                }
            }
            foreach (var band in Bands.List.OfType<PageFooterBand>()) Emit(band, null, sb);
            return sb.ToString();
        }

        public void ShowPreviewDialog()
        {
            var text = document ?? CreateDocumentText();
            using (var form = new Form { Text = string.IsNullOrEmpty(Name) ? GetType().Name : Name, Size = new Size(720, 600), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            {
                form.Controls.Add(new TextBox
                {
                    Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                    Font = new Font(FontFamily.GenericMonospace, 9f),
                    Lines = text.Replace("\r\n", "\n").Split('\n')
                });
                form.KeyPreview = true;
                form.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) form.Close(); };
                form.ShowDialog();
            }
        }

        IEnumerable<object> Rows()
        {
            var source = DataSource;
            if (source == null) return Enumerable.Empty<object>();
            var list = ListBindingHelper.GetList(source, DataMember) as IEnumerable;
            return (list ?? (source as IEnumerable) ?? new[] { source }).Cast<object>();
        }

        static object Value(object row, string path)
        {
            foreach (var part in (path ?? "").Split('.'))
            {
                if (row == null) return null;
                var pd = TypeDescriptor.GetProperties(row).Find(part, true);
                row = pd != null ? pd.GetValue(row) : row.GetType().GetProperty(part)?.GetValue(row, null);
            }
            return row;
        }

        static string TextOf(XRControl c, object row)
        {
            if (row == null || !c.DataBindings.Bindings.TryGetValue("Text", out var b)) return c.Text ?? "";
            var value = Value(row, b.member);
            if (value == null || value == DBNull.Value) return "";
            return string.IsNullOrEmpty(b.format) ? Convert.ToString(value) : string.Format(b.format, value);
        }

        static void Emit(XRControl c, object row, StringBuilder sb)
        {
            // A page break adds nothing to the text in this stub, not even a separator line, while
            // DevExpress starts a new page there.
            if (c is XRPageBreak) return;
            if (c is XRTableRow tr)
            {
                var line = string.Join(" ", tr.Cells.List.Select(cell => TextOf(cell, row).Trim()).Where(t => t.Length > 0));
                if (line.Length > 0) sb.AppendLine(line);
                return;
            }
            var children = c.Children.ToList();
            if (children.Count == 0)
            {
                var text = TextOf(c, row).Trim();
                if (text.Length > 0 && !(c is Band)) sb.AppendLine(text);
                return;
            }
            var ordered = c is XRTable ? children : children.OrderBy(x => x.Location.Y).ThenBy(x => x.Location.X).ToList();
            foreach (var child in ordered) Emit(child, row, sb);
        }
    }
}
