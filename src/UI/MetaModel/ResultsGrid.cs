/*
 * Hosts a DevExpress grid that lists one kind of persistent record and routes the user's grid
 * actions to a type-specific GridHelper. InitializeGrid must run first: it picks the record class
 * and helper, builds the columns from that class's MetaTable and hooks the layout events. The
 * grid's Load event then fills bindingSource1 through a background marquee worker, and ReloadAll
 * refills it later. Selected rows drive the context menu, edit, clone, delete and quick-export
 * commands, and an edit dialog that returns Abort also deletes. Grid layouts are kept as text
 * settings keyed by the record class name, one user copy and one default copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraExport;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraSpellChecker;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.UI.BackgroundWorkers;
using HomeBase.UI.Clients;
using HomeBase.UI.Invoices;
using HomeBase.UI.Listings;
using HomeBase.UI.Wants;
using HomeBase.Utilities;

namespace HomeBase.UI.MetaModel
{
    /// <summary>
    /// Shows a gridview containing a XPCollection.
    /// </summary>
    public class ResultsGrid: DevExpress.XtraEditors.XtraUserControl
    {
        #region Constants
        /// <summary>
        /// Setting keys for saved layouts, formatted with the item class's Name; for a Listing grid
        /// they become itemgrid.layout.user.Listing and itemgrid.layout.default.Listing.
        /// </summary>
        private const string SETTING_LAYOUT_USER_FORMAT = "itemgrid.layout.user.{0}";
        private const string SETTING_LAYOUT_DEFAULT_FORMAT = "itemgrid.layout.default.{0}";
        #endregion
        #region static stuff
        private static readonly ILog log = LogManager.GetLogger(typeof (ResultsGrid));
        #endregion
        #region Inner Defs
        /// <summary>
        /// Selects which record class and GridHelper InitializeGrid wires up.
        /// </summary>
        public enum ViewableTypes
        {
            Listing,
            Customer,
            Want,
            Invoice
        }

        public enum ItemTypeEnum
        {
            itPastHour,
            itToday,
            itYesterday,
            itThisWeek,
            itLastWeek,
            itThisMonth,
            itLastMonth,
            itThisYear,
            itLastYear
        }

        #endregion

        #region Members
        /// <summary>
        /// Set by InitializeGrid. Its Name keys the layout settings and its MetaTable supplies the
        /// columns.
        /// </summary>
        private System.Type _currentItemType;
        private MetaTable _currentItemTypeMeta;
        /// <summary>
        /// Type-specific helper that loads, binds, edits and deletes records. Every command below
        /// delegates to it, so InitializeGrid must set it before any command runs.
        /// </summary>
        private GridHelper _currentGridHelper;

        /// <summary>
        /// Backing delegate for GridSelectionChangedEvent. It is null until someone subscribes,
        /// which is why the selection handler checks it before raising.
        /// </summary>
        private event GridSelectionChangedEventHandler _gridSelectionChangedEvent;

        /// <summary>
        /// Defaults to Listing until InitializeGrid or the ViewType setter changes it.
        /// </summary>
        private ViewableTypes _viewType = ViewableTypes.Listing;
        #endregion

        public ResultsGrid()
        {
            // Designer setup must come first because the localized text is written onto the dialog
            // and the view it creates.
            InitializeComponent();
            InitializeLocalizedText();
        }

        private void InitializeLocalizedText()
        {
            exportSaveDialog.Filter = ResourceFiles.UserInterface.ResultsGrid_QuickExportFilter;
            exportSaveDialog.Title = ResourceFiles.UserInterface.ResultsGrid_QuickExport;
            gridView1.ViewCaption = ResourceFiles.DisplayMessages.Listings_AllListings;
            // The designer adds one Count group summary on Oid, and its display format is replaced
            // here by the localized one. The guard skips this when no summary exists.
            if( gridView1.GroupSummary != null && gridView1.GroupSummary.Count > 0)
            {
                GridSummaryItem summaryItem = gridView1.GroupSummary[0];
                summaryItem.DisplayFormat = ResourceFiles.UserInterface.ResultsGrid_Count;
            }
        }

        /// <summary>
        /// Must be called before the grid loads or any command runs, since the load handler and the
        /// commands use _currentGridHelper and _currentItemTypeMeta set here. Each branch pairs the
        /// record class with its helper. The helper is then attached to the grid, the columns are
        /// regenerated from the class's metadata, and the layout, drag-drop and customization
        /// handlers are hooked.
        /// </summary>
        public void InitializeGrid(ViewableTypes viewType)
        {
            _viewType = viewType;

            if (_viewType == ViewableTypes.Listing)
            {
                _currentItemType = typeof(Listing);
                _currentGridHelper = new ListingsGridHelper();
            }
            else if (_viewType == ViewableTypes.Customer)
            {
                _currentItemType = typeof(Client);
                _currentGridHelper = new ClientsGridHelper();
            }
            else if (_viewType == ViewableTypes.Want)
            {
                _currentItemType = typeof(Want);
                _currentGridHelper = new WantsGridHelper();
            }
            else if (_viewType == ViewableTypes.Invoice)
            {
                _currentItemType = typeof(Invoice);
                _currentGridHelper = new InvoicesGridHelper();
            }
            else
            {
                //unable to determine item type.
            }

            _currentGridHelper.SetupGridHelper(gridControl1, this);

            _currentItemTypeMeta = HomeBase.DataModel.MetaData.MetaModel.GetMetaTableByType(_currentItemType);
            // Clearing first makes the generated columns the only ones on the view.
            gridView1.Columns.Clear();
            gridView1.Columns.AddRange(_currentItemTypeMeta.GenerateGridColumns().ToArray());

            gridView1.ShowCustomizationForm += OnGridViewShowCustomizationForm;
            gridView1.DragObjectDrop += OnGridViewDragObjectDrop;
            // From here on every layout change is saved at once as the user layout, through
            // OnGridLayoutChanged.
            gridView1.Layout += OnGridLayoutChanged;

            InitializeUnWantedGridColumnMenuCaptions();
        }

        /// <summary>
        /// The type of items shown in this grid.
        /// </summary>
        public ViewableTypes ViewType
        {
            get
            {
                return _viewType;
            }
            // Only records the value. The helper and the columns change only when InitializeGrid
            // runs.
            set
            {
                _viewType = value;
            }
        }

        /// <summary>
        /// Returns the main item grid.
        /// </summary>
        public GridView MainGridView
        {
            get { return gridView1; }
        }

        public MetaTable DataTable
        {
            get { return _currentItemTypeMeta; }
        }

        /// <summary>
        /// the selection changed event
        /// </summary>
        public event GridSelectionChangedEventHandler GridSelectionChangedEvent
        {
            add
            {
                _gridSelectionChangedEvent += value;
            }
            remove
            {
                _gridSelectionChangedEvent -= value;
            }
        }

        /// <summary>
        /// Restores the layout of this grid for the current user from saved settings.
        /// </summary>
        public void RestoreUserState()
        {
            // Order matters. Whatever layout the grid has at call time is captured as the default
            // before the user's saved layout is applied over it, so Restore Default Layout can
            // return to it. If no user layout is stored, LoadState does nothing and the grid keeps
            // that layout.
            SaveDefaultState();
            LoadState(GetUserLayoutSettingName());
        }

        /// <summary>
        /// Save the layout of the grid for this particular user.
        /// </summary>
        public void SaveUserState()
        {
            // Also runs on every Layout event of the view, through OnGridLayoutChanged.
            SaveState(GetUserLayoutSettingName());
        }

        /// <summary>
        /// Reload or load all items from application settings.
        /// </summary>
        public void ReloadAll()
        {
            // The timer object logs the elapsed time when the using block ends. The wait cursor is
            // reset in finally, so a failed reload does not leave it showing. The helper reloads
            // its items first, then rebinds them to bindingSource1.
            using (new NamedSelfStopingTimer(log, "Reload Grid of type " + _currentItemTypeMeta.DisplayName))
            {
                base.UseWaitCursor = true;
                try
                {
                    _currentGridHelper.ReloadAllItems();
                    _currentGridHelper.BindDataSourceToItems(bindingSource1);
                }
                finally
                {
                    base.UseWaitCursor = false;
                }
            }
            // Logged after the block, so the count reflects the rebound source.
            log.Info("Reloaded " + bindingSource1.Count + " " + _currentItemTypeMeta.DisplayName);
        }

        /// <summary>
        /// Start the edit listing dialog.
        /// </summary>
        public void CmdForwardEditItem()
        {
            // Nothing happens on an empty grid or when the binding source has no current record.
            if (bindingSource1.Count > 0 && bindingSource1.Current != null)
            {
                // As in the edit form, more than one selected row makes a multi-edit.
                bool multiEdit = gridView1.SelectedRowsCount > 1;
                // The dialog result passes through DeleteOnAbort, so Abort deletes the edited
                // record or, for a multi-edit, every selected row.
                DeleteOnAbort(_currentGridHelper.LaunchEditItemDetail(bindingSource1), multiEdit);
            }
        }

        /// <summary>
        /// Abort from an edit dialog is the signal to delete, and no confirmation is shown here. A
        /// multi-edit deletes the whole current selection; any other dialog deletes the record on
        /// screen, which the binding source is on.
        /// </summary>
        private DialogResult DeleteOnAbort(DialogResult result, bool multiEdit)
        {
            if (result == DialogResult.Abort) //meaning the user wants to delete this item.
            {
                // For a single edit the list holds only bindingSource1.Current. The as cast yields
                // null if Current is not an XPObject.
                List<XPObject> objectsToDelete = multiEdit ? GetSelectedItems() : new List<XPObject> { bindingSource1.Current as XPObject };
                _currentGridHelper.DeleteItems(objectsToDelete);
            }
            return result;
        }

        /// <summary>
        /// Start the special multi edit dialog.
        /// </summary>
        public void CmdForwardSpecialEditItem()
        {
            // Guarded the same way as editing. The special editor receives every selected row
            // through GetSelectedItems.
            if (bindingSource1.Count > 0 && bindingSource1.Current != null)
            {
                _currentGridHelper.LaunchSpecialMultiEditor(GetSelectedItems());
            }
        }

        /// <summary>
        /// Add a new item to the listing grid
        /// </summary>
        public DialogResult CmdForwardNewItem()
        {
            // New items are never a multi-edit, so Abort deletes only bindingSource1.Current.
            return DeleteOnAbort(_currentGridHelper.LaunchNewItemDetail(bindingSource1), false);
        }

        public DialogResult CmdForwardCloneItem()
        {
            // Cloning needs exactly one selected row. With none or several rows selected, for
            // example three, no dialog opens and Cancel is returned.
            List<XPObject> objects = GetCurrentlySelectedItems();
            if (objects.Count == 1)
            {
                XPObject itemToCopyFrom = objects[0];
                return CmdForwardNewItemFromCopy(itemToCopyFrom);
            }
            return DialogResult.Cancel;
        }


        /// <summary>
        /// Add a new item to the grid, copying from this item
        /// </summary>
        public DialogResult CmdForwardNewItemFromCopy(XPObject itemToCopyFrom)
        {
            return DeleteOnAbort(_currentGridHelper.LaunchNewItemFromCopyDetail(bindingSource1, itemToCopyFrom), false);
        }

        /// <summary>
        /// Obtain the items that are currently selected.
        /// </summary>
        /// <returns></returns>
        public List<XPObject> GetCurrentlySelectedItems()
        {
            // Each selected row handle is read through the column named This, which holds the
            // row's object. A value that is not an XPObject is added as null, so the list length
            // always equals the number of selected rows.
            List<XPObject> objects = new List<XPObject>();
            GridColumn itemColumn = gridView1.Columns["This"];
            int[] rows = gridView1.GetSelectedRows();
            foreach (int row in rows)
            {
                object o = gridView1.GetRowCellValue(row, itemColumn);
                XPObject xpObject = o as XPObject;
                objects.Add(xpObject);
            }
            return objects;
        }

        public int GetCurrentlySelectedItemCount()
        {
            // Counts the selected rows directly, without reading their objects.
            return gridView1.SelectedRowsCount;
        }

        /// <summary>
        /// This method is called by the Grids customization form so we have the opportunity to hide
        /// columns they should not delete.
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool CanRemoveColumnFromGridDuringCustomize(GridColumn column)
        {
            // Maps the grid column back to its metadata field by FieldName. A field marked
            // VisibleInGrid returns false, so a drag-drop cannot remove it. A column with no
            // matching field can be removed.
            MetaField field = _currentItemTypeMeta.GetFieldByGridColumnName(column.FieldName);
            if (field != null)
            {
                return !field.VisibleInGrid;
            }
            return true;
        }

        private void InitializeUnWantedGridColumnMenuCaptions()
        {
        }

        private string GetUserLayoutSettingName()
        {
            return string.Format (SETTING_LAYOUT_USER_FORMAT, _currentItemType.Name);
        }

        private string GetDefaultLayoutSettingName()
        {
            return string.Format(SETTING_LAYOUT_DEFAULT_FORMAT, _currentItemType.Name);
        }

        /// <summary>
        /// Restore the saved layout, given it's name.
        /// </summary>
        /// <param name="settingName"></param>
        private void LoadState(string settingName)
        {
            // A missing setting becomes empty and leaves the layout untouched. This is how a
            // cleared user layout falls back to whatever is on screen.
            string layout = HomeBaseApp.Model.Settings.GetClobSetting(settingName) ?? string.Empty;
            if (!String.IsNullOrEmpty(layout))
            {
                try
                {
                    // The text is written to a memory stream, which is then rewound to position 0.
                    // Without the rewind, RestoreLayoutFromStream would start reading at the end
                    // and find no data.
                    MemoryStream stream = new MemoryStream();
                    StreamWriter writer = new StreamWriter(stream);
                    writer.Write(layout);
                    writer.Flush();
                    stream.Position = 0;
                    gridView1.RestoreLayoutFromStream(stream);

                    //clear the active filter of the grid later, it's not being cleared anyway.
                    gridView1.ActiveFilterCriteria = null;
                }
                catch (Exception e)
                {
                    // A layout that fails to restore is logged and its setting is cleared, so the
                    // next load skips it instead of failing the same way again.
                    log.Error(e.Message, e);
                    //lets not just continue to fail, lets clear the setting.
                    HomeBaseApp.Model.Settings.SetClobSetting(settingName, null);
                }
            }
        }

        /// <summary>
        /// Save the layout to a given setting name
        /// </summary>
        /// <param name="settingName"></param>
        private void SaveState(string settingName)
        {
            // Inverse of LoadState: the layout is saved into a memory stream, rewound, and read
            // back as one string for the text setting.
            MemoryStream stream = new MemoryStream();
            gridView1.SaveLayoutToStream(stream);
            stream.Position = 0;
            TextReader reader = new StreamReader(stream);
            string layout = reader.ReadToEnd();
            HomeBaseApp.Model.Settings.SetClobSetting(settingName, layout);
        }

        /// <summary>
        /// Save the current grid layout as the default.
        /// </summary>
        private void SaveDefaultState()
        {
            SaveState(GetDefaultLayoutSettingName());
        }

        /// <summary>
        /// restore the layout for the current grid to the default layout.
        /// </summary>
        private void RestoreDefaultState()
        {
            // Used by RestoreDefaultGridLayout after the user setting has been cleared.
            LoadState(GetDefaultLayoutSettingName());
        }

        private void RemoveUnwantedColumnMenus(DXSubMenuItem menu)
        {
            foreach (DXMenuItem item in menu.Items)
            {
                // Matching is by exact caption text. Matching items are hidden, not removed from
                // the menu.
                if (unwantedGridColumnMenuCaptions.Contains(item.Caption))
                {
                    item.Visible = false;
                }
            }
        }

        /// <summary>
        /// Captions that RemoveUnwantedColumnMenus hides from each column header menu.
        /// </summary>
        private readonly List<string> unwantedGridColumnMenuCaptions = new List<string>();

        #region Event Handlers for form
        private void OnGridViewDragObjectDrop(object sender, DragObjectDropEventArgs e)
        {
            // Only column drags are checked. When removal is refused, the drop is marked invalid
            // and the column is set visible again, so it stays in the grid.
            if (e.DragObject is GridColumn)
            {
                GridColumn column = (GridColumn) e.DragObject;
                if (!CanRemoveColumnFromGridDuringCustomize(column))
                {
                    e.DropInfo.Valid = false;
                    column.Visible = true;
                }
            }
        }

        /// <summary>
        /// Becomes true once the first load finishes, even if loading throws, because it is set in
        /// finally. Until then BeginDataUpdate and EndDataUpdate do nothing.
        /// </summary>
        private bool _hasGridBeenLoaded = false;

        private void OnGridLoadEvent(object sender, EventArgs e)
        {
            // Skipped in the designer and in the IDE, so no data access runs at design time.
            if( !DesignMode && !RandomStuff.IsInIde ) //load the layout everything but in design mode.
            {
                using (new NamedSelfStopingTimer(log, "Load Grid of type " + _currentItemTypeMeta.DisplayName))
                {
                    using (WaitCursorHB waitCursor = new WaitCursorHB())
                    {
                        BackgroundMarqueeWorker worker = null;
                        worker = new BackgroundMarqueeWorker(string.Format(ResourceFiles.DisplayMessages.Status_Loading_Type, _currentGridHelper.GetLocalizedObjectTypeNamePlural()),
                                                             ResourceFiles.DisplayMessages.Status_Loading,
                                                             OnBindingListingsDoWork);
                        try
                        {
                            // Control and view updates are suspended while the worker binds data.
                            // They are resumed in finally, so the grid repaints even if binding
                            // fails.
                            gridControl1.BeginUpdate();
                            MainGridView.BeginDataUpdate();
                            // The helper and the binding source are packed into one args object
                            // because the worker's static callback receives only this single
                            // parameter.
                            LoadDataInThreadArgs args = new LoadDataInThreadArgs();
                            args.BindingSource = bindingSource1;
                            args.GridHelper = _currentGridHelper;
                            worker.DoWorkInBackground(args);
                       }
                        finally
                        {
                            MainGridView.EndDataUpdate();
                            gridControl1.EndUpdate();
                            _hasGridBeenLoaded = true;
                        }
                    }
                }
                log.Info("Loaded " + bindingSource1.Count + " " + _currentItemTypeMeta.DisplayName);
            }
        }

        /// <summary>
        /// Carries what OnBindingListingsDoWork needs, passed to the worker as a plain object.
        /// </summary>
        private class LoadDataInThreadArgs
        {
            private GridHelper gridHelper;
            private ThreadSafeBindingSource bindingSource;

            public GridHelper GridHelper
            {
                get { return gridHelper; }
                set { gridHelper = value; }
            }

            public ThreadSafeBindingSource BindingSource
            {
                get { return bindingSource; }
                set { bindingSource = value; }
            }
        }
        

        /// <summary>
        /// Runs as the worker's job. It casts the parameter back to LoadDataInThreadArgs and has
        /// the helper bind its items to the binding source, touching no instance state.
        /// </summary>
        private static void OnBindingListingsDoWork(IBackgroundWorker worker, object param)
        {
            LoadDataInThreadArgs args = (LoadDataInThreadArgs)param;
            GridHelper gridHelper = args.GridHelper;
            ThreadSafeBindingSource bindingSource = args.BindingSource;
            gridHelper.BindDataSourceToItems(bindingSource);

        }

        /// <summary>
        /// Public bracket for callers that change many rows. Before the first load it does nothing,
        /// so calls made before the grid has data are ignored.
        /// </summary>
        public void BeginDataUpdate()
        {
            if (_hasGridBeenLoaded)
            {
                MainGridView.BeginDataUpdate();
            }
        }

        public void EndDataUpdate()
        {
            if (_hasGridBeenLoaded)
            {
                MainGridView.EndDataUpdate();
            }
        }

        private void OnGridViewCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Replaces the displayed text of object-valued cells: lookup items show their Label,
            // clients their ClientId and users their FullName. Any other value keeps the default
            // text.
            if (e.Value is HomeBase.DataModel.Xpo.LookupListItem)
            {
                e.DisplayText = ((HomeBase.DataModel.Xpo.LookupListItem)e.Value).Label;
            }
            else if (e.Value is Client)
            {
                e.DisplayText = ((Client)e.Value).ClientId;
            }
            else if (e.Value is User)
            {
                e.DisplayText = ((User) e.Value).FullName;
            }
        }

        protected virtual void OnGridDoubleClick(object sender, EventArgs e)
        {
            // Control.MousePosition is in screen coordinates, so it is converted to the grid's
            // client coordinates before hit testing. Only double clicks on a row or a row cell
            // open the editor; headers, panels and empty space are ignored.
            GridHitInfo hitInfo = gridView1.CalcHitInfo(gridControl1.PointToClient(Control.MousePosition));
            if( hitInfo.HitTest == GridHitTest.Row ||
                hitInfo.HitTest == GridHitTest.RowCell )
            {
                CmdForwardEditItem();
            }
        }

        private void OnGridInitNewRow(object sender, InitNewRowEventArgs e)
        {
        }

        protected virtual void OnShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Row menus are rebuilt on every opening, in this order: Add, Edit, the optional
            // special editor, Delete, the helper's extra items, then Quick Export in its own
            // group.
            if( e.MenuType == GridMenuType.Row )
            {
                //get the name of the special multi edit dialog.
                string specialMultiEditDialogName = _currentGridHelper.GetSpecialMultiEditorName();

                DXMenuItem menuItem = new DXMenuItem(ResourceFiles.UserInterface.ResultsGrid_Add);
                menuItem.Click += addMenu_Click;
                e.Menu.Items.Add(menuItem);

                // With one or no row selected, or with a helper that cannot multi-edit, a plain
                // Edit item is shown, enabled only for exactly one row; for example, three rows on
                // a helper without multi-edit give a disabled Edit. Otherwise the item text
                // carries the row count through ResultsGrid_EditItems.
                if( ( gridView1.SelectedRowsCount <= 1) ||  !_currentGridHelper.CanMultiEdit()  )
                {
                    //either only one row is selected or the item doesn't do multi edit, then enable or disable the edit menu.
                    DXMenuItem editMenuItem = new DXMenuItem (ResourceFiles.UserInterface.ResultsGrid_Edit);
                    editMenuItem.Enabled = (gridView1.SelectedRowsCount == 1);
                    editMenuItem.Click += editMenu_Click;
                    e.Menu.Items.Add (editMenuItem);
                } else
                {
                    DXMenuItem editMenuItem = new DXMenuItem (string.Format (ResourceFiles.UserInterface.ResultsGrid_EditItems, gridView1.SelectedRowsCount));
                    editMenuItem.Enabled = (gridView1.SelectedRowsCount >= 0);
                    editMenuItem.Click += editMenu_Click;
                    e.Menu.Items.Add (editMenuItem);
                }

                string deleteText = ResourceFiles.UserInterface.ResultsGrid_Delete;
                // Selecting more than one row switches to the counted delete text.
                if (gridView1.SelectedRowsCount > 1)
                {
                    deleteText = string.Format(ResourceFiles.UserInterface.ResultsGrid_DeleteItems,  gridView1.SelectedRowsCount);
                }
                DXMenuItem deleteMenuItem = new DXMenuItem(deleteText);
                deleteMenuItem.Enabled = (gridView1.SelectedRowsCount >= 0);
                deleteMenuItem.Click += deleteMenu_Click;

                DXMenuItem specialMenuItem = null;
                // Offered only when the helper names a special editor. The format gets the name as
                // argument 0 and the row count as argument 1, and the item is enabled only when
                // more than one row is selected.
                if( specialMultiEditDialogName != null )
                {
                    string messageFormat = ResourceFiles.UserInterface.ResultsGrid_EditVia;
                    if (gridView1.SelectedRowsCount > 1)
                    {
                        messageFormat = ResourceFiles.UserInterface.ResultsGrid_EditItemsVia;
                    }
                    specialMenuItem = new DXMenuItem(string.Format(messageFormat,  specialMultiEditDialogName, gridView1.SelectedRowsCount)); 
                    specialMenuItem.Click += specialMenu_Click;
                    specialMenuItem.Enabled = (gridView1.SelectedRowsCount > 1);
                }

                if( specialMenuItem != null )
                {
                    e.Menu.Items.Add(specialMenuItem);
                }

                e.Menu.Items.Add(deleteMenuItem);
                // The helper may append its own items after Delete and before the export group.
                _currentGridHelper.AddExtraMenus(e.Menu);


                DXMenuItem exportMenuItem = new DXMenuItem(ResourceFiles.DisplayMessages.ItemGrid_Menu_QuickExport);
                exportMenuItem.BeginGroup = true;
                e.Menu.Items.Add(exportMenuItem);
                exportMenuItem.Click += exportMenu_Click;

                // Export is disabled when the view shows no rows.
                exportMenuItem.Enabled = (MainGridView.RowCount > 0);

                e.Allow = true;
            }
            else if( e.MenuType == GridMenuType.Column )
            {
                // Column menus hide the unwanted captions and gain Restore Default Layout. Every
                // other menu type is allowed unchanged.
                RemoveUnwantedColumnMenus(e.Menu);
                DXMenuItem restoreDefaultLayoutMenuItem = new DXMenuItem(ResourceFiles.UserInterface.ItemGrid_Menu_RestoreDefaultLayout);
                restoreDefaultLayoutMenuItem.BeginGroup = true;
                e.Menu.Items.Add(restoreDefaultLayoutMenuItem);
                restoreDefaultLayoutMenuItem.Click += OnRestoreDefaultLayoutClick;
                e.Allow = true;
            }
            else
            {
                e.Allow = true;
            }
            
        }

        private void OnRestoreDefaultLayoutClick(object sender, EventArgs e)
        {
            RestoreDefaultGridLayout();
        }

        public void RestoreDefaultGridLayout()
        {
            // Clearing the user setting first means later loads find no user layout. The default
            // saved by RestoreUserState is then applied right away.
            HomeBaseApp.Model.Settings.SetClobSetting(GetUserLayoutSettingName(), null); //will delete it.
            RestoreDefaultState();
        }

        private void specialMenu_Click(object sender, EventArgs e)
        {
            // Same call as CmdForwardSpecialEditItem but without the empty-source guard. The menu
            // item is enabled only when more than one row is selected.
            _currentGridHelper.LaunchSpecialMultiEditor(GetSelectedItems());
        }

        private void exportMenu_Click(object sender, EventArgs e)
        {
            // The last folder and filter index are kept in settings. With no stored type, index 2,
            // the Tab filter, is preselected.
            string lastGoodPath = HomeBaseApp.Model.Settings.GetStringSetting(QUICKEXPORT_LASTPATH_SETTING);
            if( lastGoodPath == null )
            {
                lastGoodPath = string.Empty;
            }

            int fileType = HomeBaseApp.Model.Settings.GetIntSetting(QUICKEXPORT_FILETYPE_SETTING) ?? 2;

            // Any exception from applying these values is ignored, and the dialog opens with
            // whatever values it already had.
            try
            {
                exportSaveDialog.Filter = ResourceFiles.UserInterface.ResultsGrid_QuickExportFilter;
                exportSaveDialog.InitialDirectory = lastGoodPath;
                exportSaveDialog.FilterIndex = fileType;
            }
            catch
            {
                //ignorable error
            }
            exportSaveDialog.DefaultExt = string.Empty;
            exportSaveDialog.AddExtension = true;
            // Clearing the name keeps the designer's quickexport name out of the dialog.
            exportSaveDialog.FileName = string.Empty;

            if (exportSaveDialog.ShowDialog() == DialogResult.OK)
            {
                string exportFileName = exportSaveDialog.FileName;
                // A GLOBAL Start progress event goes out before the export. The matching End is
                // sent in finally, so listeners receive it even if the export throws.
                EventBus.FireEvent(new ProgressEvent(this,
                                                     "GLOBAL",
                                                     ResourceFiles.UserInterface.ResultsGrid_QuickExport,
                                                     ResourceFiles.UserInterface.ResultsGrid_ExportingCurrentGridView,
                                                     ProgressEvent.ProgressStates.Start,
                                                     0, 0, true));

                try
                {
                    // The folder and the chosen filter index are stored before exporting, so they
                    // are remembered even if the export fails.
                    FileInfo fileInfo = new FileInfo(exportFileName);
                    lastGoodPath = fileInfo.DirectoryName;
                    HomeBaseApp.Model.Settings.SetStringSetting(QUICKEXPORT_LASTPATH_SETTING, lastGoodPath);
                    HomeBaseApp.Model.Settings.SetIntSetting(QUICKEXPORT_FILETYPE_SETTING, exportSaveDialog.FilterIndex);

                    IExportProvider provider = null;
                    // FilterIndex is 1-based, and these constants follow the designer filter
                    // order: HTML, Tab, Pipe, Comma, Excel. The three text formats differ only in
                    // separator and write unquoted, unaligned values. An index outside 1 to 5
                    // leaves provider null and nothing is written, though Start and End still
                    // fire.
                    switch (exportSaveDialog.FilterIndex)
                    {
                        case FILTER_INDEX_HTML:
                            provider = new ExportHtmlProvider(exportFileName);
                            break;
                        case FILTER_INDEX_TAB: //text with Tab as the seperator
                            provider = new ExportTxtProvider(exportFileName)
                                           {
                                               Separator = "\t",
                                               QuoteData =  false,
                                               AlignColumnWidth = false,
                                           };
                            break;
                        case FILTER_INDEX_PIPE: //text with pipe as the seperator
                            provider = new ExportTxtProvider(exportFileName) { Separator = "|",
                                               QuoteData = false,
                                               AlignColumnWidth = false,
                                           };

                            break;
                        case FILTER_INDEX_COMMA: //text with comma as the seperator
                            provider = new ExportTxtProvider(exportFileName)
                                           {
                                               Separator = ",",
                                               QuoteData = false,
                                               AlignColumnWidth = false,
                                           };
                            break;
                        case FILTER_INDEX_XLS: //excel
                            provider = new ExportXlsProvider(exportFileName);
                            break;
                        default:
                            break;
                    }
                    if (provider != null)
                    {
                        // Provider progress is relayed to listeners as Continue progress events.
                        provider.ProviderProgress += export_provider_ProviderProgress;

                        GridViewExportLink link = MainGridView.CreateExportLink(provider) as GridViewExportLink;
                        if (link != null)
                        {
                            link.Progress += exportLink_Progress;

                            //make sure no cell, my display HTML.  this can choke excel.  i was getting problems when people downloaded.
                            link.ExportCellsAsDisplayText = false;
                            link.ExportAll = true;
                            link.ExportTo(true);
                        }

                    }
                }
                finally
                {
                    EventBus.FireEvent(new ProgressEvent(this,
                                                         "GLOBAL",
                                                         ResourceFiles.UserInterface.ResultsGrid_QuickExport,
                                                         string.Empty,
                                                         ProgressEvent.ProgressStates.End,
                                                         0, 0, true));
                }
            }
        }

        private void exportLink_Progress(object sender, ProgressEventArgs e)
        {
        }

        /// <summary>
        /// Called by quick export to show its progress.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void export_provider_ProviderProgress(object sender, ProviderProgressEventArgs e)
        {
            // Reports the provider's position against the view's row count as the total, for
            // example position 50 of 200 rows.
            EventBus.FireEvent(new ProgressEvent(this,
                                                
                                                 "GLOBAL",
                                                 ResourceFiles.UserInterface.ResultsGrid_QuickExport,
                                                 ResourceFiles.UserInterface.ResultsGrid_ExportingCurrentGridView,
                                                 ProgressEvent.ProgressStates.Continue,
                                                 e.Position, gridView1.RowCount, true));
        }

        /// <summary>
        /// File type for HTML quick export.
        /// </summary>
        const int FILTER_INDEX_HTML = 1;

        /// <summary>
        /// FIle type for Comma seperated quick export
        /// </summary>
        const int FILTER_INDEX_COMMA = 4;

        /// <summary>
        /// FIle type for Pipe (|) seperated quick export
        /// </summary>
        const int FILTER_INDEX_PIPE = 3;

        /// <summary>
        /// FIle type for Tab seperated quick export
        /// </summary>
        const int FILTER_INDEX_TAB = 2;

        /// <summary>
        /// Excel, the fifth entry in the dialog filter.
        /// </summary>
        const int FILTER_INDEX_XLS = 5;

        /// <summary>
        /// These setting keys do not include the record class, so the last export folder and type
        /// carry over between grids of different record classes.
        /// </summary>
        private const string QUICKEXPORT_LASTPATH_SETTING = "quickexport.lastpath";
        private const string QUICKEXPORT_FILETYPE_SETTING = "quickexport.filetype";
        
        private void deleteMenu_Click(object sender, EventArgs e)
        {
            CmdForwardDeleteItem();
        }

        /// <summary>
        /// Delete all the items that are currently checked in the grid
        /// </summary>
        public void CmdForwardDeleteItem()
        {
            // Unlike DeleteOnAbort, this asks for confirmation and shows the number of selected
            // rows. Only OK deletes.
            List<XPObject> objectsToDelete = GetSelectedItems();

            if( DevExpress.XtraEditors.XtraMessageBox.Show(string.Format (ResourceFiles.UserInterface.ResultsGrid_DeleteItems_Message, objectsToDelete.Count),
                            ResourceFiles.UserInterface.ResultsGrid_Delete_Title,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                _currentGridHelper.DeleteItems(objectsToDelete);
            }
        }

        /// <summary>
        /// Same lookup as GetCurrentlySelectedItems: one entry per selected row, with null where
        /// the This cell is not an XPObject.
        /// </summary>
        private List<XPObject> GetSelectedItems()
        {
            List<XPObject> objects = new List<XPObject>();
            GridColumn itemColumn = gridView1.Columns["This"];
            int[] rows = gridView1.GetSelectedRows();
            foreach (int row in rows)
            {
                object o = gridView1.GetRowCellValue(row, itemColumn);
                XPObject xpObject = o as XPObject;
                objects.Add(xpObject);
            }
            return objects;
        }

        private void editMenu_Click(object sender, EventArgs e)
        {
            // Rechecks the menu's rule: exactly one row, or several when the helper supports
            // multi-edit.
            if( (gridView1.SelectedRowsCount == 1) ||
                (gridView1.SelectedRowsCount > 1 && _currentGridHelper.CanMultiEdit()) )
            {
                CmdForwardEditItem();
            }
        }

        private void addMenu_Click(object sender, EventArgs e)
        {
            CmdForwardNewItem();
        }


        private void OnGridViewShowCustomizationForm(object sender, EventArgs e)
        {
            gridView1.CustomizationForm.Text = ResourceFiles.UserInterface.ItremGrid_ColumnCustomizationForm_Title;
        }

        /// <summary>
        /// Every layout change is written to the user setting at once, so the user layout never
        /// waits for an explicit save.
        /// </summary>
        private void OnGridLayoutChanged(object sender, EventArgs e)
        {
            SaveUserState();
        }


        private void OnGridViewSelectionChangedEvent(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Subscribers receive only the selected row count, not the rows themselves. With no
            // subscribers, nothing is raised.
            if (_gridSelectionChangedEvent != null)
            {
                GridSelectionChangedEventArgs args = new GridSelectionChangedEventArgs();
                args.SelectedRowCount = gridView1.SelectedRowsCount;
                _gridSelectionChangedEvent(this, args);
            }
        }
        #endregion

        /// <summary>
        /// used to return the current filter string... just used in the results grid
        /// </summary>
        /// <returns></returns>
        internal CriteriaOperator GetFilterCriteria()
        {
            // The helper rebinds its items to bindingSource1 before the view's active filter is
            // read and returned.
            _currentGridHelper.BindDataSourceToItems(bindingSource1);
            return gridView1.ActiveFilterCriteria;
        }

        #region Dispose / DesignerInit

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the designer container releases the components created in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource1 = new HomeBase.Utilities.ThreadSafeBindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.exportSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(624, 27);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // exportSaveDialog
            // 
            this.exportSaveDialog.DefaultExt = "tab";
            this.exportSaveDialog.FileName = "quickexport";
            this.exportSaveDialog.Filter = "HTML|*.html|Tab Delimited|*.tab|Pipe Delimited|*.pipe|Comma Delimited|*.csv|Ex" +
                "cel |*.xls";
            this.exportSaveDialog.FilterIndex = 5;
            this.exportSaveDialog.Title = "Quick Export";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bindingSource1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(0);
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(721, 577);
            this.gridControl1.TabIndex = 7;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.Load += new System.EventHandler(this.OnGridLoadEvent);
            this.gridControl1.DoubleClick += new System.EventHandler(this.OnGridDoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.BestFitMaxRowCount = 200;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Oid", null, "Count: {0}")});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsDetail.EnableMasterViewMode = false;
            this.gridView1.OptionsDetail.ShowDetailTabs = false;
            this.gridView1.OptionsDetail.SmartDetailExpand = false;
            this.gridView1.OptionsFilter.ColumnFilterPopupMaxRecordsCount = 0;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsNavigation.UseTabKey = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.ViewCaption = "Listings";
            this.gridView1.ShowCustomizationForm += new System.EventHandler(this.OnGridViewShowCustomizationForm);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnGridViewSelectionChangedEvent);
            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.OnGridInitNewRow);
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnGridViewCustomColumnDisplayText);
            this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.OnShowGridMenu);
            // 
            // ResultsGrid
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ResultsGrid";
            this.Size = new System.Drawing.Size(721, 577);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The grid's DataSource. The helper fills it on load and reload, and its Current is the
        /// record that single edits act on.
        /// </summary>
        private ThreadSafeBindingSource bindingSource1;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Its designer defaults are replaced by exportMenu_Click on every export.
        /// </summary>
        private SaveFileDialog exportSaveDialog;
        private GridControl gridControl1;
        /// <summary>
        /// Multi-select is turned on for this view, which is what makes multi-edit and multi-delete
        /// possible.
        /// </summary>
        private GridView gridView1;
        #endregion

       

    }
}
