// Stand-in for DevExpress.XtraEditors: forms, message box and the base classes of the editor controls used by HomeBase.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>Something that gives controls a common look (a LayoutControl).</summary>
    public interface IStyleController { }

    public class XtraForm : Form
    {
        // Mono enables the forms a modal dialog disabled only when the dialog closes, so one disposed while shown closes first.
        protected override void Dispose(bool disposing)
        {
            if (disposing && Modal && Visible) Close();
            base.Dispose(disposing);
        }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
        bool passing;

        // Mono's Tab walk selects a user control with Select(true, true) either way; Shift tells which way it goes.
        // Entered, the control selects its first stop (its last going back); met going back from a box inside it,
        // or with no stop to take the focus, it passes the walk on to the field before or after it.
        protected override void Select(bool directed, bool forward)
        {
            if (directed) forward = (ModifierKeys & Keys.Shift) == 0;
            if (!directed || passing) { base.Select(directed, forward); return; }
            if ((forward || !ContainsFocus) && SelectNextControl(null, forward, true, true, false)) return;
            passing = true;
            try
            {
                // Out through the parents, each walk going from the outermost user control below it (not into it again).
                Control from = this;
                for (Control p = Parent; p != null && !p.SelectNextControl(from, forward, true, true, p is Form); p = p.Parent)
                    if (p is ContainerControl) from = p;
            }
            finally { passing = false; }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    }

    /// <summary>Common base: tool tips and the style controller.</summary>
    public class BaseControl : Control
    {
        internal static readonly ToolTipController SharedTips = new ToolTipController();
        ToolTipController tips;
        SuperToolTip superTip;
        string toolTip = "", toolTipTitle = "";

        public BaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public IStyleController StyleController { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; UpdateTips(); } }
        public string ToolTip { get => toolTip; set { toolTip = value ?? ""; UpdateTips(); } }
        public string ToolTipTitle { get => toolTipTitle; set { toolTipTitle = value ?? ""; UpdateTips(); } }
        public ToolTipController ToolTipController { get => tips; set { tips = value; UpdateTips(); } }

        void UpdateTips()
        {
            string text = superTip != null ? superTip.ToString()
                : string.IsNullOrEmpty(toolTipTitle) ? toolTip : toolTipTitle + Environment.NewLine + toolTip;
            ToolTipController c = tips ?? SharedTips;
            c.SetToolTip(this, text);
            foreach (Control child in Controls) c.SetToolTip(child, text);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (superTip != null || toolTip != "") UpdateTips();
        }
    }

    /// <summary>A control with an Appearance that is passed on to the control itself.</summary>
    public class BaseStyleControl : BaseControl
    {
        public BaseStyleControl() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
    }
}
