// Stand-in for DevExpress.XtraEditors.Controls: editor buttons, list items, columns, event args and enums used by HomeBase.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Plus }
    public enum CheckStyles { Standard, Radio }
    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }
    public enum FilterButtonShowMode { Default, SmartTag, Button }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);
    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);
    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public class ClosedEventArgs : EventArgs { }

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; }
        public string ErrorText { get; set; }
        public object Value { get; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }

    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }

    public class QueryDisplayTextEventArgs : EventArgs
    {
        public QueryDisplayTextEventArgs(object editValue, string displayText) { EditValue = editValue; DisplayText = displayText; }
        public object EditValue { get; }
        public string DisplayText { get; set; }
    }

    public class QueryResultValueEventArgs : EventArgs
    {
        public object Value { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// Only kind, caption, enabled, visible, image and tool tip are kept. Width, isLeft,
        /// appearanceHAlignment and shortcut are dropped here, though DevExpress keeps them on the
        /// button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            HorzAlignment appearanceHAlignment, Image image, KeyShortcut shortcut, string toolTip)
        {
            Kind = kind; Caption = caption; Enabled = enabled; Visible = visible; Image = image; ToolTip = toolTip;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Image Image { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public string ToolTip { get; set; } = "";
    }

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        readonly List<EditorButton> list = new List<EditorButton>();
        internal event EventHandler Changed;

        public void Add(EditorButton button) { list.Add(button); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(EditorButton[] buttons) { list.AddRange(buttons); Changed?.Invoke(this, EventArgs.Empty); }
        public void Clear() { list.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public int Count => list.Count;
        public EditorButton this[int index] => list[index];
        public IEnumerator<EditorButton> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>Items of a combo box; HomeBase stores strings and filter items.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        readonly List<object> list = new List<object>();
        internal event EventHandler Changed;

        public int Add(object item) { list.Add(item); Changed?.Invoke(this, EventArgs.Empty); return list.Count - 1; }
        public void AddRange(ICollection items)
        {
            foreach (object o in items) list.Add(o);
            Changed?.Invoke(this, EventArgs.Empty);
        }
        public void Clear() { list.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public int Count => list.Count;
        public object this[int index] => list[index];
        /// <summary>
        /// Insert and Remove are internal here and, unlike Add and Clear, raise no Changed;
        /// DevExpress offers them publicly.
        /// </summary>
        internal void Insert(int index, object item) => list.Insert(index, item);
        internal bool Remove(object item) => list.Remove(item);
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName, 0) { }
        public LookUpColumnInfo(string fieldName, string caption, int width) { FieldName = fieldName; Caption = caption; Width = width; }
        /// <summary>
        /// FormatType, alignment and sortOrder are dropped here; DevExpress keeps them on the
        /// column.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder) : this(fieldName, caption, width)
        {
            FormatString = formatString; Visible = visible;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
        public string FormatString { get; set; }
    }

    public class LookUpColumnInfoCollection : IEnumerable<LookUpColumnInfo>
    {
        readonly List<LookUpColumnInfo> list = new List<LookUpColumnInfo>();
        public void Add(LookUpColumnInfo column) => list.Add(column);
        public void AddRange(LookUpColumnInfo[] columns) => list.AddRange(columns);
        public void Clear() => list.Clear();
        public int Count => list.Count;
        public LookUpColumnInfo this[int index] => list[index];
        public IEnumerator<LookUpColumnInfo> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : IEnumerable<RadioGroupItem>
    {
        readonly List<RadioGroupItem> list = new List<RadioGroupItem>();
        internal event EventHandler Changed;

        public void Add(RadioGroupItem item) { list.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(RadioGroupItem[] items) { list.AddRange(items); Changed?.Invoke(this, EventArgs.Empty); }
        public int Count => list.Count;
        public RadioGroupItem this[int index] => list[index];
        public int IndexOf(RadioGroupItem item) => list.IndexOf(item);
        public RadioGroupItem GetItemByValue(object value) => list.Find(i => Equals(i.Value, value));
        public IEnumerator<RadioGroupItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
