using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.DataModel.MetaData;
using HomeBase.UI.MetaModel;
using HomeBase.Utilities;
using HomeBase.DataModel;
using HomeBase.DomainModel;
namespace HomeBase.UI.Invoices {
    /// <summary>
    /// Manages the setting of autoinc, creating new objects, ensures that autoincs for new objects are never reused
    /// and whether default values have been set (or entered by the user)
    /// </summary>
    public class InvoicesDetailEditHelper : AutoIncDetailEditHelper {

        public InvoicesDetailEditHelper() : base("autoinc.invoice") {
        }

        protected override void SetAutoIncInObject (DevExpress.Xpo.XPObject obj) {
            (obj as Invoice).InvoiceId = HomeBaseApp.Model.Invoices.GetNextAvailableAutoIncVendorID();
        }

        protected override int GetAutoIncFromObject(DevExpress.Xpo.XPObject obj) {
            // The invoice id is read back as a whole number so the base class can track numbers
            // already given out and not hand them out again.
            return Convert.ToInt32((obj as Invoice).InvoiceId);
        }

        public override XPObject CreateNew() {
            return HomeBaseApp.Model.Invoices.CreateNew();
        }

        
        public override HBTransaction StartTransaction() {
            return HomeBaseApp.Model.Invoices.StartTransaction();
        }

        public override bool AreDefaultValuesUnchanged(Dictionary<string, FieldEditorAdapter> adaptersByFieldName) {
            // Always reports the defaults as unchanged, so a new invoice counts as untouched until
            // a field or line item changes.
            return true;
        }

        public override void AddNewObjectToMasterCollection(DevExpress.Xpo.XPObject newObject) {
        }

        public override bool CanEditField(FieldEditorAdapter adapter, EditMode inMode) {
            // The invoice number can't be edited when it is given out automatically, or when
            // several invoices are edited at once. If it could, they would all share one number.
            if (StringEval.IsEqual(adapter.Field.FieldName, "InvoiceId")) {
                if (IsAutoInc) { return false; }
                if (inMode == EditMode.MultiEdit) { return false; }
            }
            // Every other field follows the field's own read-only flag.
            return !adapter.Field.ReadOnlyInUI;
        }


        public override string GenerateStickySettingForField(FieldEditorAdapter adapter) {
            return SettingsService.MakeStickyInvoiceSetting(adapter.Field.FieldName);
        }

        public override bool ShowISBNLookupMenuButton {
            get { return false; }
        }

        public override bool ShowPriceComparisonMenuButtn {
            get { return false; }
        }
    }
}
