/*
 * Declares the edit modes and the operations a data tab panel offers: initialization, suspending
 * and resuming grid binding, saving and resetting layout, and add, copy, edit, delete, clone and
 * print actions alongside capability checks.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.DataModel;
using HomeBase.Utilities;
using HomeBase.UI.Catalogs;
using HomeBase.UI.Reports;

namespace HomeBase.UI.MetaModel {
    /// <summary>
    /// New is zero and so is the default value.
    /// </summary>
    public enum EditMode { New, SingleEdit, MultiEdit, DetectEdit, AddNew, Duplicate }

    /// <summary>
    /// Has no access modifier, so it is visible only inside its assembly.
    /// </summary>
    interface IMetaTabPanel {
        void Initialize();
        void ClearCustomFilterKeys();
        void SuspendGridBinding();
        void ResumeGridBinding();
        /// <summary>
        /// Reports how the add dialog closed through its DialogResult.
        /// </summary>
        DialogResult AddNewItemClicked();
        DialogResult AddNewItemFromCopy(XPObject itemToCopy);
        void SaveUserState();
        void RestoreDefaultGridLayout();
        void EditItemClicked();
        void DeleteItemClicked();
        void CloneItemClicked();
        Int32 GetSelectedItemsCount();
        Boolean CanEdit();
        Boolean CanDelete();
        Boolean CanClone();
        Boolean CanLaunchSpecialEditor();
        Boolean CanPrint();
        String GetRecordType();
        void PrintRecordsClicked();
    }
}
