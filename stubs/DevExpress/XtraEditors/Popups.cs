// Stand-in for DevExpress.XtraEditors: drop-down editors (ComboBoxEdit, MRUEdit, DateEdit, LookUpEdit, PopupContainerEdit) used by HomeBase.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A button editor whose Combo button (or F4/Alt+Down) opens a drop-down below it.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        ToolStripDropDown dropDown;
        Control dropContent;
        bool accept;

        // The box claims Alt+Down: Mono's containers would take it as a focus move before KeyDown.
        public PopupBaseEdit() { box.Click += (s, e) => { if (IsTextReadOnly) ShowPopup(); }; box.PreviewKeyDown += (s, e) => { if (e.Alt && e.KeyCode == Keys.Down) e.IsInputKey = true; }; }

        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public event ClosedEventHandler Closed;

        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemPopupBase();

        internal bool IsPopupOpen => dropDown != null && dropDown.Visible;

        /// <summary>The control shown in the drop-down, filled for this showing.</summary>
        internal virtual Control GetPopupContent() => null;
        internal virtual void AcceptPopupValue() { }

        public void ShowPopup()
        {
            if (IsPopupOpen || Properties.ReadOnly || !Enabled) return;
            var q = new CancelEventArgs();
            QueryPopUp?.Invoke(this, q);
            if (q.Cancel) return;
            Control content = GetPopupContent();
            if (content == null) return;
            if (dropDown == null || dropContent != content)
            {
                dropContent = content;
                if (dropDown != null) { dropDown.Items.Clear(); dropDown.Dispose(); }
                dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = true };
                var h = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false };
                GC.SuppressFinalize(h);
                GC.SuppressFinalize(dropDown);
                dropDown.Items.Add(h);
                dropDown.Closed += (s, e) => OnDropDownClosed(e.CloseReason);
                // Mono hands an open drop-down's keys to the strip, which eats the arrows and Enter: pass them on to a list.
                if (content is ListBox || content is ListView)
                {
                    dropDown.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter;
                    content.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter;
                }
            }
            content.Visible = true;
            content.Location = Point.Empty;
            var host = (ToolStripControlHost)dropDown.Items[0];
            host.Size = content.Size;
            accept = false;
            dropDown.Show(this, new Point(0, Height));
            content.Focus();
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void ClosePopup()
        {
            if (!IsPopupOpen) return;
            accept = true;
            dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
        }

        /// <summary>Closes the drop-down after a choice was made in it.</summary>
        internal void CloseWith(object value)
        {
            SetEditValue(value, true);
            UpdateDisplay(true);
            if (IsPopupOpen) dropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
        }

        void OnDropDownClosed(ToolStripDropDownCloseReason reason)
        {
            if (accept || reason == ToolStripDropDownCloseReason.AppClicked || reason == ToolStripDropDownCloseReason.AppFocusChange) AcceptPopupValue();
            accept = false;
            Closed?.Invoke(this, new ClosedEventArgs());
            // Mono's drop-down keeps the keyboard after it closes (only a click outside it or Escape gives it back): give it back.
            typeof(ToolStrip).GetProperty("KeyboardActive", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(dropDown, false);
            if (!box.IsDisposed && box.Visible) box.Focus();
        }

        internal override void OnButtonPressed(EditorButton button)
        {
            base.OnButtonPressed(button);
            if (button.Kind == ButtonPredefines.Combo) ShowPopup();
        }

        internal override void OnBoxKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.Alt && e.KeyCode == Keys.Down) { ShowPopup(); e.Handled = true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && dropDown != null) { if (dropContent is PopupContainerControl) dropDown.Items.Clear(); dropDown.Dispose(); }
            base.Dispose(disposing);
        }

        internal static ListBox CreateList(Font font) => new ListBox { IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle, Font = font };
    }

    /// <summary>Text editor with a list of items (strings) to choose from.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        ListBox list;

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemComboBox();

        internal override Control GetPopupContent()
        {
            if (list == null)
            {
                list = CreateList(Font);
                list.Click += (s, e) => { if (list.SelectedIndex >= 0) CloseWith(list.SelectedItem); };
                list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && list.SelectedIndex >= 0) CloseWith(list.SelectedItem); };
            }
            list.BeginUpdate();
            list.Items.Clear();
            foreach (object o in Properties.Items) list.Items.Add(o);
            list.EndUpdate();
            list.SelectedIndex = EditValue == null ? -1 : list.Items.IndexOf(EditValue);
            if (list.Items.Count == 0) return null;
            // Height is capped at 200 pixels; DevExpress sizes the list by
            // Properties.DropDownRows, seven rows by default.
            list.Size = new Size(Width, Math.Min(200, list.ItemHeight * list.Items.Count + 4));
            return list;
        }

        internal override void OnBoxKeyDown(KeyEventArgs e)
        {
            base.OnBoxKeyDown(e);
            if (e.Handled || e.Alt || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down) || Properties.Items.Count == 0 || Properties.ReadOnly) return;
            int i = -1;
            for (int k = 0; k < Properties.Items.Count; k++) if (Equals(Properties.Items[k], EditValue)) i = k;
            i = Math.Max(0, Math.Min(Properties.Items.Count - 1, i + (e.KeyCode == Keys.Down ? 1 : -1)));
            SetEditValue(Properties.Items[i], true);
            UpdateDisplay(true);
            e.Handled = true;
        }
    }

    /// <summary>Combo box that remembers entered texts (most recent first).</summary>
    public class MRUEdit : ComboBoxEdit
    {
        public new RepositoryItemMRUEdit Properties => (RepositoryItemMRUEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemMRUEdit();

        internal override void OnBoxLeave()
        {
            string text = EditValue as string;
            if (!string.IsNullOrEmpty(text))
            {
                ComboBoxItemCollection items = Properties.Items;
                items.Remove(text);
                items.Insert(0, text);
                while (Properties.MaxItemCount > 0 && items.Count > Properties.MaxItemCount) items.Remove(items[items.Count - 1]);
            }
            base.OnBoxLeave();
        }

        internal override void OnTextTyped()
        {
            base.OnTextTyped();
            if (!Properties.AutoComplete || box.SelectionStart != box.Text.Length || box.Text == "" || lastLength >= box.Text.Length) { lastLength = box.Text.Length; return; }
            lastLength = box.Text.Length;
            foreach (object o in Properties.Items)
            {
                string s = o as string;
                if (s != null && s.Length > box.Text.Length && s.StartsWith(box.Text, StringComparison.CurrentCultureIgnoreCase))
                {
                    int n = box.Text.Length;
                    SetBoxText(box.Text + s.Substring(n));
                    box.Select(n, s.Length - n);
                    SetEditValue(box.Text, true);
                    break;
                }
            }
        }
        int lastLength;
    }

    /// <summary>Date editor with a calendar drop-down; EditValue is a DateTime or null.</summary>
    public class DateEdit : PopupBaseEdit
    {
        MonthCalendar calendar;

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemDateEdit();

        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }

        /// <summary>
        /// Always the culture's short date here; DevExpress formats by Properties.DisplayFormat,
        /// whose default is the short date.
        /// </summary>
        internal override string GetDisplayText(object value) => value is DateTime d ? d.ToString("d", CultureInfo.CurrentCulture) : base.GetDisplayText(value);

        internal override object ParseText(string text)
        {
            if (text.Trim() == "") return null;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime d) ? (object)d : EditValue;
        }

        internal override Control GetPopupContent()
        {
            if (calendar == null)
            {
                // The editor's own font, so the drop-down's larger one does not grow the calendar past the size given here.
                calendar = new MonthCalendar { MaxSelectionCount = 1, Font = Font };
                calendar.DateSelected += (s, e) => CloseWith(e.Start.Date);
                calendar.Size = calendar.PreferredSize;
            }
            if (EditValue is DateTime d && d >= calendar.MinDate && d <= calendar.MaxDate) calendar.SetDate(d);
            return calendar;
        }
    }

    /// <summary>Editor that picks a row of Properties.DataSource; EditValue is the row's ValueMember ("This" = the row).</summary>
    public class LookUpEdit : PopupBaseEdit
    {
        ListView view;
        int lastLength;

        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();

        internal override string GetDisplayText(object value)
        {
            object row = Properties.FindRowByValue(value);
            return row != null ? Properties.GetDisplayText(row) : "";
        }

        internal override void OnTextTyped()
        {
            string text = box.Text;
            bool grew = text.Length > lastLength;
            lastLength = text.Length;
            if (!grew || box.SelectionStart != text.Length || Properties.SearchMode == SearchMode.OnlyInPopup) return;
            object row = Properties.FindRowByText(text, true);
            string full = row == null ? null : Properties.GetDisplayText(row);
            if (full != null && full.Length > text.Length)
            {
                SetBoxText(text + full.Substring(text.Length));
                box.Select(text.Length, full.Length - text.Length);
            }
        }

        internal override void OnBoxKeyDown(KeyEventArgs e)
        {
            base.OnBoxKeyDown(e);
            if (e.KeyCode == Keys.Enter) { CommitText(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) UpdateDisplay(true);
        }

        internal override void OnBoxLeave()
        {
            if (!IsPopupOpen) CommitText();
            base.OnBoxLeave();
        }

        /// <summary>Turns the typed text into a value: a matching row, null for empty text, or ProcessNewValue.</summary>
        void CommitText()
        {
            if (Properties.ReadOnly || IsTextReadOnly) return;
            string text = box.Text;
            if (text == GetDisplayText(EditValue) && EditValue != null) return;
            if (text.Trim() == "")
            {
                if (Properties.AllowNullInput != Utils.DefaultBoolean.False) SetEditValue(null, false); else UpdateDisplay(true);
                return;
            }
            object row = Properties.FindRowByText(text, false);
            if (row == null && Properties.RaiseProcessNewValue(new ProcessNewValueEventArgs(text)))
                row = Properties.FindRowByText(text, false);
            if (row != null) SetEditValue(Properties.GetValue(row), false);
            UpdateDisplay(true);
        }

        internal override Control GetPopupContent()
        {
            if (view == null)
            {
                view = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, BorderStyle = BorderStyle.FixedSingle };
                view.ItemActivate += (s, e) => Choose();
                view.MouseClick += (s, e) => Choose();
                view.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Choose(); };
            }
            RepositoryItemLookUpEdit p = Properties;
            var columns = new List<LookUpColumnInfo>();
            foreach (LookUpColumnInfo c in p.Columns) if (c.Visible) columns.Add(c);
            if (columns.Count == 0) columns.Add(new LookUpColumnInfo(string.IsNullOrEmpty(p.DisplayMember) ? p.ValueMember : p.DisplayMember, "", Width - 6));
            view.BeginUpdate();
            view.Clear();
            view.HeaderStyle = p.ShowHeader ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            int width = 0;
            foreach (LookUpColumnInfo c in columns)
            {
                int w = c.Width > 0 ? c.Width : 120;
                view.Columns.Add(c.Caption ?? c.FieldName, w);
                width += w;
            }
            object current = p.FindRowByValue(EditValue);
            string typed = box.Text;
            ListViewItem select = null;
            foreach (object row in p.GetRows())
            {
                var item = new ListViewItem(Cell(row, columns[0])) { Tag = row };
                for (int i = 1; i < columns.Count; i++) item.SubItems.Add(Cell(row, columns[i]));
                view.Items.Add(item);
                if (row == current || select == null && typed != "" && (p.GetDisplayText(row) ?? "").StartsWith(typed, StringComparison.CurrentCultureIgnoreCase)) select = item;
            }
            view.EndUpdate();
            if (select != null) { select.Selected = true; select.Focused = true; select.EnsureVisible(); }
            // Up to 12 rows here; DevExpress shows Properties.DropDownRows rows, seven by default.
            int rows = Math.Max(1, Math.Min(12, view.Items.Count));
            view.Size = new Size(Math.Max(Width, p.PopupWidth > 0 ? p.PopupWidth : width + 24), rows * (view.Font.Height + 8) + (p.ShowHeader ? 30 : 8));
            return view;
        }

        static string Cell(object row, LookUpColumnInfo c)
        {
            object v = RepositoryItem.GetMember(row, c.FieldName);
            if (v is IFormattable f && !string.IsNullOrEmpty(c.FormatString)) return f.ToString(c.FormatString, CultureInfo.CurrentCulture);
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        void Choose()
        {
            if (view.SelectedItems.Count > 0) CloseWith(Properties.GetValue(view.SelectedItems[0].Tag));
        }
    }

    /// <summary>Editor whose drop-down is a PopupContainerControl; the project supplies display text and result value by events.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public event QueryDisplayTextEventHandler QueryDisplayText;
        public event QueryResultValueEventHandler QueryResultValue;

        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemPopupContainerEdit();

        internal override bool IsTextReadOnly => true;

        internal override string GetDisplayText(object value)
        {
            var e = new QueryDisplayTextEventArgs(value, base.GetDisplayText(value));
            QueryDisplayText?.Invoke(this, e);
            return e.DisplayText ?? "";
        }

        internal override object ParseText(string text) => EditValue;

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            PopupContainerControl pc = Properties.PopupControl;
            if (pc != null && !IsPopupOpen && !(pc.Parent is ToolStrip)) pc.Visible = false;
        }

        internal override Control GetPopupContent()
        {
            PopupContainerControl pc = Properties.PopupControl;
            if (pc == null) return null;
            pc.Width = Properties.PopupFormWidth > 0 ? Properties.PopupFormWidth : Math.Max(pc.Width, Width);
            return pc;
        }

        internal override void AcceptPopupValue()
        {
            var e = new QueryResultValueEventArgs { Value = EditValue };
            QueryResultValue?.Invoke(this, e);
            SetEditValue(e.Value, false);
            UpdateDisplay(true);
        }
    }
}
