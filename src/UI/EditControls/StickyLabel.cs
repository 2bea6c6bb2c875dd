/*
 * Shows a field's sticky state and, when clicked, asks listeners whether the field should be
 * sticky, then redraws to match their answer.
 */
using System;
using System.Drawing;
using HomeBase.Events;

namespace HomeBase.UI.EditControls
{
    /// <summary>
    /// Field caption that toggles the field's sticky state when clicked; sticky captions show bold and blue.
    /// </summary>
    public class StickyLabel : DevExpress.XtraEditors.LabelControl
    {
        private bool _isSticky;

        public StickyLabel()
        {
            Click += OnLabelClick;
        }

        public string FieldName { get; set; }

        public bool StickyEnabled { get; set; }

        public event StickyLabelClickedEventHandler StickyLabelClicked;

        public void MakeItemStickyLooking(bool sticky)
        {
            _isSticky = sticky;
            Font = new Font(Font, sticky ? FontStyle.Bold : FontStyle.Regular);
            ForeColor = sticky ? Color.RoyalBlue : SystemColors.ControlText;
        }

        /// <summary>
        /// Handlers receive the current state in IsFieldSticky and may change it; the value they
        /// leave is what the label shows afterwards. Clicks do nothing while sticky is disabled or
        /// nobody listens.
        /// </summary>
        private void OnLabelClick(object sender, EventArgs e)
        {
            if (!StickyEnabled || StickyLabelClicked == null)
            {
                return;
            }
            StickyLabelClickedEventArgs args = new StickyLabelClickedEventArgs();
            args.FieldName = FieldName;
            args.IsFieldSticky = _isSticky;
            StickyLabelClicked(this, args);
            MakeItemStickyLooking(args.IsFieldSticky);
        }
    }
}
