// Stand-in for DevExpress.Utils: tool tip controllers and super tips used by HomeBase.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipIconSize { Small, Large }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning }
    public enum ToolTipType { Default, Standard, SuperTip }

    /// <summary>A tip with a title and a text.</summary>
    public class SuperToolTip
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public override string ToString() =>
            string.IsNullOrEmpty(Title) ? Text ?? "" : string.IsNullOrEmpty(Text) ? Title : Title + Environment.NewLine + Text;
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipIconType IconType { get; set; }
        public string Title { get; set; }
        public string ToolTip { get; set; }
    }

    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();

        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { container?.Add(this); }

        public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
        public ToolTipIconSize IconSize { get; set; }
        public ToolTipType ToolTipType { get; set; }

        public ToolTipControllerShowEventArgs CreateShowArgs() => new ToolTipControllerShowEventArgs();

        /// <summary>
        /// The super tip becomes plain text on a standard WinForms ToolTip, so IconSize and
        /// ToolTipType have no effect, unlike DevExpress.
        /// </summary>
        public void SetSuperTip(Control control, SuperToolTip superTip) => SetToolTip(control, superTip?.ToString());

        internal void SetToolTip(Control control, string text)
        {
            if (control != null) tip.SetToolTip(control, string.IsNullOrEmpty(text) ? null : text);
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Control control)
        {
            if (args == null || control == null) return;
            tip.ToolTipTitle = args.Title ?? "";
            // Only Information, Warning/Exclamation and Error get an icon; Question, Asterisk and
            // the rest show none, unlike DevExpress.
            tip.ToolTipIcon = args.IconType == ToolTipIconType.Information ? ToolTipIcon.Info
                : args.IconType == ToolTipIconType.Warning || args.IconType == ToolTipIconType.Exclamation ? ToolTipIcon.Warning
                : args.IconType == ToolTipIconType.Error ? ToolTipIcon.Error : ToolTipIcon.None;
            tip.Show(args.ToolTip ?? "", control, 0, control.Height, AutoPopDelay > 0 ? AutoPopDelay : 5000);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) : this() { container?.Add(this); }
        public ToolTipController DefaultController { get; } = new ToolTipController();
    }
}
