/*
 * Confirmation dialog for multi-edit. ShowForm fills a two-column list with each changed field's
 * display name and a readable form of its new value, then shows the dialog modally. It returns OK
 * or Cancel from the two buttons. Because the list is cleared on every call, one instance can be
 * shown more than once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.MetaModel
{
    /// <summary>
    /// Lists the fields changed in a multi-edit form with their new values and asks the user to
    /// confirm writing them to all selected items.
    /// </summary>
    public class DetailMultiEditConfirm : XtraForm
    {
        private readonly ListView changesList;

        public DetailMultiEditConfirm()
        {
            Text = UserInterface.MultiEditConfirm_Title;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(460, 300);
            Label message = new Label { Name = "messageLabel", Text = UserInterface.MultiEditConfirm_ConfirmMessage, Dock = DockStyle.Top, Height = 40, Padding = new Padding(6) };
            changesList = new ListView { Name = "changesList", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            changesList.Columns.Add(UserInterface.MultiEditConfirm_Field, 160);
            changesList.Columns.Add(UserInterface.MultiEditConfirm_Value, 270);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            Button cancel = new Button { Name = "cancelButton", Text = UserInterface.General_Cancel, DialogResult = DialogResult.Cancel };
            Button ok = new Button { Name = "okButton", Text = UserInterface.General_OK, DialogResult = DialogResult.OK };
            // With right-to-left flow, the first control added (Cancel) sits at the far right and
            // OK sits to its left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            // Docking processes controls in reverse order of addition. The bottom buttons and the
            // top message therefore claim their edges first, and the filled list takes the
            // remaining space.
            Controls.Add(changesList);
            Controls.Add(message);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public DialogResult ShowForm(BaseEditForm owner, List<FieldEditorAdapter> changedFields)
        {
            changesList.Items.Clear();
            foreach (FieldEditorAdapter adapter in changedFields)
            {
                changesList.Items.Add(new ListViewItem(new[] { adapter.Field.DisplayName, DisplayValue(adapter.EditValue) }));
            }
            return ShowDialog(owner);
        }

        private static string DisplayValue(object value)
        {
            // A null value shows as an empty cell. Lookup items show their label, clients show
            // their name, and anything else falls back to ToString.
            if (value == null) return string.Empty;
            LookupListItem item = value as LookupListItem;
            if (item != null) return item.Label;
            Client client = value as Client;
            if (client != null) return client.ClientName;
            return value.ToString();
        }
    }
}
