// Stand-in for DevExpress.XtraEditors: ControlNavigator (record navigation buttons for a grid) used by HomeBase.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    /// <summary>A control a ControlNavigator can move through (the grid implements it).</summary>
    public interface INavigatableControl
    {
        int RecordCount { get; }
        int Position { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }

    public class NavigatorButton
    {
        bool enabled = true, visible = true;
        internal readonly Button control;
        internal readonly int step;

        internal NavigatorButton(string text, int step)
        {
            this.step = step;
            control = new Button { Text = text, Width = 22, TabStop = false, FlatStyle = FlatStyle.Flat, Margin = Padding.Empty };
            control.FlatAppearance.BorderSize = 0;
        }

        public bool Enabled { get => enabled; set { enabled = value; control.Enabled = value; } }
        public bool Visible { get => visible; set { visible = value; control.Visible = value; } }
    }

    public class NavigatorButtons
    {
        internal readonly List<NavigatorButton> all = new List<NavigatorButton>();

        internal NavigatorButtons()
        {
            First = Add("|<", int.MinValue); PrevPage = Add("<<", -10); Prev = Add("<", -1); Next = Add(">", 1);
            NextPage = Add(">>", 10); Last = Add(">|", int.MaxValue); Append = Add("+", 0); Remove = Add("-", 0);
            Edit = Add("e", 0); EndEdit = Add("ok", 0); CancelEdit = Add("x", 0);
        }

        NavigatorButton Add(string text, int step) { var b = new NavigatorButton(text, step); all.Add(b); return b; }

        public NavigatorButton First { get; }
        public NavigatorButton PrevPage { get; }
        public NavigatorButton Prev { get; }
        public NavigatorButton Next { get; }
        public NavigatorButton NextPage { get; }
        public NavigatorButton Last { get; }
        public NavigatorButton Append { get; }
        public NavigatorButton Remove { get; }
        public NavigatorButton Edit { get; }
        public NavigatorButton EndEdit { get; }
        public NavigatorButton CancelEdit { get; }
        /// <summary>
        /// Only stored; in DevExpress a held-down button repeats while this is set.
        /// </summary>
        public bool EnabledAutoRepeat { get; set; }
    }

    /// <summary>Buttons that move through the records of NavigatableControl, and a "{0} of {1}" text.</summary>
    public class ControlNavigator : BaseStyleControl
    {
        readonly Label label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.Transparent };
        object navigatable;
        string format = "Record {0} of {1}";

        public ControlNavigator()
        {
            var flow = new Panel { Dock = DockStyle.Left, BackColor = Color.Transparent };
            foreach (NavigatorButton b in Buttons.all)
            {
                NavigatorButton nb = b;
                nb.control.Click += (s, e) => OnButton(nb);
                nb.control.VisibleChanged += (s, e) => flow.Width = FlowWidth();
                nb.control.Dock = DockStyle.Left;
                flow.Controls.Add(nb.control);
                nb.control.BringToFront();
            }
            flow.Width = FlowWidth();
            UpdateText();
            label.Dock = DockStyle.Fill;
            TabStop = false; // its buttons are no tab stops, so it shows no focus: Tab passes it by
            Controls.Add(label);
            Controls.Add(flow);
        }

        public event NavigatorButtonClickEventHandler ButtonClick;

        int FlowWidth()
        {
            int w = 0;
            foreach (NavigatorButton b in Buttons.all) if (b.Visible) w += b.control.Width;
            return w;
        }

        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public NavigatorButtonsTextLocation TextLocation { get; set; } = NavigatorButtonsTextLocation.Center;
        public string TextStringFormat { get => format; set { format = value ?? ""; UpdateText(); } }
        protected override Size DefaultSize => new Size(240, 24);

        public object NavigatableControl
        {
            get => navigatable;
            set
            {
                if (navigatable is Control old) old.Click -= OnTargetChanged;
                navigatable = value;
                if (navigatable is Control c) c.Click += OnTargetChanged;
                UpdateText();
            }
        }

        void OnTargetChanged(object sender, EventArgs e) => UpdateText();

        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); UpdateText(); }

        void OnButton(NavigatorButton b)
        {
            if (!b.Enabled) return;
            var args = new NavigatorButtonClickEventArgs(b);
            ButtonClick?.Invoke(this, args);
            // Append, Remove, Edit, EndEdit and CancelEdit (step 0) only raise ButtonClick here;
            // DevExpress's navigator also adds, deletes, edits or ends editing of the record in
            // the navigated control.
            if (args.Handled || b.step == 0) { UpdateText(); return; }
            int count = Count(), pos = Position();
            if (count <= 0) return;
            long target = b.step == int.MinValue ? 0 : b.step == int.MaxValue ? count - 1 : (long)pos + b.step;
            SetPosition((int)Math.Max(0, Math.Min(count - 1, target)));
            UpdateText();
        }

        CurrencyManager Manager()
        {
            if (!(navigatable is Control c)) return null;
            object ds = c.GetType().GetProperty("DataSource")?.GetValue(c, null);
            return ds == null || c.BindingContext == null ? null : c.BindingContext[ds] as CurrencyManager;
        }

        int Count() => navigatable is INavigatableControl n ? n.RecordCount : Manager()?.Count ?? 0;
        int Position() => navigatable is INavigatableControl n ? n.Position : Manager()?.Position ?? -1;

        void SetPosition(int p)
        {
            if (navigatable is INavigatableControl n) n.Position = p;
            else { CurrencyManager m = Manager(); if (m != null) m.Position = p; }
        }

        void UpdateText()
        {
            string text;
            try { text = string.Format(CultureInfo.CurrentCulture, format, Position() + 1, Count()); }
            catch (FormatException) { text = format; }
            // Begin, Center and End all give the same label to the right of the buttons;
            // DevExpress puts the text before, between or after the buttons according to
            // TextLocation.
            label.Text = TextLocation == NavigatorButtonsTextLocation.None ? "" : text;
        }
    }
}
