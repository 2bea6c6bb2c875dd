/*
 * Applies one multi-edit session to many objects. The constructor keeps only the adapters the user
 * changed. SaveChanges copies those editor values onto each selected object and saves it between
 * the edit helper's before- and after-save hooks. Each object gets its own transaction, so objects
 * committed before a failure stay committed. Progress counts only the objects actually written.
 */
using System.Collections.Generic;
using Common.Logging;
using DevExpress.Xpo;
using HomeBase.DataModel;
using HomeBase.DataModel.MetaData;
using HomeBase.UI.BackgroundWorkers;

namespace HomeBase.UI.MetaModel
{
    /// <summary>
    /// Writes the fields changed in a multi-edit form to every selected object, one transaction
    /// per object, reporting progress to the worker. The changed fields are taken when the helper
    /// is made, on the form's thread.
    /// </summary>
    public class MultiEditSaveChangesHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(MultiEditSaveChangesHelper));
        /// <summary>
        /// Supplies the transactions and the before/after save hooks for each object.
        /// </summary>
        private readonly DetailEditHelper _editHelper;
        /// <summary>
        /// The form's own object, which this helper never writes.
        /// </summary>
        private readonly XPObject _editedObject;
        /// <summary>
        /// Dirty adapters captured in the constructor. Changes made on the form afterwards do not
        /// alter which fields are written.
        /// </summary>
        private readonly List<FieldEditorAdapter> _changedAdapters = new List<FieldEditorAdapter>();
        private readonly List<XPObject> _selectedObjects;

        public MultiEditSaveChangesHelper(DetailEditHelper editHelper, XPObject editedObject, List<FieldEditorAdapter> adapters, List<XPObject> selectedObjects)
        {
            _editHelper = editHelper;
            _editedObject = editedObject;
            _selectedObjects = selectedObjects;
            foreach (FieldEditorAdapter adapter in adapters)
            {
                if (adapter.IsDirty)
                {
                    _changedAdapters.Add(adapter);
                }
            }
        }

        /// <summary>
        /// worker may be null, in which case no progress is reported.
        /// </summary>
        public void SaveChanges(BackgroundProgressWorker worker)
        {
            int done = 0;
            foreach (XPObject obj in _selectedObjects)
            {
                // Null entries and the form's own edited object are skipped and not counted in
                // done.
                if (obj == null || obj == _editedObject)
                {
                    continue;
                }
                // If anything in this block throws, Commit is not reached and the exception leaves
                // the loop. Objects earlier in the list have already committed their own
                // transactions.
                using (HBTransaction trans = _editHelper.StartTransaction())
                {
                    foreach (FieldEditorAdapter adapter in _changedAdapters)
                    {
                        // The same editor values go onto every object, one changed field after
                        // another.
                        adapter.TransferFromEditorToAnotherObject(obj);
                    }
                    // The hooks run inside the transaction, on either side of Save.
                    _editHelper.BeforeSave(obj, false);
                    obj.Save();
                    _editHelper.AfterSave(obj, false);
                    trans.Commit();
                }
                done++;
                if (worker != null)
                {
                    // The total is the whole selection, skipped entries included. For example,
                    // with 10 selected and the edited object among them, progress ends at 9 of 10.
                    worker.CalculateAndUpdateProgress(_selectedObjects.Count, done, ResourceFiles.UserInterface.EditForm_SavingInMultiEdit);
                }
            }
            Log.Debug(string.Format("Multi-edit saved {0} field(s) on {1} object(s)", _changedAdapters.Count, done));
        }
    }
}
