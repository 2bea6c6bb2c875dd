// Stand-in for DevExpress.XtraEditors: panels, group boxes, split container and popup container used by HomeBase.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A plain container with an optional one-pixel border.</summary>
    public class PanelControl : BaseStyleControl, ISupportInitialize
    {
        BorderStyles borderStyle;

        // Like a WinForms Panel, no stop of its own: Tab and Shift+Tab go through it to the controls it holds.
        public PanelControl() { SetStyle(ControlStyles.ContainerControl, true); SetStyle(ControlStyles.Selectable, false); TabStop = false; }

        public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; PerformLayout(); Invalidate(); } }
        public AutoSizeMode AutoSizeMode { get; set; }
        protected override Size DefaultSize => new Size(200, 100);

        internal virtual int CaptionHeight => 0;

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                int b = borderStyle == BorderStyles.NoBorder ? 0 : 1;
                return new Rectangle(r.X + b, r.Y + b + CaptionHeight, Math.Max(0, r.Width - 2 * b), Math.Max(0, r.Height - 2 * b - CaptionHeight));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption bar at the top (Text).</summary>
    public class GroupControl : PanelControl
    {
        public GroupControl() { AppearanceCaption = new AppearanceObject(); }

        public AppearanceObject AppearanceCaption { get; }
        /// <summary>
        /// Only stored: the caption bar is always drawn across the top here, while DevExpress puts
        /// it on the side this names.
        /// </summary>
        public Locations CaptionLocation { get; set; }
        internal virtual bool ShowCaption => true;
        internal override int CaptionHeight => ShowCaption ? Font.Height + 6 : 0;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowCaption) return;
            var bar = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, bar);
            ControlPaint.DrawBorder(e.Graphics, bar, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Font ?? Font, Rectangle.Inflate(bar, -4, 0),
                AppearanceCaption.ForeColor.IsEmpty ? ForeColor : AppearanceCaption.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>One side of a SplitContainerControl (no caption shown).</summary>
    public class SplitGroupPanel : GroupControl
    {
        internal override bool ShowCaption => false;
    }

    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    /// <summary>Two panels side by side with a movable splitter.</summary>
    public class SplitContainerControl : PanelControl
    {
        readonly Splitter splitter = new Splitter { Dock = DockStyle.Left, Width = 5 };
        SplitPanelVisibility visibility;

        /// <summary>
        /// Panel1 always docks left, so the panels always sit side by side; the stub has no
        /// Horizontal switch, which in DevExpress stacks them top and bottom when false.
        /// </summary>
        public SplitContainerControl()
        {
            Panel1.Dock = DockStyle.Left;
            Panel1.Width = 150;
            Panel2.Dock = DockStyle.Fill;
            Controls.Add(Panel2);
            Controls.Add(splitter);
            Controls.Add(Panel1);
        }

        public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();
        public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();
        public Locations CaptionLocation { get; set; }
        public int SplitterPosition { get => Panel1.Width; set => Panel1.Width = value; }

        public SplitPanelVisibility PanelVisibility
        {
            get => visibility;
            set
            {
                visibility = value;
                Panel1.Visible = value != SplitPanelVisibility.Panel2;
                Panel2.Visible = value != SplitPanelVisibility.Panel1;
                splitter.Visible = value == SplitPanelVisibility.Both;
                Panel1.Dock = value == SplitPanelVisibility.Panel1 ? DockStyle.Fill : DockStyle.Left;
            }
        }
    }

    /// <summary>Holds the controls shown in a PopupContainerEdit's drop-down; hidden on its form.</summary>
    public class PopupContainerControl : PanelControl { }
}
