/*
 * Hosts a most-recently-used text editor in the shared edit-control base and configures it from a
 * metadata field: length limit, read-only state and, for three Listing fields, an autocomplete
 * history list with a combo button. The history can be read out and refilled through
 * GetAutoCompleteHistory and SetAutoCompleteHistory. The protected TextEdit property lets
 * subclasses such as the numeric control add masks and null handling to the same editor.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

using HomeBase.DataModel.MetaData;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.UI.EditControls
{
    public partial class HBTextEditControl : HBEditControl
    {
        public HBTextEditControl()
        {
            InitializeComponent();
        }

        protected MRUEdit TextEdit
        {
            get { return textEdit; }
        }

        public override void SetEditorApppearance(Color backColor)
        {
            textEdit.Properties.Appearance.BackColor = backColor;
            textEdit.Properties.Appearance.BackColor2 = Color.Empty;
            textEdit.Properties.Appearance.Options.UseBackColor = true;
        }

        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);

            // A zero or negative size leaves MaxLength at the value it already had.
            if (field.StringMaxSize > 0)
            {
                textEdit.Properties.MaxLength = field.StringMaxSize;
            }

            textEdit.Properties.ReadOnly = field.ReadOnlyInUI;
            textEdit.Properties.Enabled = !field.ReadOnlyInUI;
            // Only the Illustrator, MfgName and MfgPlace fields of the Listing table get
            // autocomplete; StringEval.IsEqual does both the table and field name matching.
            if (StringEval.IsEqual(field.TableName, "Listing") && (StringEval.IsEqual(field.FieldName, "Illustrator") || StringEval.IsEqual(field.FieldName, "MfgName") || StringEval.IsEqual(field.FieldName, "MfgPlace")))
            {
                // Up to 500 remembered entries, plus a combo button so the user can open the list.
                textEdit.Properties.MaxItemCount = 500;
                textEdit.Properties.AutoComplete = true;
                EditorButton button = new EditorButton(ButtonPredefines.Combo);
                textEdit.Properties.Buttons.Add(button);

                
            }
            else
            {
                // Every other field has autocomplete switched off explicitly.
                textEdit.Properties.AutoComplete = false;
            }
        }

        public override object EditValue
        {
            get
            {
                return textEdit.EditValue;
            }
            set
            {
                textEdit.EditValue = value;
            }
        }

        public override void SetEditable(bool editable)
        {
            textEdit.Enabled = editable;
        }

        public override void SetMultiEditMode(bool inMultiEditMode)
        {
        }
        public bool IsAutoCompleteEnabled()
        {
            // Reports the setting chosen for the field in InitializeControlProperties.
            return textEdit.Properties.AutoComplete;
        }

        public List<string> GetAutoCompleteHistory()
        {
            // Builds a new list from the editor's items, so changes to the returned list do not
            // reach the editor.
            List<string> history = new List<string>();

            foreach (string s in textEdit.Properties.Items)
            {
                history.Add(s);
            }

            return history;
        }

        public void SetAutoCompleteHistory(IList historyList)
        {
            if (historyList != null)
            {
                // Entries are added to any items already in the editor; a null list is ignored.
                textEdit.Properties.Items.AddRange(historyList);
            }
        }
    }
}
