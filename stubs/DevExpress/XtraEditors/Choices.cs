// Stand-in for DevExpress.XtraEditors: CheckEdit (also as radio button), RadioGroup and ProgressBarControl used by HomeBase.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Check box; with CheckStyle Radio and a RadioGroupIndex it unchecks its siblings of the same index.</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox check = new CheckBox { Dock = DockStyle.Fill, AutoCheck = false, UseVisualStyleBackColor = true };
        readonly RadioButton radio = new RadioButton { Dock = DockStyle.Fill, AutoCheck = false, Visible = false };
        bool wasChecked;

        public CheckEdit()
        {
            TabStop = false; // Tab stops at the check box alone; focus given to the editor goes on to it (OnGotFocus)
            Controls.Add(check);
            Controls.Add(radio);
            check.Click += (s, e) => Toggle();
            radio.Click += (s, e) => Toggle();
            base.EditValue = false;
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckEdit();
        protected override Size DefaultSize => new Size(75, 19);
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); (IsRadio ? (Control)radio : check).Focus(); }

        bool IsRadio => Properties.CheckStyle == CheckStyles.Radio;

        public bool Checked
        {
            get => Equals(EditValue, Properties.ValueChecked) || EditValue is bool b && b && Properties.ValueChecked is bool;
            set => EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked;
        }

        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }

        void Toggle()
        {
            if (Properties.ReadOnly || !Enabled) return;
            if (IsRadio) { if (!Checked) SetEditValue(Properties.ValueChecked, true); }
            else SetEditValue(Checked ? Properties.ValueUnchecked : Properties.ValueChecked, true);
            UpdateDisplay(true);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            bool now = Checked;
            if (now == wasChecked) return;
            wasChecked = now;
            if (now && IsRadio && Properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckEdit other && other.IsRadio && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked)
                        other.Checked = false;
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override void UpdateDisplay(bool force)
        {
            check.Visible = !IsRadio;
            radio.Visible = IsRadio;
            check.Text = radio.Text = Properties.Caption;
            bool grayed = Properties.AllowGrayed && EditValue == Properties.ValueGrayed && !Checked;
            check.CheckState = Checked ? CheckState.Checked : grayed ? CheckState.Indeterminate : CheckState.Unchecked;
            radio.Checked = Checked;
        }
    }

    /// <summary>A set of radio buttons, one per item of Properties.Items; EditValue is the chosen item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        string layoutKey;

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemRadioGroup();
        protected override Size DefaultSize => new Size(100, 96);

        public int SelectedIndex
        {
            get
            {
                RadioGroupItemCollection items = Properties.Items;
                for (int i = 0; i < items.Count; i++) if (Equals(items[i].Value, EditValue)) return i;
                return -1;
            }
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override void UpdateDisplay(bool force)
        {
            RadioGroupItemCollection items = Properties.Items;
            string key = "";
            foreach (RadioGroupItem item in items) key += item.Description + "\n";
            if (key != layoutKey)
            {
                layoutKey = key;
                Controls.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    int index = i;
                    var rb = new RadioButton { Text = items[i].Description, AutoCheck = false, Tag = i };
                    rb.Click += (s, e) => { if (!Properties.ReadOnly) SelectedIndex = index; };
                    Controls.Add(rb);
                }
                LayoutButtons();
            }
            int sel = SelectedIndex;
            foreach (Control c in Controls) if (c is RadioButton rb) rb.Checked = (int)rb.Tag == sel;
        }

        void LayoutButtons()
        {
            int n = Controls.Count;
            if (n == 0) return;
            // Buttons go one per row when the height gives each 20 pixels, and otherwise sit side
            // by side in one row. DevExpress arranges them by Properties.Columns instead.
            bool vertical = ClientSize.Height >= n * 20;
            for (int i = 0; i < n; i++)
            {
                Control c = Controls[i];
                c.Bounds = vertical
                    ? new Rectangle(4, 2 + i * (ClientSize.Height - 4) / n, ClientSize.Width - 8, Math.Max(18, (ClientSize.Height - 4) / n))
                    : new Rectangle(4 + i * (ClientSize.Width - 8) / n, 0, (ClientSize.Width - 8) / n, ClientSize.Height);
            }
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutButtons(); }
    }

    /// <summary>A progress bar from 0 to 100; Position is the value.</summary>
    public class ProgressBarControl : BaseEdit
    {
        /// <summary>
        /// The range is fixed at 0 to 100 in this stub, so Position and the display are clamped to
        /// 0 to 100; the DevExpress control takes its range from its properties' Minimum and
        /// Maximum.
        /// </summary>
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill, Minimum = 0, Maximum = 100 };

        public ProgressBarControl() { Controls.Add(bar); base.EditValue = 0; }

        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemProgressBar();
        protected override Size DefaultSize => new Size(100, 18);

        public int Position
        {
            get => EditValue is int i ? i : 0;
            set => EditValue = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
        }

        internal override void UpdateDisplay(bool force)
        {
            int v;
            try { v = Convert.ToInt32(EditValue ?? 0); } catch (Exception) { v = 0; }
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, v));
        }
    }
}
