// Stand-in for DevExpress.XtraEditors.Repository: editor settings objects (Properties) used by HomeBase.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; the owning editor listens to Changed.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool enabled = true, readOnly;
        int initCount;

        internal event EventHandler Changed;
        internal bool Initializing => initCount > 0;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; } = true;
        public string Name { get; set; }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; OnChanged(); }

        internal void OnChanged() { if (initCount == 0) Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Reads a property of a data item by name; "This" or an empty name is the item itself.</summary>
        internal static object GetMember(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member) || member == "This") return item;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(item)[member];
            if (pd != null) return pd.GetValue(item);
            var pi = item.GetType().GetProperty(member);
            return pi?.GetValue(item, null);
        }
    }

    public class RepositoryItemCollection : IEnumerable<RepositoryItem>
    {
        readonly List<RepositoryItem> list = new List<RepositoryItem>();

        /// <summary>Creates and adds the settings object for an editor named like "TextEdit" or "ComboBoxEdit".</summary>
        public RepositoryItem Add(string editorName)
        {
            RepositoryItem item;
            // Only these eight editor names are known here, and any other name, such as ButtonEdit
            // or RadioGroup, throws ArgumentException. DevExpress's Add instead creates the
            // settings object for any registered editor name.
            switch (editorName)
            {
                case "TextEdit": item = new RepositoryItemTextEdit(); break;
                case "MemoEdit": item = new RepositoryItemMemoEdit(); break;
                case "ComboBoxEdit": item = new RepositoryItemComboBox(); break;
                case "MRUEdit": item = new RepositoryItemMRUEdit(); break;
                case "LookUpEdit": item = new RepositoryItemLookUpEdit(); break;
                case "CheckEdit": item = new RepositoryItemCheckEdit(); break;
                case "SpinEdit": item = new RepositoryItemSpinEdit(); break;
                case "DateEdit": item = new RepositoryItemDateEdit(); break;
                default: throw new ArgumentException("Unknown editor: " + editorName);
            }
            list.Add(item);
            return item;
        }

        public void AddRange(RepositoryItem[] items) => list.AddRange(items);
        public int Count => list.Count;
        public RepositoryItem this[int index] => list[index];
        public IEnumerator<RepositoryItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength;
        string nullText = "";

        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get => maxLength; set { maxLength = value; OnChanged(); } }
        public string NullText { get => nullText; set { nullText = value ?? ""; OnChanged(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnChanged(); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnChanged(); } }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit { }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public bool AutoComplete { get; set; } = true;
        public int MaxItemCount { get; set; } = 7;
    }

    public class VistaTimeProperties : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public VistaTimeProperties VistaTimeProperties { get; } = new VistaTimeProperties();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }
        public int PopupFormWidth { get; set; }
        public bool ShowPopupCloseButton { get; set; } = true;
    }

    /// <summary>Lookup settings: rows come from DataSource; DisplayMember/ValueMember name their properties.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        object dataSource;
        string displayMember = "", valueMember = "";

        public RepositoryItemLookUpEdit() { TextEditStyle = TextEditStyles.Standard; }

        public event ProcessNewValueEventHandler ProcessNewValue;

        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public object DataSource { get => dataSource; set { dataSource = value; OnChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnChanged(); } }
        public int AutoSearchColumnIndex { get; set; }
        public int PopupWidth { get; set; }
        public SearchMode SearchMode { get; set; } = SearchMode.AutoComplete;
        public bool ShowHeader { get; set; } = true;

        /// <summary>Gives columns without a width one that fits their longest text.</summary>
        public void BestFit()
        {
            foreach (LookUpColumnInfo c in Columns)
            {
                if (c.Width > 0) continue;
                int max = (c.Caption ?? "").Length;
                foreach (object row in GetRows()) max = Math.Max(max, Convert.ToString(GetMember(row, c.FieldName)).Length);
                // Width is estimated at 7 pixels per character plus 10, capped at 400, where
                // DevExpress measures the text with the column's font. A longest text of 12
                // characters gives 7 * 12 + 10 = 94, and 56 or more characters give 400.
                c.Width = Math.Min(400, 7 * max + 10);
            }
        }

        internal IEnumerable<object> GetRows()
        {
            object src = dataSource is IListSource ls ? ls.GetList() : dataSource;
            if (src is IEnumerable e && !(src is string)) foreach (object o in e) yield return o;
        }

        internal object GetValue(object row) => GetMember(row, valueMember);
        internal string GetDisplayText(object row) => Convert.ToString(GetMember(row, string.IsNullOrEmpty(displayMember) ? valueMember : displayMember));

        internal object FindRowByValue(object value)
        {
            if (value == null) return null;
            foreach (object row in GetRows()) if (Equals(GetValue(row), value)) return row;
            return null;
        }

        internal object FindRowByText(string text, bool prefix)
        {
            if (string.IsNullOrEmpty(text)) return null;
            foreach (object row in GetRows())
            {
                string t = GetDisplayText(row) ?? "";
                if (prefix ? t.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)
                           : string.Equals(t, text, StringComparison.CurrentCultureIgnoreCase)) return row;
            }
            return null;
        }

        internal bool RaiseProcessNewValue(ProcessNewValueEventArgs e)
        {
            ProcessNewValue?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        CheckStyles checkStyle;

        public bool AllowGrayed { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; OnChanged(); } }
        public CheckStyles CheckStyle { get => checkStyle; set { checkStyle = value; OnChanged(); } }
        public int RadioGroupIndex { get; set; } = -1;
        public object ValueChecked { get; set; } = true;
        public object ValueGrayed { get; set; }
        public object ValueUnchecked { get; set; } = false;
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.Changed += (s, e) => OnChanged(); }
        public BorderStyles BorderStyle { get; set; }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
    }
}
