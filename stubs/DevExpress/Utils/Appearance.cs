// Stand-in for DevExpress.Utils: appearance, formatting and shortcut holders used by HomeBase.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum WordWrap { Default, Wrap, NoWrap }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public Trimming Trimming { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    /// <summary>Look settings; when it belongs to a control, colours and font are passed on to it.</summary>
    public class AppearanceObject
    {
        Control host;
        Color backColor, foreColor;
        Font font;

        public AppearanceObject() { }
        internal AppearanceObject(Control host) { this.host = host; }

        /// <summary>The control the colours and font are passed on to.</summary>
        internal Control Host
        {
            get => host;
            set { host = value; BackColor = backColor; ForeColor = foreColor; if (font != null) Font = font; }
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        /// <summary>
        /// TextOptions, BackColor2 and the image settings are only stored; nothing here paints with
        /// them, as DevExpress controls would.
        /// </summary>
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor2 { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }

        public Color BackColor
        {
            get => backColor;
            // Options.UseBackColor is neither set nor read here, whereas DevExpress sets it to
            // true when BackColor is assigned.
            set { backColor = value; Apply(c => c.BackColor = value, !value.IsEmpty); }
        }
        public Color ForeColor
        {
            get => foreColor;
            set { foreColor = value; Apply(c => c.ForeColor = value, !value.IsEmpty); }
        }
        public Font Font
        {
            get => font ?? host?.Font ?? Control.DefaultFont;
            set { font = value; Apply(c => c.Font = value, value != null); }
        }

        void Apply(Action<Control> set, bool ok)
        {
            if (host == null || !ok) return;
            try { set(host); } catch (ArgumentException) { }
        }
    }
}
