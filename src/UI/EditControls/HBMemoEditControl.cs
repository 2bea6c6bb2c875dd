/*
 * Hosts a multi-line memo editor in the shared edit-control base, with its label visible at a
 * width of 95 by default. When a field is bound, the editor takes its maximum length and read-only
 * state from that metadata field, and EditValue passes values through unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.UI.EditControls
{
    public partial class HBMemoEditControl : HBEditControl
    {
        private MemoEdit memoEdit;

        public HBMemoEditControl()
        {            
            InitializeComponent();
            
            // Labels start visible; callers can hide them later through SetLabelHidden.
            SetLabelHidden(false);

            memoEdit.EditValueChanged += new EventHandler(memoEdit_EditValueChanged);
        }

        private void memoEdit_EditValueChanged(object sender, EventArgs e)
        {
           
        }    

        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);

            // Copied without the positive-size check that the text edit control makes.
            memoEdit.Properties.MaxLength = field.StringMaxSize;
            memoEdit.Properties.ReadOnly = field.ReadOnlyInUI;
            memoEdit.Properties.Enabled = !field.ReadOnlyInUI;
        }

        public override object EditValue
        {
            get
            {
                return memoEdit.EditValue;
            }

            set
            {
                // Passed straight through, with no conflicted-placeholder mapping as in the
                // numeric and spin controls.
                memoEdit.EditValue = value;
            }
        }

        public override void SetEditorApppearance(Color backColor)
        {
            memoEdit.Properties.Appearance.BackColor = backColor;
            memoEdit.Properties.Appearance.BackColor2 = Color.Empty;
            memoEdit.Properties.Appearance.Options.UseBackColor = true;
        }

        public void SetLabelHidden(bool hideLabel)
        {
            // Hiding removes the label and collapses its width to 0 so the memo takes the space;
            // showing restores a width of 95.
            SetLabelVisibility(!hideLabel);
            LabelWidth = hideLabel ? 0 : 95;
        }
    }
}
