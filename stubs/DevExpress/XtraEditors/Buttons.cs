// Stand-in for DevExpress.XtraEditors: LabelControl, SimpleButton and DropDownButton used by HomeBase.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors
{
    /// <summary>A text label drawn with its Appearance; sizes itself unless AutoSizeMode is None.</summary>
    public class LabelControl : BaseStyleControl
    {
        LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        public LabelAutoSizeMode AutoSizeMode { get => autoSizeMode; set { autoSizeMode = value; FitSize(); } }
        /// <summary>
        /// Only stored: this stub draws no image at all, unlike the DevExpress label, which places
        /// its Appearance image beside the text by this setting.
        /// </summary>
        public ImageAlignToText ImageAlignToText { get; set; }
        public Color LineColor { get; set; }
        protected override Size DefaultSize => new Size(63, 13);

        TextFormatFlags Flags
        {
            get
            {
                TextOptions o = Appearance.TextOptions;
                TextFormatFlags f = TextFormatFlags.NoPrefix;
                if (o.WordWrap == WordWrap.Wrap || autoSizeMode == LabelAutoSizeMode.Vertical) f |= TextFormatFlags.WordBreak;
                if (o.HAlignment == HorzAlignment.Center) f |= TextFormatFlags.HorizontalCenter;
                else if (o.HAlignment == HorzAlignment.Far) f |= TextFormatFlags.Right;
                if (o.Trimming == Trimming.EllipsisWord || o.Trimming == Trimming.EllipsisCharacter) f |= TextFormatFlags.EndEllipsis;
                return f;
            }
        }

        void FitSize()
        {
            if (Dock != DockStyle.None || autoSizeMode == LabelAutoSizeMode.None) return;
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
                Height = TextRenderer.MeasureText(Text ?? "", Font, new Size(Math.Max(1, Width), int.MaxValue), Flags).Height + 2;
            else
                Size = TextRenderer.MeasureText(Text ?? "", Font, Size.Empty, Flags) + new Size(2, 2);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitSize(); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitSize(); Invalidate(); }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical) FitSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, Flags);
        }
    }

    /// <summary>A push button (wraps a WinForms Button) that can be a form's Accept/Cancel button.</summary>
    public class SimpleButton : BaseStyleControl, IButtonControl
    {
        internal readonly Button button = new Button { Dock = DockStyle.Fill, UseVisualStyleBackColor = true };
        ImageLocation imageLocation;

        public SimpleButton()
        {
            // Focus given to the wrapper goes on to its button (OnGotFocus); Tab stops at the button alone.
            TabStop = false;
            Controls.Add(button);
            button.Click += (s, e) => OnClick(e);
            Appearance.Host = button;
        }

        protected override Size DefaultSize => new Size(75, 23);
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); button.Focus(); }
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// Only a WinForms ImageList gets through; any other value becomes null here, such as a
        /// DevExpress image collection, which the real SimpleButton accepts.
        /// </summary>
        public object ImageList
        {
            get => button.ImageList;
            set => button.ImageList = value as ImageList;
        }

        public int ImageIndex { get => button.ImageIndex; set => button.ImageIndex = value; }

        /// <summary>
        /// Only MiddleLeft and MiddleRight put the image beside the text. Every other location,
        /// TopCenter among them, lays image and text over each other here, whereas DevExpress
        /// places the image on the side the value names.
        /// </summary>
        public ImageLocation ImageLocation
        {
            get => imageLocation;
            set
            {
                imageLocation = value;
                button.TextImageRelation = value == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText
                    : value == ImageLocation.MiddleRight ? TextImageRelation.TextBeforeImage : TextImageRelation.Overlay;
            }
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); button.Text = Text; }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (form != null && DialogResult != DialogResult.None) form.DialogResult = DialogResult;
            base.OnClick(e);
        }

        public void NotifyDefault(bool value) => button.NotifyDefault(value);
        public void PerformClick() { if (Enabled && Visible) OnClick(EventArgs.Empty); }
    }

    /// <summary>A button with an arrow part that opens its DropDownControl below it.</summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownButton()
        {
            var arrow = new Button { Text = "\u25BC", Dock = DockStyle.Right, Width = 18, TabStop = false, Font = new Font(Font.FontFamily, 6f) };
            arrow.Click += (s, e) => ShowDropDown();
            Controls.Add(arrow);
            button.BringToFront();
        }

        public IDXDropDownControl DropDownControl { get; set; }

        public void ShowDropDown() => DropDownControl?.Show(this, PointToScreen(new Point(0, Height)));
    }
}
