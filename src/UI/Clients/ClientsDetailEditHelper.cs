/*
 * Supplies client-specific behaviour for the shared detail-edit form on top of the auto-increment
 * base. New Client objects and transactions come from HomeBaseApp.Model.Clients, and the
 * "autoinc.client" setting decides whether a fresh ClientId is pre-filled. After a save, the base
 * class reads that id back through GetAutoIncFromObject to advance the stored counter. The helper
 * also hides both lookup menu buttons, locks ClientId in some modes, and judges "defaults
 * unchanged" by ClientType alone.
 */
using System;
using System.Collections.Generic;

using DevExpress.Xpo;

using HomeBase.DataModel;
using HomeBase.DataModel.MetaData;
using HomeBase.UI.MetaModel;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;

namespace HomeBase.UI.Clients {
    public class ClientsDetailEditHelper : AutoIncDetailEditHelper {
        public ClientsDetailEditHelper() : base("autoinc.client") {
        }
        public override bool ShowISBNLookupMenuButton
        {
            get { return false; }
        }
        public override bool ShowPriceComparisonMenuButtn
        {
            get { return false; }
        }

        public override XPObject CreateNew() {
            return HomeBaseApp.Model.Clients.CreateNew();
        }

        public override HBTransaction StartTransaction() {
            return HomeBaseApp.Model.Clients.StartTransaction();
        }

        /// <summary>
        /// Reached only through the base SetDefaultValues when IsAutoInc is true.
        /// </summary>
        protected override void SetAutoIncInObject(XPObject obj) {
            (obj as Client).ClientId = HomeBaseApp.Model.Clients.GetNextAvailableAutoIncVendorID();
        }

        protected override int GetAutoIncFromObject(XPObject obj) {
            // Any FormatException, OverflowException or ArgumentException raised here is swallowed
            // by the base AfterSave, so the counter simply stays as it was.
            return Convert.ToInt32((obj as Client).ClientId);
        }

        public override void AddNewObjectToMasterCollection(XPObject newObject) {
        }

        public override string GenerateStickySettingForField(FieldEditorAdapter adapter) {
            // Sticky values are keyed per field name, so one key covers a field across all client
            // edits.
            return SettingsService.MakeStickyClientSetting(adapter.Field.FieldName);
        }

        public override void ProcessStateChange(Dictionary<string, FieldEditorAdapter> adaptersByFieldName) {
            // nothing to do (just the default attributes)
        }

        public override void ProcessEditValueChanged(FieldEditorAdapter changedField, Dictionary<string, FieldEditorAdapter> allAdaptersByFieldName) {
            // nothing to do
        }

        public override void ProcessEditValueValidatedLossFocus(FieldEditorAdapter changedField, Dictionary<string, FieldEditorAdapter> allAdaptersByFieldName) {
            // nothing to do
        }

        public override bool CanEditField(FieldEditorAdapter adapter, EditMode inMode) {

            #region Client Id rules

            // With auto-increment on, ClientId is locked in every mode; otherwise it is locked
            // only in MultiEdit. Every other field follows ReadOnlyInUI.
            if (adapter.Field.FieldName == "ClientId") {
                if (IsAutoInc) {
                    if (inMode == EditMode.AddNew || inMode == EditMode.Duplicate) {
                        return false;
                    } else {
                        return false;
                    }
                }
                if (inMode == EditMode.MultiEdit) {
                    return false;
                }
            }


            #endregion

            return !adapter.Field.ReadOnlyInUI;
        }

        public override bool AreDefaultValuesUnchanged(Dictionary<string, FieldEditorAdapter> adaptersByFieldName) {

            // The indexer throws KeyNotFoundException if no "ClientType" adapter exists; the null
            // check only covers a null entry.
            FieldEditorAdapter fClientType = adaptersByFieldName["ClientType"];
            if (fClientType != null && HomeBaseApp.Model.Lists.DefaultClientType.Equals(fClientType.EditValue)) {
                return true;
            }

            return false;
        }
    }
}
