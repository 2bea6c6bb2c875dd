// Stand-in for DevExpress.XtraEditors: value editors (BaseEdit, TextEdit, MemoEdit, ButtonEdit, SpinEdit) used by HomeBase.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor of one EditValue; settings live in Properties.</summary>
    public class BaseEdit : BaseControl
    {
        readonly RepositoryItem properties;
        object editValue;

        public BaseEdit()
        {
            properties = CreateProperties();
            properties.Appearance.Host = AppearanceHost;
            properties.Changed += (s, e) => OnPropertiesChanged();
        }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;
        /// <summary>
        /// Never raised in this stub; DevExpress raises it when a value fails validation, so the
        /// handler can set the error text and the exception mode.
        /// </summary>
        public event InvalidValueExceptionEventHandler InvalidValue;

        public RepositoryItem Properties => properties;
        protected virtual RepositoryItem CreateProperties() => new RepositoryItem();
        internal virtual Control AppearanceHost => this;

        public object EditValue { get => editValue; set => SetEditValue(value, false); }

        /// <summary>Changes the value: EditValueChanging may cancel it; then the display and EditValueChanged follow.</summary>
        internal bool SetEditValue(object value, bool byUser)
        {
            if (Equals(value, editValue)) return true;
            var args = new ChangingEventArgs(editValue, value);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel) { UpdateDisplay(true); return false; }
            editValue = args.NewValue;
            UpdateDisplay(!byUser);
            OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>Shows the current value; force is false while the user is typing.</summary>
        internal virtual void UpdateDisplay(bool force) { }

        protected virtual void OnPropertiesChanged() => UpdateDisplay(true);

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); UpdateDisplay(true); }
    }

    /// <summary>A one-line text box; EditValue is the text, or a number under a numeric mask.</summary>
    public class TextEdit : BaseEdit
    {
        internal readonly TextBox box = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
        bool updating, showingNull;
        Type numberType = typeof(decimal);

        public TextEdit()
        {
            box.Multiline = Multiline;
            if (Multiline) box.AutoSize = false;
            // Focus given to the editor goes on to its box (OnGotFocus); Tab and Shift+Tab stop at the box alone.
            TabStop = false;
            Controls.Add(box);
            box.TextChanged += (s, e) => { if (!updating) OnTextTyped(); OnTextChanged(e); };
            box.KeyPress += (s, e) => OnBoxKeyPress(e);
            box.KeyDown += (s, e) => OnBoxKeyDown(e);
            EventHandler clearNullText = (s, e) => { if (showingNull) { SetBoxText(""); } };
            box.Enter += clearNullText;
            box.GotFocus += clearNullText; // on a form's first showing Mono may raise Enter and Leave before the box has the focus
            box.Leave += (s, e) => OnBoxLeave();
            box.Click += (s, e) => OnClick(e);
            box.DoubleClick += (s, e) => OnDoubleClick(e);
            UpdateDisplay(true);
        }

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        internal override Control AppearanceHost => box;
        protected override Size DefaultSize => new Size(100, 20);
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); box.Focus(); }

        public override string Text { get => showingNull ? "" : box.Text; set => EditValue = value; }

        bool NumericMask => Properties.Mask.MaskType == MaskType.Numeric;

        internal void SetBoxText(string text)
        {
            updating = true;
            try { box.Text = text; }
            finally { updating = false; }
        }

        /// <summary>Text shown for a value.</summary>
        internal virtual string GetDisplayText(object value)
        {
            if (value == null) return "";
            if (NumericMask && value is IFormattable f && Properties.Mask.EditMask != "" && !box.Focused)
            {
                try { return f.ToString(Properties.Mask.EditMask, CultureInfo.CurrentCulture); } catch (FormatException) { }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>Value for typed text.</summary>
        internal virtual object ParseText(string text)
        {
            if (NumericMask)
            {
                if (text.Trim() == "") return null;
                // A typed number keeps the type of the value last shown (a bound double stays a double).
                if (Convert.GetTypeCode(EditValue) >= TypeCode.SByte && Convert.GetTypeCode(EditValue) <= TypeCode.Decimal) numberType = EditValue.GetType();
                return decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal d) ? Convert.ChangeType(d, numberType, CultureInfo.CurrentCulture) : EditValue;
            }
            return text;
        }

        internal virtual void OnTextTyped() => SetEditValue(ParseText(box.Text), true);

        /// <summary>
        /// Only drops single keystrokes that cannot belong to a number, and EditMask only formats
        /// the display while the box is unfocused; a DevExpress numeric mask instead keeps the text
        /// in the mask's shape while the user types.
        /// </summary>
        internal virtual void OnBoxKeyPress(KeyPressEventArgs e)
        {
            if (!NumericMask || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) return;
            NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
            string k = e.KeyChar.ToString();
            if (k != nf.NumberDecimalSeparator && k != nf.NegativeSign && k != nf.NumberGroupSeparator && k != nf.CurrencySymbol) e.Handled = true;
        }

        internal virtual void OnBoxKeyDown(KeyEventArgs e) { }
        internal virtual void OnBoxLeave() => UpdateDisplay(true);

        internal override void UpdateDisplay(bool force)
        {
            box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            box.ReadOnly = Properties.ReadOnly || IsTextReadOnly;
            box.Enabled = Properties.Enabled;
            Color fore = Properties.Appearance.ForeColor.IsEmpty ? SystemColors.WindowText : Properties.Appearance.ForeColor;
            if (!force) return;
            showingNull = EditValue == null && Properties.NullText != "" && !box.Focused;
            SetBoxText(showingNull ? Properties.NullText : GetDisplayText(EditValue));
            box.ForeColor = showingNull ? SystemColors.GrayText : fore;
        }

        internal virtual bool IsTextReadOnly => false;
        internal virtual bool Multiline => false;
    }

    public class MemoEdit : TextEdit
    {
        internal override bool Multiline => true;

        public MemoEdit()
        {
            box.AcceptsReturn = true;
            box.ScrollBars = ScrollBars.Vertical;
            box.WordWrap = true;
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();
        protected override Size DefaultSize => new Size(100, 96);

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            box.Bounds = ClientRectangle;
        }
    }

    /// <summary>A text editor with buttons at its right (Properties.Buttons).</summary>
    public class ButtonEdit : TextEdit
    {
        /// <summary>
        /// Every visible button goes into this one right-hand panel; DevExpress places a button
        /// whose IsLeft is set at the editor's left edge instead.
        /// </summary>
        internal readonly Panel buttonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };
        string buttonsKey;

        public ButtonEdit()
        {
            Controls.Add(buttonPanel);
            buttonPanel.SendToBack();
            box.BringToFront();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();

        internal override bool IsTextReadOnly => Properties.TextEditStyle != TextEditStyles.Standard;

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            box.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            buttonPanel.Dock = Properties.TextEditStyle != TextEditStyles.HideTextEditor ? DockStyle.Right : DockStyle.Fill;
            var key = new StringBuilder();
            foreach (EditorButton b in Properties.Buttons) key.Append(b.GetHashCode()).Append(b.Kind).Append(b.Caption).Append(b.Visible).Append(b.Enabled).Append(';');
            if (key.ToString() == buttonsKey) return;
            buttonsKey = key.ToString();
            buttonPanel.Controls.Clear();
            int x = 0, i = 0;
            foreach (EditorButton b in Properties.Buttons)
            {
                if (b.Visible) foreach (Control c in CreateButtonControls(b, i)) { c.Dock = DockStyle.Left; buttonPanel.Controls.Add(c); c.BringToFront(); x += c.Width; }
                i++;
            }
            buttonPanel.Width = x;
        }

        internal virtual Control[] CreateButtonControls(EditorButton b, int index)
        {
            // Only Combo, Plus and Ellipsis get a glyph here, and any other kind shows its Caption
            // or nothing; DevExpress paints its own glyph for each ButtonPredefines kind, such as
            // Minus, Delete or OK.
            string text = b.Kind == ButtonPredefines.Combo ? "\u25BC" : b.Kind == ButtonPredefines.Plus ? "+"
                : !string.IsNullOrEmpty(b.Caption) ? b.Caption : b.Kind == ButtonPredefines.Ellipsis && b.Image == null ? "..." : "";
            var btn = new Button { Text = text, Image = b.Image, Enabled = b.Enabled, TabStop = false, Margin = Padding.Empty, Padding = Padding.Empty, Font = new Font(Font.FontFamily, 7f) };
            btn.Width = Math.Max(20, TextRenderer.MeasureText(text, btn.Font).Width + 10 + (b.Image?.Width ?? 0));
            if (!string.IsNullOrEmpty(b.ToolTip)) SharedTips.SetToolTip(btn, b.ToolTip);
            btn.Click += (s, e) => { if (!Properties.ReadOnly) OnButtonPressed(b); };
            return new Control[] { btn };
        }

        internal virtual void OnButtonPressed(EditorButton button) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
    }

    /// <summary>A number editor with up/down buttons (the first button of Properties.Buttons).</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() { EditValue = 0m; }

        public event EventHandler ValueChanged;

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemSpinEdit();

        public decimal Value
        {
            get { try { return EditValue == null ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); } catch (Exception) { return 0m; } }
            set => EditValue = value;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override object ParseText(string text)
        {
            if (text.Trim() == "") return null;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d) ? (object)d : text;
        }

        internal override void OnBoxKeyPress(KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) return;
            NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
            string k = e.KeyChar.ToString();
            if (!(k == nf.NegativeSign || Properties.IsFloatValue && k == nf.NumberDecimalSeparator)) e.Handled = true;
        }

        internal override void OnBoxKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) { Spin(1); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { Spin(-1); e.Handled = true; }
        }

        internal override void OnBoxLeave()
        {
            if (EditValue != null && !(EditValue is string)) SetEditValue(Clamp(Value), true);
            base.OnBoxLeave();
        }

        decimal Clamp(decimal v)
        {
            if (!Properties.IsFloatValue) v = decimal.Truncate(v);
            if (Properties.MinValue < Properties.MaxValue) v = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v));
            return v;
        }

        void Spin(int step)
        {
            if (Properties.ReadOnly || !Enabled) return;
            // Steps by a fixed 1; DevExpress steps by Properties.Increment, which defaults to 1.
            SetEditValue(Clamp(Value + step), true);
            UpdateDisplay(true);
        }

        internal override Control[] CreateButtonControls(EditorButton b, int index)
        {
            if (index != 0) return base.CreateButtonControls(b, index);
            var pair = new Panel { Width = 16 };
            pair.Paint += (s, e) =>
            {
                int h = pair.Height / 2;
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, 0, pair.Width, h), ScrollButton.Up, ButtonState.Normal);
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, h, pair.Width, pair.Height - h), ScrollButton.Down, ButtonState.Normal);
            };
            pair.MouseDown += (s, e) => Spin(e.Y < pair.Height / 2 ? 1 : -1);
            pair.Resize += (s, e) => pair.Invalidate();
            return new Control[] { pair };
        }
    }
}
