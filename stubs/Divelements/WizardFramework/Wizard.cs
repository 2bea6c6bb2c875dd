// Stand-in for Divelements.WizardFramework: a wizard control that shows one page at a time with Back/Next/Finish/Cancel buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Divelements.WizardFramework
{
    public enum MarginImageAppearance { Stretch, Stretched, TextureTile }

    public class WizardPageEventArgs : CancelEventArgs { }
    public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);

    public class WizardPage : Panel
    {
        bool allowMoveNext = true, allowMovePrevious = true, allowCancel = true;
        string description = "";

        public event EventHandler BeforeDisplay;
        public event EventHandler AfterDisplay;
        public event WizardPageEventHandler BeforeMoveNext;

        public WizardPage NextPage { get; set; }
        public WizardPage PreviousPage { get; set; }
        public Color TextColor { get; set; }
        public string Description { get => description; set { description = value ?? ""; Wizard?.Invalidate(); } }
        public bool AllowMoveNext { get => allowMoveNext; set { allowMoveNext = value; Wizard?.UpdateButtons(); } }
        public bool AllowMovePrevious { get => allowMovePrevious; set { allowMovePrevious = value; Wizard?.UpdateButtons(); } }
        public bool AllowCancel { get => allowCancel; set { allowCancel = value; Wizard?.UpdateButtons(); } }

        internal Wizard Wizard => Parent as Wizard;
        /// <summary>Intro and finish pages sit right of the margin image under a large title.</summary>
        internal virtual bool Exterior => false;
        internal virtual string BodyText => null;
        internal virtual string ProceedLine => null;

        internal void OnBeforeDisplay() => BeforeDisplay?.Invoke(this, EventArgs.Empty);
        internal void OnAfterDisplay() => AfterDisplay?.Invoke(this, EventArgs.Empty);
        internal bool OnBeforeMoveNext()
        {
            var e = new WizardPageEventArgs();
            BeforeMoveNext?.Invoke(this, e);
            return !e.Cancel;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Wizard?.Invalidate(); }
    }

    public class IntroductionPage : WizardPage
    {
        public string IntroductionText { get; set; } = "";
        public string ProceedText { get; set; } = "To continue, click Next.";
        internal override bool Exterior => true;
        internal override string BodyText => IntroductionText;
        internal override string ProceedLine => ProceedText;
    }

    public class FinishPage : WizardPage
    {
        public string FinishText { get; set; } = "";
        public string ProceedText { get; set; } = "To close this wizard, click Finish.";
        internal override bool Exterior => true;
        internal override string BodyText => FinishText;
        internal override string ProceedLine => ProceedText;
    }

    public class Wizard : Control
    {
        const int Banner = 64, ButtonBar = 46, MarginWidth = 164;
        readonly Button back = new Button(), next = new Button(), cancel = new Button();
        WizardPage selected;
        string nextText = "&Next >", finishText = "&Finish";

        public Wizard()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = SystemColors.Control;
            back.Text = "< &Back";
            cancel.Text = "Cancel";
            foreach (var b in new[] { back, next, cancel }) { b.Size = new Size(75, 23); Controls.Add(b); }
            back.Click += (s, e) => GoBack();
            next.Click += (s, e) => { if (IsLast) DoFinish(); else if (selected != null && selected.AllowMoveNext) GoNext(); };
            cancel.Click += (s, e) => DoCancel();
        }

        public event EventHandler Cancel;
        public Form OwnerForm { get; set; }
        public Image BannerImage { get; set; }
        public Image MarginImage { get; set; }
        public MarginImageAppearance MarginImageAppearance { get; set; }
        public string PreviousText { get => back.Text; set => back.Text = value; }
        public string CancelText { get => cancel.Text; set => cancel.Text = value; }
        public string NextText { get => nextText; set { nextText = value; UpdateButtons(); } }
        public string FinishText { get => finishText; set { finishText = value; UpdateButtons(); } }

        /// <summary>The page shown; setting it shows that page (BeforeDisplay, then AfterDisplay).</summary>
        public WizardPage SelectedPage
        {
            get => selected;
            set
            {
                if (value == null) return;
                value.OnBeforeDisplay();
                selected = value;
                foreach (var p in Pages) p.Visible = p == value;
                PerformLayout();
                UpdateButtons();
                Refresh();
                value.OnAfterDisplay();
            }
        }

        /// <summary>Links the pages in the given order through NextPage and PreviousPage.</summary>
        public static void SetPageOrder(params WizardPage[] pages)
        {
            for (int i = 0; i < pages.Length; i++)
            {
                if (i > 0) pages[i].PreviousPage = pages[i - 1];
                if (i < pages.Length - 1) pages[i].NextPage = pages[i + 1];
            }
        }

        /// <summary>Moves to the selected page's NextPage unless its BeforeMoveNext handler cancels.</summary>
        public void GoNext()
        {
            if (selected == null || !selected.OnBeforeMoveNext()) return;
            if (selected.NextPage != null) SelectedPage = selected.NextPage;
        }

        void GoBack()
        {
            if (selected?.PreviousPage != null && selected.AllowMovePrevious) SelectedPage = selected.PreviousPage;
        }

        void DoFinish()
        {
            CloseOwner(DialogResult.OK);
        }

        void DoCancel()
        {
            if (selected != null && !selected.AllowCancel) return;
            Cancel?.Invoke(this, EventArgs.Empty);
            CloseOwner(DialogResult.Cancel);
        }

        void CloseOwner(DialogResult result)
        {
            var form = OwnerForm ?? FindForm();
            if (form == null || form.IsDisposed || !form.Visible) return;
            form.DialogResult = result;
            if (!form.Modal) form.Close();
        }

        System.Collections.Generic.IEnumerable<WizardPage> Pages => Controls.OfType<WizardPage>();
        bool IsLast => selected is FinishPage;

        internal void UpdateButtons()
        {
            back.Enabled = selected?.PreviousPage != null && selected.AllowMovePrevious;
            next.Text = IsLast ? finishText : nextText;
            next.Enabled = selected != null && (IsLast || selected.AllowMoveNext);
            cancel.Enabled = selected == null || selected.AllowCancel;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is WizardPage p && p != selected) p.Visible = false;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (selected == null)
                SelectedPage = Pages.FirstOrDefault(p => p is IntroductionPage) ?? Pages.FirstOrDefault(p => p.PreviousPage == null) ?? Pages.FirstOrDefault();
        }

        Rectangle PageBounds(WizardPage page)
        {
            int bottom = ClientSize.Height - ButtonBar - 8;
            return page.Exterior
                ? Rectangle.FromLTRB(MarginWidth + 11, Banner + 7, ClientSize.Width - 11, bottom - (string.IsNullOrEmpty(page.ProceedLine) ? 0 : 24))
                : Rectangle.FromLTRB(11, Banner + 7, ClientSize.Width - 11, bottom);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = ClientSize.Height - ButtonBar + (ButtonBar - 23) / 2, right = ClientSize.Width - 11;
            cancel.Location = new Point(right - 75, y);
            next.Location = new Point(cancel.Left - 11 - 75, y);
            back.Location = new Point(next.Left - 75, y);
            foreach (var p in Pages) p.Bounds = PageBounds(p);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            int barTop = ClientSize.Height - ButtonBar;
            g.DrawLine(SystemPens.ControlDark, 0, barTop, ClientSize.Width, barTop);
            if (selected == null) return;
            using (var bold = new Font(Font, FontStyle.Bold))
            using (var title = new Font(Font.FontFamily, 12f, FontStyle.Bold))
            {
                if (selected.Exterior)
                {
                    g.FillRectangle(SystemBrushes.Window, 0, 0, ClientSize.Width, barTop);
                    var margin = new Rectangle(0, 0, MarginWidth, barTop);
                    if (MarginImage != null)
                    {
                        if (MarginImageAppearance == MarginImageAppearance.TextureTile)
                            using (var brush = new TextureBrush(MarginImage)) g.FillRectangle(brush, margin);
                        else g.DrawImage(MarginImage, margin);
                    }
                    int x = MarginWidth + 11, w = ClientSize.Width - x - 11;
                    TextRenderer.DrawText(g, selected.Text, title, new Rectangle(x, 12, w, 26), ForeColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                    TextRenderer.DrawText(g, selected.BodyText ?? "", Font, new Rectangle(x, 40, w, Banner - 33), ForeColor, TextFormatFlags.Left | TextFormatFlags.WordBreak);
                    TextRenderer.DrawText(g, selected.ProceedLine ?? "", Font, new Rectangle(x, barTop - 30, w, 20), ForeColor, TextFormatFlags.Left);
                }
                else
                {
                    g.FillRectangle(SystemBrushes.Window, 0, 0, ClientSize.Width, Banner);
                    g.DrawLine(SystemPens.ControlDark, 0, Banner, ClientSize.Width, Banner);
                    int imageWidth = 0;
                    if (BannerImage != null)
                    {
                        imageWidth = BannerImage.Width * (Banner - 8) / Math.Max(1, BannerImage.Height);
                        g.DrawImage(BannerImage, ClientSize.Width - imageWidth - 4, 4, imageWidth, Banner - 8);
                    }
                    int w = ClientSize.Width - imageWidth - 30;
                    var color = selected.TextColor.IsEmpty ? ForeColor : selected.TextColor;
                    TextRenderer.DrawText(g, selected.Text, bold, new Rectangle(12, 10, w, 18), color, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                    TextRenderer.DrawText(g, selected.Description, Font, new Rectangle(24, 30, w - 12, Banner - 32), color, TextFormatFlags.Left | TextFormatFlags.WordBreak);
                }
            }
        }
    }
}
