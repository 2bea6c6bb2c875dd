using HomeBase.DataModel.MetaData;
using HomeBase.Events;

namespace HomeBase.UI.EditControls
{
    /// <summary>
    /// Labelled client picker wrapping ClientLookupEdit; its value is a Client or null.
    /// </summary>
    public class HBClientLookupEditControl : HBEditControl
    {
        private readonly ClientLookupEdit clientLookupEdit;

        public HBClientLookupEditControl()
        {
            clientLookupEdit = new ClientLookupEdit();
            clientLookupEdit.Name = "clientLookupEdit";
            clientLookupEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            // The inner editor is the control handed to the base class as its warning panel
            // control.
            CurrentWarningPanelControl = clientLookupEdit;
        }

        /// <summary>
        /// Handlers are attached to the inner editor itself, so they receive whatever sender that
        /// editor passes.
        /// </summary>
        public event AddNewClientClickedEventHandler AddNewClientClicked
        {
            add { clientLookupEdit.AddNewClientClicked += value; }
            remove { clientLookupEdit.AddNewClientClicked -= value; }
        }

        public void InitializeClientGrid()
        {
            clientLookupEdit.InitializeClientGrid();
        }

        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);
            // A field that is read-only in the UI starts disabled, but a later SetEditable call
            // can enable it again.
            clientLookupEdit.Enabled = !field.ReadOnlyInUI;
        }

        public override object EditValue
        {
            get { return clientLookupEdit.EditValue; }
            // Values pass through unchecked; the setter does no type filtering.
            set { clientLookupEdit.EditValue = value; }
        }

        public override void SetEditable(bool editable)
        {
            clientLookupEdit.Enabled = editable;
        }
    }
}
