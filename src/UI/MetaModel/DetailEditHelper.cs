using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Xpo;
using log4net;

using HomeBase.DomainModel;
using HomeBase.DataModel;
using HomeBase.DataModel.MetaData;


namespace HomeBase.UI.MetaModel {
    /// <summary>
    /// Base for the per-record-type rules a detail edit form calls into. Subclasses supply
    /// creation, the transaction, defaults and save hooks; the virtual members default to allowing
    /// everything and doing nothing.
    /// </summary>
    public abstract class DetailEditHelper {
        private bool _isCreatingFromCopy = false;

        public bool IsCreatingFromCopy {
            get { return _isCreatingFromCopy; }
            set { _isCreatingFromCopy = value; }
        }
        
        /// <summary>
        /// Create a new object in the context of the application.
        /// Typically, the implementation would create a new object in the "global session" for the app,
        /// and add the object to the corresponding collection in the global SessionModel.
        /// </summary>
        public abstract XPObject CreateNew();

        /// <summary>
        /// Guaranteed context in which save operations will happen.
        /// Typically, the implementation has access to such a context, e.g. Invoice detail save has 
        /// access to HomeBaseApp.Model.Invoices.
        /// The Invoice collection can start a new transaction object, and the detail edit form 
        /// operations will occur in the context of that transaction.
        /// </summary>
        public abstract HBTransaction StartTransaction();

        /// <summary>
        /// set any default values as appropriate for the initial object
        /// </summary>
        public abstract void SetDefaultValues(XPObject newObject);

        /// <summary>
        /// are the object default values (e.g. from SetDefaultValues) unchanged?
        /// </summary>
        public abstract bool AreDefaultValuesUnchanged(Dictionary<string, FieldEditorAdapter> adaptersByFieldName);

        public abstract void AddNewObjectToMasterCollection(XPObject newObject);

        public abstract string GenerateStickySettingForField(FieldEditorAdapter adapter);

        #region Stuff to do on pre-save (details), post-save (as a result of an explicit saveOne), or on many-saves, detected via Session.AfterTransaction() (as a result of an SMIC)

        public abstract void BeforeSave(XPObject obj, bool isNew);

        public abstract void AfterSave(XPObject obj, bool isNew);

        public abstract void ProcessSaveError(XPObject obj, bool isNew, Exception ex, out bool retry);
        
        #endregion


        public virtual void ProcessStateChange(Dictionary<string, FieldEditorAdapter> adaptersByFieldName) {
        }

        public virtual void ProcessEditValueChanged(FieldEditorAdapter changedField, Dictionary<string, FieldEditorAdapter> allAdaptersByFieldName) {
            // can do Adapter.Revert() to rollback blacklisted changes
        }

        public virtual void ProcessEditValueValidatedLossFocus(FieldEditorAdapter changedField, Dictionary<string, FieldEditorAdapter> allAdaptersByFieldName) {
            // can do Adapter.Revert() to rollback blacklisted changes
        }

        public virtual bool CanEditField(FieldEditorAdapter adapter, EditMode inMode) {
            return true;
        }
        public abstract bool ShowISBNLookupMenuButton { get; }
        public abstract bool ShowPriceComparisonMenuButtn { get; }

        /// <summary>
        /// A field is copied from its sticky setting only where it may be edited, unless a subclass
        /// overrides this.
        /// </summary>
        public virtual bool CanCopyFromSticky(FieldEditorAdapter adapter, EditMode inMode) {
            return CanEditField(adapter, inMode);
        }

        public virtual bool IsUploadable() {
            return false;
        }


        /// <summary>
        /// Saves updated auto complete values (list contains all values to save for this field). Default does nothing.
        /// </summary>
        public virtual void SaveAutoCompleteValuesForField(string fieldName, List<string> autoCompleteValues) {

        }

        /// <summary>
        /// Returns a list of auto complete values for use in masking an edit field for the specified field name.
        /// Default returns null.
        /// </summary>
        public virtual IList GetAutoCompleteHistoryForField(string fieldName) {
            // Callers must handle null, since this is what every helper that does not override it
            // returns.
            return null;
        }
    }


    /// <summary>
    /// Adds automatic record numbering, keyed by one setting name that holds both the on/off flag
    /// and the remembered number.
    /// </summary>
    public abstract class AutoIncDetailEditHelper : DetailEditHelper {
        string _autoIncSettingName;

        public AutoIncDetailEditHelper(string autoIncSettingName)
            : base() {
            _autoIncSettingName = autoIncSettingName;
        }
        

        #region Stuff to customize...
        protected abstract void SetAutoIncInObject(XPObject obj);

        protected abstract int GetAutoIncFromObject(XPObject obj);
        #endregion
        
        #region Autoinc...
        protected bool IsAutoInc {
            get { return HomeBaseApp.Model.Settings.IsAutoInc(_autoIncSettingName); }
        }

        protected int NextAutoInc {
            get { return HomeBaseApp.Model.Settings.GetNextAutoInc(_autoIncSettingName); }
        }

        /// <summary>
        /// The setting only moves forward. If 57 was saved while the next number reads 60, the
        /// setting stays at 60; saving 60 or 75 stores that value.
        /// </summary>
        protected void RegisterSuccessfulSaveAutoIncValue(int savedValue) {
            if (savedValue >= NextAutoInc)
                HomeBaseApp.Model.Settings.SetIntSetting(_autoIncSettingName, savedValue);
            // else someone saved a lower number (e.g. using the explicit one-time override)
        }
        #endregion
        
        
        #region MetaModel override...

        /// <summary>
        /// Both branches give the same answer, so a failed save is never retried here whether
        /// numbering is automatic or not.
        /// </summary>
        public override void ProcessSaveError(XPObject obj, bool isNew, Exception ex, out bool retry) {
            if (IsAutoInc) {
                retry = false;
            } else {
                retry = false;
            }
        }

        /// <summary>
        /// A number is put on the new object only while automatic numbering is on; otherwise the
        /// field keeps whatever the object was created with.
        /// </summary>
        public override void SetDefaultValues(XPObject newObject) {
            if (IsAutoInc) {
                SetAutoIncInObject(newObject);
            }
        }

        public override void BeforeSave(XPObject obj, bool isNew) {
        }

        /// <summary>
        /// Only new records move the counter, so editing an existing record's number never changes
        /// the next number handed out.
        /// </summary>
        public override void AfterSave(XPObject obj, bool isNew) {
            if (IsAutoInc && isNew) {
                try {
                    // Reading the number can throw when the stored value is missing, not numeric
                    // or too large for an int. Those saves have already succeeded, so the counter
                    // is just left as it was.
                    RegisterSuccessfulSaveAutoIncValue(GetAutoIncFromObject(obj));
                } catch (OverflowException) {
                    // ignore (user may have purposely put in a large number)
                } catch (ArgumentException) {
                    // ignore (null, or non-number potentially due to user setting?)
                } catch (FormatException) {
                    // ignore (non-number potentially due to user setting?)
                }
            }
        }


        #endregion
        
    
    }

}
