/*
 * Edits records shown in a grid, either one at a time, as a new record, or as a batch of selected
 * rows, with each editable field wrapped in a FieldEditorAdapter that moves values between a
 * control, a bound XPObject and a per-field "sticky" slot. InitEditForm stores the binding source
 * and grid, resolves the edit mode from the grid selection and hooks the form events; the Load
 * handler then builds the adapters through virtual hooks, attaches them to the record chosen for
 * the mode and fills the controls. Changes flow back through adapter events to the
 * DetailEditHelper and to FixupButtonStates, while a counter suppresses those events during
 * programmatic filling. Saving goes through a retried transaction for a single record or a
 * background worker for multi-edit, and sticky flags persist in application settings so Save & New
 * and Clone can carry values into the next record. InitEditForm or InitNewEditFormFromCopy has to
 * run before the form is shown, because the Load handler is subscribed there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSpellChecker;
using DialogResult=System.Windows.Forms.DialogResult;

using HomeBase.DataModel;
using HomeBase.DataModel.MetaData;
using HomeBase.Events;
using HomeBase.ResourceFiles;
using HomeBase.UI.BackgroundWorkers;
using HomeBase.UI.EditControls;
using HomeBase.Utilities;

namespace HomeBase.UI.MetaModel
{
    /// <summary>
    /// Subclasses provide the metadata table, the edit controls, the helper, the title and the
    /// object type name by overriding the virtual hooks below. The base GetCurrentEditHelper and
    /// GetMetaTable return null, and nearly every path here dereferences the helper, so a subclass
    /// has to override both for the form to work.
    /// </summary>
    public class BaseEditForm : XtraForm
    {
        /// <summary>
        /// Shared by the timing scopes and by the error reports written on failed loads and saves.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof (BaseEditForm));
        /// <summary>
        /// One StickyTrack per field name. It is created the first time a field's adapter is
        /// prepared and is not removed here, so a field's sticky flag stays in memory across record
        /// changes and is read back by PrepareSticky, SaveAndNew and the sticky-all menu commands.
        /// </summary>
        private readonly Dictionary<string, StickyTrack> _stickyTracker = new Dictionary<string, StickyTrack>();

        ///<summary>
        ///  Editor Dictionary. This is used so that when the selected object is changed on 
        ///  the owning grid, then the editor controls can update themselves because they always know
        ///  what current object they are bound to.
        ///</summary>
        private readonly Dictionary<string, FieldEditorAdapter> _editorsByFieldName =
            new Dictionary<string, FieldEditorAdapter>();
        /// <summary>
        /// Binding source shared with the calling grid. Its Current item is the record loaded in
        /// single-edit mode, and the form follows its CurrentItemChanged event from load until the
        /// form has closed.
        /// </summary>
        private ThreadSafeBindingSource _bindSrc;
        /// <summary>
        /// Object all adapters are attached to. In multi-edit mode this is a scratch object from
        /// CreateNew that holds the values the selected rows agree on, not one of the selected
        /// rows.
        /// </summary>
        private XPObject _currentObject;
        /// <summary>
        /// Set only by InitNewEditFormFromCopy; while it is non-null, GotoNewItem seeds the new
        /// record from this object instead of starting blank.
        /// </summary>
        private XPObject _copyFromObject;
        /// <summary>
        /// Stays null until DetermineSelectedObjects runs for a multi-edit load, so
        /// GetNumberOfObjects returns 0 and the delete prompt uses the single-record text in the
        /// other modes.
        /// </summary>
        private List<XPObject> _selectedObjects;

        private SimpleButton btnSave;
        private SimpleButton btnCancel;
        /// <summary>
        /// Navigates the calling grid; its clicks pass through controlNavigator1_ButtonClick, so a
        /// move can be stopped by the save prompt.
        /// </summary>
        private ControlNavigator controlNavigator1;

        /// <summary>
        /// Changes as the form runs: InitEditForm resolves DetectEdit, MakeNewItem sets New, and
        /// the first successful save of a new record switches it to SingleEdit.
        /// </summary>
        private EditMode _currentMode;
        private GridView _callingGridView;
        /// <summary>
        /// Navigator text format captured at init, so FixupButtonStates can put it back once the
        /// form leaves the New or multi-edit display.
        /// </summary>
        private string _originalNavFormatString;
        /// <summary>
        /// A counter rather than a flag, so nested blocking works: SaveAndNew raises it to 1, the
        /// PopulateFields inside takes it to 2 and back to 1, and the edit events only resume when
        /// SaveAndNew's own finally brings it to 0.
        /// </summary>
        private int _blockEditValueEvents;
        /// <summary>
        /// Set after a new record is committed, so the closing handler can report OK to the opener.
        /// </summary>
        private bool _newItemSaved;
        private DetailEditHelper _currentEditHelper;
        private BarManager barManager1;
        private Bar mainMenuBar;
        private BarLargeButtonItem allStickyBtn;
        private BarLargeButtonItem allUnstickyBtn;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// Protected so subclasses can attach tooltips to their own controls.
        /// </summary>
        protected ToolTipController toolTipController;
        private BarSubItem fileMenu;
        private BarSubItem editMenu;
        private BarSubItem toolsMenu;
        private BarSubItem helpMenu;
        private Bar toolbarMenu;
        private BarLargeButtonItem menuSaveBtn;
        private BarLargeButtonItem menuSaveAndNewBtn;
        private BarLargeButtonItem menuSaveAndCloneBtn;
        private BarLargeButtonItem menuIsbnLookupBtn;
        private BarLargeButtonItem menuPrintBtn;
        private BarLargeButtonItem menuAboutHomebase;
        private BarLargeButtonItem menuCloseBtn;
        private ImageList imageList1;
        private BarLargeButtonItem menuDeleteBtn;
        /// <summary>
        /// Check box in the bottom panel; OnEditFormLoading shows it only when the helper reports
        /// the record type as uploadable.
        /// </summary>
        private HBCheckEditControl sendToSolteBexCheckEdit;
        private PanelControl panelControl1;
        private BarLargeButtonItem menuRevertChangesBtn;
        private BarLargeButtonItem cmdHomeBaseHelpBtn;
        private BarLargeButtonItem priceCompareBtn;
        /// <summary>
        /// Spell checker that the designer sets to check as you type; it is attached to the form's
        /// controls only when the model enables spell checking.
        /// </summary>
        private SpellChecker spellChecker1;
        /// <summary>
        /// Owns the bar manager, image list and tooltip controller, which Dispose releases
        /// together.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Result of the pre-save check, taken from the highest adapter error level: Stop gives
        /// NoSave, Error gives NoUpload, anything lower gives Valid.
        /// </summary>
        private enum ValidationForSave { NoSave, NoUpload, Valid }

        /// <summary>
        /// InitializeComponent has to come first, because the localization and spell-checker steps
        /// write to controls it creates.
        /// </summary>
        public BaseEditForm()
        {
            InitializeComponent();
            InitializeLocalizedText();
            InitializeSpellCheckerDictionaries();
            // The About menu item has no click handler in this form, so it is kept disabled.
            menuAboutHomebase.Enabled = false;
        }

        /// <summary>
        /// Replaces the designer's literal captions, such as "Close", "Save" and the
        /// price-comparison texts, with resource strings for the current UI culture.
        /// </summary>
        private void InitializeLocalizedText()
        {
            btnCancel.Text = UserInterface.General_CloseButton;
            btnSave.Text = UserInterface.General_SaveButton;
            mainMenuBar.Text = UserInterface.EditForm_Menu_MainMenu;
            fileMenu.Caption = UserInterface.EditForm_Menu_File;
            menuSaveBtn.Caption = UserInterface.EditForm_Menu_Save;
            menuSaveAndNewBtn.Caption = UserInterface.EditForm_Menu_New;
            menuSaveAndCloneBtn.Caption = UserInterface.EditForm_Menu_Clone;
            menuRevertChangesBtn.Caption = UserInterface.EditForm_Menu_RevertChanges;
            menuDeleteBtn.Caption = UserInterface.EditForm_Menu_Delete;
            menuPrintBtn.Caption = UserInterface.EditForm_Menu_Print;
            menuPrintBtn.Description = UserInterface.EditForm_Menu_PrintRecord;
            menuPrintBtn.Hint = UserInterface.EditForm_Menu_PrintRecord;
            menuCloseBtn.Caption = UserInterface.EditForm_Menu_Close;
            editMenu.Caption = UserInterface.EditForm_Menu_Edit;
            allStickyBtn.Caption = UserInterface.EditForm_Menu_AllSticky;
            allStickyBtn.Description = UserInterface.EditForm_Menu_AllSticky_Description;
            allStickyBtn.Hint = UserInterface.EditForm_Menu_AllSticky_Hint;
            allUnstickyBtn.Caption = UserInterface.EditForm_Menu_AllUnSticky;
            allUnstickyBtn.Description = UserInterface.EditForm_Menu_AllUnSticky_Description;
            allUnstickyBtn.Hint = UserInterface.EditForm_Menu_AllUnSticky_Hint;
            toolsMenu.Caption = UserInterface.EditForm_Menu_Tools;
            menuIsbnLookupBtn.Caption = UserInterface.EditForm_Menu_ISBNLookup;
            menuIsbnLookupBtn.Description = UserInterface.EditForm_Menu_ISBNLookup_Description;
            menuIsbnLookupBtn.Hint = UserInterface.EditForm_Menu_ISBNLookup_Description;
            helpMenu.Caption = UserInterface.EditForm_Menu_Help;
            menuAboutHomebase.Caption = UserInterface.EditForm_Menu_AboutHomeBase;
            cmdHomeBaseHelpBtn.Caption = UserInterface.Menu_HomeBase3Help;
            priceCompareBtn.Caption = UserInterface.PriceComparison_MenuText;
            priceCompareBtn.Description = UserInterface.PriceComparison_Description;
            priceCompareBtn.Hint = UserInterface.PriceComparison_Description;
        }

        /// <summary>
        /// The designer fixes the culture at en-US; this switches it to the UI culture of the
        /// thread building the form, and lets instances share their dictionaries.
        /// </summary>
        private void InitializeSpellCheckerDictionaries()
        {
            spellChecker1.UseSharedDictionaries = true;
            spellChecker1.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Opens a New-mode form that GotoNewItem will seed from copyFromObject when the form
        /// loads.
        /// </summary>
        public void InitNewEditFormFromCopy(ThreadSafeBindingSource bindingSrc, BaseView callingGridView, XPObject copyFromObject)
        {
            CopyFromObject = copyFromObject;
            InitEditForm(bindingSrc, callingGridView, EditMode.New);
            // Set after InitEditForm, because InitEditForm replaces CurrentEditHelper with a fresh
            // GetCurrentEditHelper result; setting the flag earlier would put it on a helper the
            // form no longer uses.
            CurrentEditHelper.IsCreatingFromCopy = true;
        }

        /// <summary>
        /// Stores state only: the adapters and controls are built later, in the Load handler. The
        /// caller has to pass a GridView, because the cast gives null for other views and the grid
        /// is dereferenced when the mode is resolved and later when the form loads.
        /// </summary>
        public void InitEditForm(ThreadSafeBindingSource bindingSrc, BaseView callingGridView, EditMode whatMode)
        {
            CurrentEditHelper = GetCurrentEditHelper();

            // Cleared here; the real title comes from GetFormTitleText once PrepareAdaptersForMode
            // runs after a record has loaded.
            Text = "";

            _bindSrc = bindingSrc;
            CallingGridView = callingGridView as GridView;

            // The grid's selection decides the mode whenever detection or multi-edit is requested.
            // For example, 3 selected rows give MultiEdit, while a MultiEdit request with 1
            // selected row falls back to SingleEdit.
            if (whatMode == EditMode.DetectEdit || whatMode == EditMode.MultiEdit)
            {
                if (CallingGridView.SelectedRowsCount > 1)
                {
                    whatMode = EditMode.MultiEdit;
                }
                else
                {
                    whatMode = EditMode.SingleEdit;
                }
            }

            CurrentMode = whatMode;

            _originalNavFormatString = controlNavigator1.TextStringFormat;
            // These handlers are added on each call, so the form is meant to be initialised once
            // before it is shown.
            FormClosed += OnEditFormClosed;
            FormClosing += OnEditFormClosing;
            Load += OnEditFormLoading;
        }

        /// <summary>
        /// Builds one adapter per detail-allowed field in two passes. The second pass gives the
        /// calculated and one-of-required adapters the complete dictionary, because they refer to
        /// other fields' adapters that may come later in field order. Any exception is reported and
        /// logged, and the form carries on with whichever adapters were created before it.
        /// </summary>
        private void InitializeAllEditControls()
        {
            using(NamedSelfStopingTimer timer = new NamedSelfStopingTimer(Log, "Detail Edit Layout Generation"))
            {
                try
                {
                    MetaTable metaTable = GetMetaTable();

                    foreach (MetaField field in metaTable.Fields)
                    {
                        if (field.AllowInDetail)
                        {
                            InitializeEditControlForField(metaTable, field);
                        }
                    }

                    foreach (FieldEditorAdapter editorAdapter in _editorsByFieldName.Values)
                    {
                        if (editorAdapter is CalculatedFieldEditorAdapter)
                        {
                            CalculatedFieldEditorAdapter fea = (CalculatedFieldEditorAdapter)editorAdapter;
                            fea.InitializeAdapter(_editorsByFieldName);
                        }
                        else if (editorAdapter is OneOfRequiredFieldEditorAdapter)
                        {
                            OneOfRequiredFieldEditorAdapter fea = (OneOfRequiredFieldEditorAdapter)editorAdapter;
                            fea.InitializeAdapter(_editorsByFieldName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    HomeBaseApp.ReportErrorToUser(ex);
                    Log.Error(ex.Message, ex);    
                }
                
            }
        }

        /// <summary>
        /// Chooses the adapter type by precedence: a unique rule beats membership in the required
        /// list, which beats a calculated field; anything else gets a plain FieldEditorAdapter.
        /// Every type is told whether the form is in multi-edit mode, so CurrentMode has to be
        /// settled before this runs.
        /// </summary>
        private void InitializeEditControlForField(MetaTable metaTable, MetaField field)
        {
            HBEditControl editControl = GetEditControlForField(field.FieldName);

            // If the edit control is not available, like on Alternate Views
            if (editControl == null)
            {
                return;
            }

            FieldEditorAdapter adapter;

            if (metaTable.TableSettings.HasFieldUniqueRule(field.FieldName))
            {
                adapter = new UniqueFieldEditorAdapter(metaTable.TableSettings, field, editControl, CurrentMode == EditMode.MultiEdit);
            }
            else if (metaTable.TableSettings.IsFieldInRequiredList(field.FieldName))
            {
                adapter = new OneOfRequiredFieldEditorAdapter(metaTable.TableSettings, field, editControl, CurrentMode == EditMode.MultiEdit);
            }                
            else if (field.IsCalculatedField)
            {
                adapter = new CalculatedFieldEditorAdapter(field, editControl, CurrentMode == EditMode.MultiEdit);
            }
            else
            {
                adapter = new FieldEditorAdapter(field, editControl, CurrentMode == EditMode.MultiEdit);
            }

            // Auto-complete history is loaded from the helper per field name, and
            // SaveMRUEditHistories writes it back when the form closes.
            if (adapter.IsAutoCompleteEnabled())
            {
                IList mrus = CurrentEditHelper.GetAutoCompleteHistoryForField(adapter.Field.FieldName);
                adapter.SetAutoCompleteHistory(mrus);
            }

            // Both events are ignored while blocking is active, so only user edits reach the
            // helper.
            adapter.EditValueChanged += allControls_EditValueChanged;
            adapter.EditValueValidatedAndLossFocus += allControls_ValidatedLossFocus;
            // Dictionary.Add throws on a repeated field name; the catch in
            // InitializeAllEditControls then stops adapter creation for the remaining fields.
            _editorsByFieldName.Add(field.FieldName, adapter);
            PrepareSticky(adapter, editControl);
        }

        /// <summary>
        /// Decides a field's initial sticky state: the first time a field name is seen on this
        /// form, the stored setting is read; after that, the in-memory tracker's value is reused.
        /// The control's label is then forced to match.
        /// </summary>
        private void PrepareSticky(FieldEditorAdapter adapter, HBEditControl editControl)
        {
            StickyTrack stickyTracker;
            bool isSticky;

            // If we already have a track record, then we are navigating. 
            // Otherwise, we should load the sticky record from the settings
            if (!_stickyTracker.TryGetValue(adapter.Field.FieldName, out stickyTracker))
            {
                isSticky = InitializeNewStickyTrack(adapter, editControl);
            }
            else
            {
                isSticky = InitializeExistingStickyTrack(adapter, editControl, stickyTracker);
            }

            editControl.ForceLabelSticky(isSticky);
        }

        /// <summary>
        /// A field with DisableSticky reports false whatever the tracker holds and gets no click
        /// handler, so its label cannot be toggled.
        /// </summary>
        private bool InitializeExistingStickyTrack(HomeBase.DataModel.MetaData.FieldAdapter adapter, HomeBase.UI.EditControls.HBEditControl editControl, StickyTrack tracker)
        {
            bool isSticky = !adapter.Field.DisableSticky && tracker.IsSticky;
            if (!adapter.Field.DisableSticky)
            {
                editControl.StickyLabelClicked += OnStickyClicked;
            }
            return isSticky;
        }

        /// <summary>
        /// Reads the persisted flag under the helper-generated setting name, where a missing
        /// setting counts as false. A tracker is added even for DisableSticky fields, so the
        /// sticky-all menu commands also reach them and write false.
        /// </summary>
        private bool InitializeNewStickyTrack(FieldEditorAdapter adapter, HBEditControl editControl)
        {
            string settingName = CurrentEditHelper.GenerateStickySettingForField(adapter);

            // DisableSticky short-circuits the settings lookup, so such a field is not sticky
            // whatever was stored.
            bool isSticky = !adapter.Field.DisableSticky ? (HomeBaseApp.Model.Settings.GetBoolSetting(settingName) ?? false) : false;

            _stickyTracker.Add(adapter.Field.FieldName, new StickyTrack(adapter, editControl, isSticky));

            if (!adapter.Field.DisableSticky)
            {
                editControl.StickyLabelClicked += OnStickyClicked;
            }
            return isSticky;
        }

        protected EditMode CurrentMode
        {
            get { return _currentMode; }
            set { _currentMode = value; }
        }

        private XPObject CurrentObject
        {
            get  { return _currentObject; }
            set  { _currentObject = value; }
        }

        private XPObject CopyFromObject
        {
            get  { return _copyFromObject; }
            set  { _copyFromObject = value; }
        }

        private GridView CallingGridView
        {
            get { return _callingGridView;} 
            set { _callingGridView = value; }
        }

        /// <summary>
        /// Assigned in InitEditForm from GetCurrentEditHelper, and read by almost every load, save
        /// and state-refresh path.
        /// </summary>
        protected DetailEditHelper CurrentEditHelper
        {
            get 
            { 
                return _currentEditHelper;
            }
            set 
            {
                _currentEditHelper = value;
            }
        }

        /// <summary>
        /// Exposes the object the editors are attached to; in multi-edit mode this is the scratch
        /// object, not a selected row.
        /// </summary>
        protected XPObject GetCurrentObject()
        {
            return CurrentObject;
        }

        protected Dictionary<string, FieldEditorAdapter> GetAllFieldEditors()
        {
            return _editorsByFieldName;
        }

        /// <summary>
        /// Returns null for fields that have no adapter, meaning they are not allowed in the detail
        /// view or have no control on this layout.
        /// </summary>
        protected FieldEditorAdapter GetEditorAdapterForField(string fieldName)
        {
            if (!_editorsByFieldName.ContainsKey(fieldName))
            {
                return null;
            }
            return _editorsByFieldName[fieldName];
        }

        /// <summary>
        /// Size of the multi-edit selection; outside multi-edit the list is never built, so the
        /// result is 0.
        /// </summary>
        protected int GetNumberOfObjects()
        {

            if (_selectedObjects != null)
            {
                return _selectedObjects.Count;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Subscribed to the price-comparison button in OnEditFormLoading; the base version does
        /// nothing.
        /// </summary>
        protected virtual void OnPriceComparisonClicked(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// Starts a new client with the name typed into a client lookup and opens the client dialog. The
        /// lookup is told a client was added only when the dialog returns OK.
        /// </summary>
        protected void OnAddNewClientClickedEvent(object sender, AddNewClientClickedEventArgs args)
        {
            HomeBase.DataModel.Xpo.Client newClient = HomeBaseApp.Model.Clients.CreateNew();
            newClient.ClientName = args.InitialClientName;
            DialogResult result = HomeBaseApp.MainApplicationWindow.NewClientFromCopy(newClient);
            args.NewClientAdded = result == DialogResult.OK;
        }

        /// <summary>
        /// Called by InitEditForm and again in OnEditFormLoading for the menu visibility flags.
        /// </summary>
        protected virtual DetailEditHelper GetCurrentEditHelper()
        {
            return null;
        }

        /// <summary>
        /// Object type name used in prompts, titles and log text; the base gives an empty string.
        /// </summary>
        protected virtual string GetEditObjectType()
        {
            return string.Empty;
        }

        protected virtual string GetFormTitleText()
        {
            return string.Empty;
        }

        /// <summary>
        /// The base returns null, which makes InitializeAllEditControls throw; the exception is
        /// caught, reported and logged, and the form is left with no adapters.
        /// </summary>
        protected virtual MetaTable GetMetaTable()
        {
            return null;
        }

        /// <summary>
        /// A null result for a field name means that field is skipped.
        /// </summary>
        protected virtual HBEditControl GetEditControlForField(string fieldName)
        {
            return null;
        }

        /// <summary>
        /// Runs at the end of loading, after the fields are filled and their validation shown,
        /// while the child layout is still suspended.
        /// </summary>
        protected virtual void CustomFormLoading()
        { }

        protected bool IsEventBlocking()
        {
            return _blockEditValueEvents > 0;
        }

        private void BeginEventBlocking()
        {
            _blockEditValueEvents++;
        }

        private void EndEventBlocking()
        {
            _blockEditValueEvents--;
        }

        /// <summary>
        /// The event can fire while the same object is still current; comparing references makes
        /// sure only a move to a different record reloads the editors and throws away their
        /// contents.
        /// </summary>
        private void CheckForRealNavigation()
        {
            XPObject obj = _bindSrc.Current as XPObject;
            if (obj != CurrentObject)
            {
                GotoCurrentBoundItem();
            }
        }

        /// <summary>
        /// Reads each selected row's row-object through the grid column named "This", so the grid
        /// has to expose that column. A row whose cell is not an XPObject adds null, and the list
        /// follows the order returned by GetSelectedRows.
        /// </summary>
        private void DetermineSelectedObjects()
        {
            GridColumn col;
            int[] rows;

            using(NamedSelfStopingTimer timer = new NamedSelfStopingTimer(Log, string.Format("Scanning grid selection ({0} selected rows) for multi-edit object list", CallingGridView.SelectedRowsCount)))
            {
                // 
                // search the selected items and find the selected Xpo objects, assign them to a list
                // 
                _selectedObjects = new List<XPObject>();
                col = CallingGridView.Columns["This"];
                rows = CallingGridView.GetSelectedRows();
                foreach (int row in rows)
                {
                    XPObject obj = CallingGridView.GetRowCellValue(row, col) as XPObject;
                    _selectedObjects.Add(obj);
                }
            }

        }

        /// <summary>
        /// For each adapter, the first selected object's value goes into the sticky slot and each
        /// later object is compared with it. For example, prices 5, 5 and 7 leave 5 in the slot
        /// until the third row, which marks the field ConflictedValue; prices 5, 5 and 5 give
        /// HasValue. The sticky values are then written into a fresh scratch object and shown, so
        /// the selected objects stay untouched until a save.
        /// </summary>
        private void GotoMultiSelectItems()
        {
            string timerMsg = string.Format("Loading {0} {1}s in multi-edit", _selectedObjects.Count, GetEditObjectType());
            using(NamedSelfStopingTimer timer = new NamedSelfStopingTimer(Log, timerMsg))
            {
                FieldEditorAdapter adapter;
                bool first;
                bool conflict;

                foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
                {
                    adapter = fea;
                    // Clears any value the user marked sticky for this field, because the slot is
                    // reused to hold the agreed value.
                    adapter.ClearSticky();
                    // false means no object has been seen yet for this field, so the next object
                    // seeds the slot instead of being compared.
                    first = false;
                    conflict = false;

                    // search the list of selected objects, and find one where the value differs from the sticky
                    // If conflicting values are found, set an iconic state and don't worry about showing a real value
                    foreach (XPObject obj in _selectedObjects)
                    {
                        adapter.AttachObject(obj);
                        if (!first)
                        {
                            adapter.TransferFromObjectToSticky();
                            first = true;
                        }
                        else
                        {
                            if (!adapter.IsObjectValueSameAsSticky())
                            {
                                conflict = true;
                                // The scan for a field stops at the first mismatch, since one
                                // difference is enough to mark it conflicted.
                                break;
                            }
                        }
                    }

                    if (conflict)
                    {
                        adapter.SetStickyAsConflictedItem();
                        adapter.MultiEditMode = FieldEditorAdapter.MultiEditModes.ConflictedValue;
                    }
                    else
                    {
                        adapter.MultiEditMode = FieldEditorAdapter.MultiEditModes.HasValue;
                    }
                }

                // copy everything but the identity fields from the selected objects into the current object
                SetCurrentObject(CurrentEditHelper.CreateNew());
                // move sticky to current object, and populate fields
                foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
                {
                    adapter = fea;
                    adapter.TransferFromStickyToObject();
                }

                PopulateFields();

                // true keeps the per-field modes just computed instead of overwriting them all
                // with HasValue.
                PrepareAdaptersForMode(FieldEditorAdapter.MultiEditModes.HasValue, true);
            }
        }

        /// <summary>
        /// Applies an edit mode to every adapter, lets the helper decide which fields are editable
        /// in the current mode, lets the helper react to the new state, and then sets the form
        /// title.
        /// </summary>
        private void PrepareAdaptersForMode(FieldEditorAdapter.MultiEditModes newMode, bool identitySet)
        {
            foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
            {
                //
                // Set the adapter editing mode. For the identity fields 
                // we've already set this in GotoMultiSelectItems so just get value.
                // for the rest of the fields update with new mode
                if (identitySet)
                {
                    // Assigning the same value keeps the mode chosen during the conflict scan
                    // while still passing it through the property setter.
                    fea.MultiEditMode = fea.MultiEditMode;
                }
                else
                {
                    fea.MultiEditMode = newMode;
                }

                fea.SetControlEditable(CurrentEditHelper.CanEditField(fea, CurrentMode));
            }


            CurrentEditHelper.ProcessStateChange(_editorsByFieldName);

            Text = GetFormTitleText();
        }

        /// <summary>
        /// All adapters attach to the same object, so every editor reads from and writes to that
        /// one record.
        /// </summary>
        private void SetCurrentObject(XPObject obj)
        {
            CurrentObject = obj;
            foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
            {
                fea.AttachObject(obj);
            }
        }

        /// <summary>
        /// Reloads from scratch. Multi-edit rescans the stored selection without reading the grid
        /// again; every other mode takes the binding source's Current item and switches to
        /// SingleEdit. Revert and Delete use this to throw away the editors' contents.
        /// </summary>
        private void GotoCurrentBoundItem()
        {
            if (CurrentMode == EditMode.MultiEdit)
            {
                GotoMultiSelectItems();
            }
            else
            {
                SetCurrentObject(_bindSrc.Current as XPObject);
                CurrentMode = EditMode.SingleEdit;
                PopulateFields();

                PrepareAdaptersForMode(FieldEditorAdapter.MultiEditModes.Off, false);
            }
        }

        /// <summary>
        /// A form opened from a copy seeds the new record from CopyFromObject; otherwise the new
        /// record gets only the helper's default values.
        /// </summary>
        private void GotoNewItem()
        {
            if (CopyFromObject != null)
            {
                CopyFromItemToNew();
            }
            else
            {
                MakeNewItem();
                SetNewItemDefaultValues();
                PopulateFields();

                PrepareAdaptersForMode(FieldEditorAdapter.MultiEditModes.Off, false);
            }
        }

        /// <summary>
        /// Source values go into the sticky slots first, because creating the new object, applying
        /// defaults and populating would overwrite the editors. They are then pushed into the
        /// editors only for fields the helper allows, so the copied fields differ from the defaults
        /// and the record shows as dirty.
        /// </summary>
        private void CopyFromItemToNew()
        {
            FieldEditorAdapter fea;

            foreach (FieldEditorAdapter editor in _editorsByFieldName.Values)
            {
               fea = editor;
               fea.TransferFromOtherObjectToSticky(CopyFromObject);
            }

            MakeNewItem();
            SetNewItemDefaultValues();
            PopulateFields();

            foreach (FieldEditorAdapter editor in _editorsByFieldName.Values)
            {
                fea = editor;
                if (CurrentEditHelper.CanCopyFromSticky(fea, CurrentMode))
                {
                    fea.TransferFromStickyToEditor();
                }
            }

            PrepareAdaptersForMode(FieldEditorAdapter.MultiEditModes.Off, false);
            FixupButtonStates();
        }

        /// <summary>
        /// Attaches the adapters to a fresh, unsaved object; it is added to the master collection
        /// only after its first successful save.
        /// </summary>
        private void MakeNewItem()
        {
            SetCurrentObject(CurrentEditHelper.CreateNew());
            CurrentMode = EditMode.New; 
        }

        /// <summary>
        /// The helper writes defaults straight into the object, and a later PopulateFields shows
        /// them; IsDirty compares against these defaults for new records.
        /// </summary>
        private void SetNewItemDefaultValues()
        {
            CurrentEditHelper.SetDefaultValues(CurrentObject);
        }

        ///<summary>
        ///  If any of the edit controls are dirty then ask the user if they want to save their changes. 
        ///</summary>
        ///<param name="title">Title to use for dialog prompt</param>
        ///<param name="message">Message to use for dialog prompt</param>
        ///<param name="canCancel">If the dialog prompt can cancel</param>
        ///<returns>false if the prompt can cancel and the user wants to cancel, true otherwise</returns>
        private bool CheckSaveOnDirty(string title, string message, bool canCancel)
        {
            // A form with nothing changed returns true without asking anything.
            if (IsDirty())
            {
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;

                if (canCancel)
                {
                    buttons = MessageBoxButtons.YesNoCancel;
                }

                ValidationForSave save = GetSaveValidation();
                DialogResult result;

                // The message here uses two buttons whatever canCancel says, so the user can only
                // discard or stay.
                if(save == ValidationForSave.NoSave)
                {
                    result = XtraMessageBox.Show(string.Format(UserInterface.EditForm_CantSave_Message, GetEditObjectType()), 
                                                    title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // When validation blocks saving, the question asks whether to discard.
                    // Answering Yes lets the close or navigation go on without the edits; No
                    // stops it and the edits stay on screen.
                    return result == DialogResult.Yes;
                }

                // Records that fail only upload rules can still be saved, so this message offers
                // the normal choices.
                if (save == ValidationForSave.NoUpload)
                {
                    result = XtraMessageBox.Show(string.Format(UserInterface.EditForm_ChangedFailValidation_Message, GetEditObjectType()), 
                                                title, buttons, MessageBoxIcon.Question);
                }
                else
                {
                    result = XtraMessageBox.Show(message, title, buttons, MessageBoxIcon.Question);
                }

                switch(result)
                {
                    case DialogResult.Yes:
                        // Yes saves; a failed save keeps the user on the form only when cancelling
                        // is allowed. With canCancel false, the result is true even after a failed
                        // save.
                        return SaveToRecords() || !canCancel;
                    case DialogResult.No:
                        return true;
                    case DialogResult.Cancel:
                        return false;
                }
            }

            // if not dirty or user said they did not want to save
            return true;
        }

        /// <summary>
        /// Fills every editor from the attached object with the edit events blocked, so loading a
        /// record does not reach the helper as user edits. The finally block restores the counter
        /// and refreshes the buttons even if a transfer throws.
        /// </summary>
        private void PopulateFields()
        {
            BeginEventBlocking();
            try
            {
                foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
                {
                    fea.TransferFromObjectToEditor();
                }

                AfterPopulatingFields();
            }
            finally
            {
                EndEventBlocking();
                FixupButtonStates();
            }
        }

        /// <summary>
        /// Runs while events are still blocked, so subclasses can adjust fields after a load
        /// without triggering edit handling.
        /// </summary>
        protected virtual void AfterPopulatingFields()
        {
            NotifyCalculatedFieldUpdate();
        }

        protected virtual void NotifyCalculatedFieldUpdate()
        {
        }

        /// <summary>
        /// True when the new-record default check, any adapter's dirty flag or the subclass check
        /// reports a change.
        /// </summary>
        private bool IsDirty()
        {
            bool dirty = false;

            // A new record starts out dirty only when the helper finds its default values changed,
            // so a brand-new item closes without a prompt until a field is touched. Field flags and
            // the subclass check can only add dirtiness, never clear it.
            if (_currentMode == EditMode.New)
            {
                dirty = !CurrentEditHelper.AreDefaultValuesUnchanged(_editorsByFieldName);
            }

            foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
            {
                // check for OR-EQUALS, so that once the IsDirty flag is set to true, it stays true
                dirty = dirty || fea.IsDirty;    
            }

            // Subclasses can report changes held outside the field adapters.
            dirty = dirty || OnAdditonalDirtyCheck();

            return dirty;
        }

        protected virtual bool OnAdditonalDirtyCheck()
        {
            return false;
        }

        /// <summary>
        /// Single-record path used by SaveToRecords; returns false when the disk save failed and
        /// has already shown its error.
        /// </summary>
        private bool SaveToCurrentObject()
        {
            if (SaveEditorsToItemToDisk())
            {
                // after saving changes to the database objects
                // retire any changes marked dirty so that they are accurate
                // with the just saved version
                PopulateFields();
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies every editor into CurrentObject, then tries up to 10 times to run BeforeSave, the
        /// subclass hook, Save, AfterSave and Commit inside a new helper transaction. A failure the
        /// helper marks as retryable uses up one try; any other failure is rethrown to the outer
        /// catch, which logs it, shows the message and returns false.
        /// </summary>
        private bool SaveEditorsToItemToDisk()
        {
            // Captured before the loop, so every attempt and every helper call sees the mode the
            // save started in.
            bool isNew = CurrentMode == EditMode.New;

            using(NamedSelfStopingTimer timer = new NamedSelfStopingTimer(Log, string.Format("Saving 1 {0} in single-edit", GetEditObjectType())))
            {
                foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
                {
                    fea.TransferFromEditorToObject();
                }

                try
                {
                    int retries;
                    bool success;
                    int tries = 10;

                    // The loop ends on the first commit or when the retry count reaches 0; retries
                    // drops only in the retryable-error branch.
                    for(retries = tries, success = false; retries > 0 && !success; )
                    {
                        success = false;
                        // Each attempt gets its own transaction, and the using block disposes it
                        // whether the attempt commits or throws.
                        using(HBTransaction trans = CurrentEditHelper.StartTransaction())
                        {
                            try
                            {
                                CurrentEditHelper.BeforeSave(CurrentObject, isNew);

                                OnSaveToCurrentRecord();

                                CurrentObject.Save();

                                CurrentEditHelper.AfterSave(CurrentObject, isNew);

                                trans.Commit();

                                success = true;
                            }
                            catch (Exception ex)
                            {
                                bool tryRetry;

                                // The helper sees the failing object and the exception and decides
                                // through tryRetry whether another attempt makes sense.
                                CurrentEditHelper.ProcessSaveError(CurrentObject, isNew, ex, out tryRetry);

                                if (tryRetry)
                                {
                                    retries--;
                                }
                                else
                                {
                                    // A bare throw keeps the original stack trace for the outer
                                    // catch's log entry.
                                    throw;
                                }
                            }
                        }
                    }

                    // Only after a successful commit is a new object added to the master
                    // collection, the binding moved to it (so Revert and Delete act on it) and the
                    // form switched to single-edit, so later saves update this record instead of
                    // creating another.
                    if (CurrentMode == EditMode.New)
                    {
                        CurrentEditHelper.AddNewObjectToMasterCollection(CurrentObject);
                        _bindSrc.Position = _bindSrc.IndexOf(CurrentObject);
                        CurrentMode = EditMode.SingleEdit;
                        _newItemSaved = true;
                    }

                    // Refreshes the grid so the saved row shows its new values.
                    CallingGridView.GridControl.Refresh();
                }
                catch (Exception ex)
                {
                    // The log entry includes the object's Oid so the failing record can be
                    // identified.
                    Log.Error(string.Format("Failure to save {0} OID: {1}", GetEditObjectType(), CurrentObject.Oid), ex );
                    XtraMessageBox.Show(string.Format(UserInterface.EditForm_SaveFailed_Message, ex.Message), UserInterface.EditForm_SaveFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        protected virtual void OnSaveToCurrentRecord()
        {
        }

        /// <summary>
        /// Gathers the dirty adapters and lets the user confirm them in DetailMultiEditConfirm;
        /// anything other than OK returns false with nothing written. It then writes the changes to
        /// every selected object through a background progress worker, with grid updates and
        /// binding suspended and the active filter turned off, and restores all three in a finally
        /// block.
        /// </summary>
        private bool SaveChangesToSelectedItems()
        {
            List<FieldEditorAdapter> changedItems = new List<FieldEditorAdapter>();
            FieldEditorAdapter fea;

            // What fields changed?
            foreach (FieldEditorAdapter editor in _editorsByFieldName.Values)
            {
                fea = editor;
                if (fea.IsDirty)
                {
                    changedItems.Add(fea);
                }
            }

            // Query what actions to take
            DetailMultiEditConfirm confirm = new DetailMultiEditConfirm();
            DialogResult result = confirm.ShowForm(this, changedItems);
            if (result != DialogResult.OK)
            {
                return false;
            }

            // Perform actions to objects:
            using(NamedSelfStopingTimer timer = new NamedSelfStopingTimer(Log, string.Format("Saving {0} {1} in multi-edit", _selectedObjects.Count, GetEditObjectType())))
            {
                // Save the current object item, so we can restore it after the save is completed, will 
                // avoid a potentially large amount of rework for the current object
                XPObject saveCurrentRec = CurrentObject;

                // disable active filter, so that saved records don't vanish in the middle
                // of our mass editing
                try
                {
                    //
                    // Suspend the binding for the grid. We re-bind after the Save-Changes is complete
                    // 
                    CallingGridView.BeginDataUpdate();
                    _bindSrc.SuspendBinding();
                    
                    // 
                    // Disable the active filter algorithm so that the records don't dissappear
                    // as we edit them, this gives us consistency in the user experience
                    // 
                    bool oldActiveFilter = CallingGridView.ActiveFilterEnabled;
                    CallingGridView.ActiveFilterEnabled = false;

                    try
                    {
                        // call back to the master edit helper to perform type-specific tasks on changes
                        MultiEditSaveChangesHelper changeSaveHelper = new MultiEditSaveChangesHelper(CurrentEditHelper, 
                                                                                                     saveCurrentRec, 
                                                                                                     new List<FieldEditorAdapter>(_editorsByFieldName.Values), 
                                                                                                     _selectedObjects);

                        // The worker calls OnSaveChanges with changeSaveHelper as its parameter,
                        // and OnSaveChanges casts it back.
                        IBackgroundWorker worker = new BackgroundProgressWorker(DisplayMessages.Status_SavingItems, DisplayMessages.Status_SavingItems, OnSaveChanges);
                        worker.DoWorkInBackground(changeSaveHelper);

                        // the saved values become the form's own, so the changed fields are no longer dirty
                        foreach (FieldEditorAdapter changed in changedItems)
                        {
                            changed.TransferFromEditorToObject();
                        }
                        FixupButtonStates();
                    }
                    finally
                    {
                        // The filter is restored before binding resumes and the grid ends its data
                        // update.
                        CallingGridView.ActiveFilterEnabled = oldActiveFilter;

                        _bindSrc.ResumeBinding();
                        CallingGridView.EndDataUpdate();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Failure to save selected items", ex);
                    XtraMessageBox.Show(string.Format(UserInterface.EditForm_SaveFailed_Message, ex.Message), UserInterface.EditForm_SaveFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                finally
                {
                    // Runs whether the batch succeeded or failed: fields that were changed switch
                    // from conflicted to HasValue, and every adapter refreshes its multi-edit
                    // colours.
                    foreach (FieldEditorAdapter editor in _editorsByFieldName.Values)
                    {
                        fea = editor;
                        if (changedItems.Contains(fea))
                        {
                            fea.MultiEditMode = FieldEditorAdapter.MultiEditModes.HasValue;
                        }
                        fea.UpdateMultiEditColors();
                    }
                }

                CallingGridView.GridControl.Refresh();
            }

            return true;
        }

        /// <summary>
        /// A null parameter does nothing; the worker has to be a BackgroundProgressWorker for the
        /// cast to succeed.
        /// </summary>
        private void OnSaveChanges(IBackgroundWorker worker, object param)
        {
            MultiEditSaveChangesHelper helper = (MultiEditSaveChangesHelper) param;
            if (helper != null)
            {
                helper.SaveChanges((BackgroundProgressWorker) worker);
            }
        }



        /// <summary>
        /// Runs once during loading so the validation markers match the values just loaded.
        /// </summary>
        private void FixupAllValidationStatus()
        {
            foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
            {
                fea.UpdateValidation();
            }
        }

        /// <summary>
        /// Writes the same flag to every tracked field, both to settings and to the labels.
        /// DisableSticky fields are written as false, and child layout is suspended around the loop
        /// because each label is updated.
        /// </summary>
        private void SetStickySettingsForAllFields(bool newStickyValue)
        {
            SuspendChildLayoutControls();
            foreach (StickyTrack tracker in _stickyTracker.Values)
            {
                SetFieldStickyValue(tracker, newStickyValue);
                tracker.EditControl.ForceLabelSticky(tracker.IsSticky);
            }
            ResumeChildLayoutControls();
        }

        /// <summary>
        /// Persists at once under the helper-generated setting name, so a field's sticky choice
        /// carries over to later forms of the same kind.
        /// </summary>
        private void SetFieldStickyValue(StickyTrack stickyTracker, bool newStickyValue)
        {
            stickyTracker.IsSticky = stickyTracker.Adapter.Field.DisableSticky ? false : newStickyValue;

            string settingName = CurrentEditHelper.GenerateStickySettingForField(stickyTracker.Adapter);

            HomeBaseApp.Model.Settings.SetBoolSetting(settingName, stickyTracker.IsSticky);
        }

        /// <summary>
        /// Central refresh after loads, edits and saves. Dirtiness is checked only when an object
        /// is attached, record navigation is enabled only in SingleEdit, and the navigator text and
        /// colours show the mode: pale green with the new-record text for New, dark orange with the
        /// selection count for MultiEdit, and the original format with default colours otherwise.
        /// </summary>
        protected void FixupButtonStates()
        {
            bool dirty = false;
            if (CurrentObject != null)
            {
                dirty = IsDirty();
            }

            bool isNew = CurrentMode == EditMode.New;
            bool isMulti = CurrentMode == EditMode.MultiEdit;

            btnSave.Enabled = dirty;

            btnCancel.Enabled = true;

            bool isNotMulti = CurrentMode == EditMode.SingleEdit;
            // Auto-repeat is allowed only while nothing is unsaved, so holding a navigation button
            // with pending edits gives a single move and a single save prompt.
            controlNavigator1.Buttons.EnabledAutoRepeat = !dirty;
            controlNavigator1.Buttons.First.Enabled = isNotMulti;
            controlNavigator1.Buttons.Last.Enabled = isNotMulti;
            controlNavigator1.Buttons.Prev.Enabled = isNotMulti;
            controlNavigator1.Buttons.Next.Enabled = isNotMulti;
            controlNavigator1.Buttons.PrevPage.Enabled = isNotMulti;
            controlNavigator1.Buttons.NextPage.Enabled = isNotMulti;

            string newFormat = _originalNavFormatString;
            Color newForecolor = Color.Empty;
            Color newBackColor = Color.Empty;
            Color newBackColor2 = Color.Empty;

            if (isNew)
            {
                newFormat = UserInterface.EditForm_Navigation_New;
                newForecolor = Color.Black;
                newBackColor = Color.PaleGreen;
            }
            else if (isMulti)
            {
                // Needs _selectedObjects, which DetermineSelectedObjects sets before multi-edit
                // loading.
                newFormat = string.Format(UserInterface.EditForm_Navigation_InMultiEdit, _selectedObjects.Count);
                newForecolor = Color.Black;
                newBackColor = Color.DarkOrange;
            }

            // Each navigator setting is assigned only when it differs from the current value.
            if (controlNavigator1.TextStringFormat != newFormat)
            {
                controlNavigator1.TextStringFormat = newFormat;
            }
            if (controlNavigator1.Appearance.ForeColor != newForecolor)
            {
                controlNavigator1.Appearance.ForeColor = newForecolor;
            }
            if (controlNavigator1.Appearance.BackColor != newBackColor)
            {
                controlNavigator1.Appearance.BackColor = newBackColor;
            }
            if (controlNavigator1.Appearance.BackColor2 != newBackColor2)
            {
                controlNavigator1.Appearance.BackColor2 = newBackColor2;
            }

            // The helper hears about every state refresh, not just value changes, so it can update
            // its own dependent controls.
            CurrentEditHelper.ProcessStateChange(_editorsByFieldName);

            // menu buttons
            SetMenuButtonStates(dirty, isNew, isMulti);
        }

        /// <summary>
        /// Menu rules by state. An untouched new record has Save, Save &amp; New and Clone
        /// disabled, with Revert and Delete hidden. A clean single record can still start a new
        /// record or a clone, because !isNew holds. Multi-edit hides Save &amp; New and Clone, and
        /// Revert needs unsaved edits plus a bound Current item.
        /// </summary>
        private void SetMenuButtonStates(bool isDity, bool isNew, bool isMulti)
        {
            menuPrintBtn.Enabled = true;
            menuSaveAndNewBtn.Enabled = (isDity || !isNew) && !isMulti;
            menuSaveBtn.Enabled = isDity;
            menuSaveAndCloneBtn.Enabled = (isDity || !isNew) && !isMulti;

            if (isNew)
            {
                menuRevertChangesBtn.Enabled = false;
            }
            else
            {
                menuRevertChangesBtn.Enabled = (isDity && _bindSrc.Current != null);
            }
            
            menuRevertChangesBtn.Visibility = isNew ? BarItemVisibility.Never : BarItemVisibility.Always;
            menuDeleteBtn.Visibility = isNew ? BarItemVisibility.Never : BarItemVisibility.Always;
            menuSaveAndNewBtn.Visibility = isMulti ? BarItemVisibility.Never : BarItemVisibility.Always;
            menuSaveAndCloneBtn.Visibility = isMulti ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        #region Event Handlers

        /// <summary>
        /// Closing is cancelled when the dirty prompt is cancelled or a save fails. Auto-complete
        /// histories are still written either way. A form whose new record was saved closes with
        /// OK, unless it closes to delete, so the opener can take the new record.
        /// </summary>
        private void OnEditFormClosing(object sender, FormClosingEventArgs e)
        {
            if (CheckSaveOnDirty(string.Format(UserInterface.EditForm_SaveOnClose_Title, GetEditObjectType()),
                                 string.Format(UserInterface.EditForm_SaveBeforeClosing, GetEditObjectType()),
                                 true))
            {
                e.Cancel = false;
                // A form that saved its new record closes with OK, except when Delete has already
                // set Abort.
                if (_newItemSaved && DialogResult != DialogResult.Abort) DialogResult = DialogResult.OK;
            }
            else
            {
                e.Cancel = true;
            }

            SaveMRUEditHistories();
        }

        /// <summary>
        /// For each auto-complete adapter, its history list goes back to the helper under the field
        /// name, including on a close that was cancelled.
        /// </summary>
        private void SaveMRUEditHistories()
        {
            foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
            {
                if (fea.IsAutoCompleteEnabled())
                {
                    CurrentEditHelper.SaveAutoCompleteValuesForField(fea.Field.FieldName, fea.GetAutoCompleteHistory());
                }
            }
        }

        /// <summary>
        /// Runs once, after InitEditForm has set the mode: builds the adapters, points the
        /// navigator at the grid, follows the binding source and loads the record for the mode,
        /// then shows validation and runs the subclass hook, all with layout suspended. After
        /// layout resumes it sets menu visibility, the upload check box and spell checking from the
        /// helper and model.
        /// </summary>
        private void OnEditFormLoading(object sender, EventArgs e)
        {
            SuspendLayout();
            SuspendChildLayoutControls();

            InitializeAllEditControls();

            controlNavigator1.NavigatableControl = CallingGridView.GridControl;

            // Subscribed after the adapters exist, so a current-item change cannot reach an empty
            // editor set; OnEditFormClosed removes it.
            _bindSrc.CurrentItemChanged += Binding_CurrentItemChanged;

            if (CurrentMode == EditMode.SingleEdit)
            {
                GotoCurrentBoundItem();
            }
            else if (CurrentMode == EditMode.New)
            {
                GotoNewItem();
            }
            else if (CurrentMode == EditMode.MultiEdit)
            {
                // The selection has to be read before GotoCurrentBoundItem, which walks
                // _selectedObjects in multi-edit mode.
                DetermineSelectedObjects();
                GotoCurrentBoundItem();
            }

            FixupAllValidationStatus();
            CustomFormLoading();

            ResumeChildLayoutControls();

            ResumeLayout();

            // set up allowed operations
            menuIsbnLookupBtn.Visibility = GetCurrentEditHelper().ShowISBNLookupMenuButton ? BarItemVisibility.Always : BarItemVisibility.Never;
            priceCompareBtn.Visibility = GetCurrentEditHelper().ShowPriceComparisonMenuButtn ? BarItemVisibility.Always : BarItemVisibility.Never;
            // Wired here rather than in the designer so subclasses can respond through the virtual
            // OnPriceComparisonClicked.
            priceCompareBtn.ItemClick += OnPriceComparisonClicked;

            sendToSolteBexCheckEdit.Visible = GetCurrentEditHelper().IsUploadable();

            if (HomeBaseApp.Model.SpellCheckEnabled)
            {
                EnableSpellCheckForControls(spellChecker1);
            }
        }

        /// <summary>
        /// Gives subclasses the upload check box in the bottom panel, for example to bind or read
        /// it.
        /// </summary>
        protected HBEditControl GetSendToSolteBexEdit()
        {
            return sendToSolteBexCheckEdit;
        }

        /// <summary>
        /// Subclasses can suspend their own layout containers here while many labels or controls
        /// change at once.
        /// </summary>
        protected virtual void SuspendChildLayoutControls()
        {
        }

        protected virtual void ResumeChildLayoutControls()
        {
        }

        /// <summary>
        /// The designer sets CheckControlsInParentContainer, so making the form the parent
        /// container turns on as-you-type checking for all its controls.
        /// </summary>
        protected virtual void EnableSpellCheckForControls(SpellChecker spellChecker)
        {
            spellChecker1.ParentContainer = this;            
        }

        /// <summary>
        /// Toggles and persists the clicked field's flag, then reports the new state back through
        /// the arguments so the control can redraw its label. An unknown field name leaves the
        /// arguments untouched.
        /// </summary>
        private void OnStickyClicked(object sender, StickyLabelClickedEventArgs args)
        {
            StickyTrack stickyTracker;

            if (_stickyTracker.TryGetValue(args.FieldName, out stickyTracker))
            {
                SetFieldStickyValue(stickyTracker, !stickyTracker.IsSticky);
                args.IsFieldSticky = stickyTracker.IsSticky;
            }
        }

        /// <summary>
        /// The binding source is shared with the grid, so unsubscribing stops it from reloading
        /// editors on a closed form.
        /// </summary>
        private void OnEditFormClosed(object sender, FormClosedEventArgs e)
        {
            _bindSrc.CurrentItemChanged -= Binding_CurrentItemChanged;
        }

        private void Binding_CurrentItemChanged(object sender, EventArgs e)
        {
            // Fix for edge case. After being in Multi-edit mode, navigating away
            // and then back and coming out of multi-edit will cause the current object
            // to marked as dirty even if it wasn't.
            // still works for editing single items as the item gets properly re-rooted
            if (CurrentMode == EditMode.MultiEdit)
            {
                return; 
            }
            
            CheckForRealNavigation();
        }

        /// <summary>
        /// While events are blocked, programmatic changes stop here; otherwise the helper processes
        /// the change with access to all adapters, and the buttons are refreshed for the new dirty
        /// state.
        /// </summary>
        private void allControls_EditValueChanged(FieldEditorAdapter sender)
        {
            if(IsEventBlocking())
            {
                return;
            }

            CurrentEditHelper.ProcessEditValueChanged(sender, _editorsByFieldName);

            FixupButtonStates();
        }

        /// <summary>
        /// Unlike value changes, this does not refresh the buttons; it only tells the helper.
        /// </summary>
        private void allControls_ValidatedLossFocus(FieldEditorAdapter sender)
        {
            if(IsEventBlocking())
            {
                return;
            }

            // Inform the current instance that the sender has received valid data, and has
            // lost focus. 
            CurrentEditHelper.ProcessEditValueValidatedLossFocus(sender, _editorsByFieldName);
        }


        /// <summary>
        /// The resource message takes a line break as its format argument.
        /// </summary>
        private static void ShowValidationFailedMessage()
        {
            string msg = string.Format(UserInterface.ValidationFailed_CantSave_Message, Environment.NewLine);

            XtraMessageBox.Show(msg, UserInterface.ValidationFailed_CantSave_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }



        /// <summary>
        /// Runs the validation gate first; save failures have already been shown, so the result is
        /// not used.
        /// </summary>
        private void OnSaveBtnClicked(object sender, EventArgs e)
        {
            SaveChanges();
        }

        /// <summary>
        /// Using the close button counts as a cancel, so the caller does not treat it as a save
        /// unless the form's new record was saved (see OnEditFormClosing).
        /// </summary>
        private void OnCancelBtnClicked(object sender, EventArgs e)
        {
            // Make sure dismissing the form through the close button is a cancel
            DialogResult = DialogResult.Cancel;
        }

        private void controlNavigator1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only enabled buttons prompt. Cancelling the prompt or a failed save sets Handled so the
        /// move does not happen; otherwise the move goes ahead and Binding_CurrentItemChanged loads
        /// the next record.
        /// </summary>
        private void controlNavigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button.Enabled)
            {
                bool saved = CheckSaveOnDirty(
                                 string.Format(UserInterface.EditForm_MoveTo, GetEditObjectType()),
                                 string.Format(UserInterface.EditForm_SaveBeforeMoving, GetEditObjectType(), GetEditObjectType().ToLower()),
                                 true);
                if (!saved)
                {
                    e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Marks every tracked field sticky in both settings and labels.
        /// </summary>
        private void OnSetAllFieldsStickyMenuClick(object sender, ItemClickEventArgs e)
        {
            SetStickySettingsForAllFields(true);
        }

        private void OnSetAllFieldsNotStickyMenuClick(object sender, ItemClickEventArgs e)
        {
            SetStickySettingsForAllFields(false);
        }

        /// <summary>
        /// After the save prompt, sticky fields take the editors' current values into their slots
        /// and non-sticky fields are cleared. A new record then gets defaults and is refilled from
        /// the sticky slots where the helper allows. For example, with Author sticky and Title not,
        /// the next record keeps Author and starts Title at its default.
        /// </summary>
        private void SaveAndNew()
        {
            if (!CheckSaveOnDirty(string.Format(UserInterface.EditForm_SaveOnClose_Title, GetEditObjectType()),
                                      string.Format(UserInterface.EditForm_SaveBeforeContinuing, GetEditObjectType()),
                                      true))
            {
                return;
            }

            StickyTrack tracker;

            // save the sticky values back to the tracker
            foreach (StickyTrack stickyTrack in _stickyTracker.Values)
            {
                tracker = stickyTrack;
                if (tracker.IsSticky)
                {
                    tracker.Adapter.TransferFromEditorToSticky();
                }
                else
                {
                    tracker.Adapter.ClearSticky();
                }
            }

            // Blocking covers the whole rebuild, so the default and sticky transfers reach neither
            // the helper nor the button logic until the finally block refreshes once.
            BeginEventBlocking();
            try
            {
                MakeNewItem();
                // A record made by Save & New is no copy, even in a form opened by Clone.
                CurrentEditHelper.IsCreatingFromCopy = false;
                SetNewItemDefaultValues();
                PopulateFields();

                foreach (StickyTrack stickyTrack in _stickyTracker.Values)
                {
                    tracker = stickyTrack;
                    if (tracker.IsSticky && CurrentEditHelper.CanCopyFromSticky(tracker.Adapter, CurrentMode))
                    {
                        tracker.Adapter.TransferFromStickyToEditor();
                    }
                }

                // Called explicitly because the PopulateFields call ran before the sticky values
                // were put into the editors.
                NotifyCalculatedFieldUpdate();
                PrepareAdaptersForMode(FieldEditorAdapter.MultiEditModes.Off, false);
            }
            finally
            {
                EndEventBlocking();
                FixupButtonStates();
            }
        }

        ///<summary>
        ///  Based on whether the current object is a single item or a multi-edit, save. Calling
        ///  routine should ensure that the form is in a valid state before this function is visited.
        ///</summary>
        ///<returns>If it saved succesfully - true if succesful, false if not succesful</returns>
        private bool SaveToRecords()
        {
            // Multi-edit writes to the selected rows; every other mode writes the single attached
            // object.
            if (CurrentMode == EditMode.MultiEdit)
            {
                return SaveChangesToSelectedItems();
            }
            else
            {
                return SaveToCurrentObject();
            }
        }

        /// <summary>
        /// Saves only when the validation gate allows it.
        /// </summary>
        private void SaveChanges()
        {
            if (ShouldSaveRecord())
            {
                SaveToRecords();
            }
        }

        /// <summary>
        /// Like SaveAndNew, except that every field is copied into the new record whatever its
        /// sticky flag, subject only to the helper's CanCopyFromSticky.
        /// </summary>
        private void SaveAndClone()
        {
            if (!CheckSaveOnDirty(string.Format(UserInterface.EditForm_SaveOnClose_Title, GetEditObjectType()),
                                  string.Format(UserInterface.EditForm_SaveBeforeContinuing, GetEditObjectType()),
                                  true))
            {
                return;
            }

            // copy stuff back to the sticky
            FieldEditorAdapter adapter;

            foreach (FieldEditorAdapter editor in _editorsByFieldName.Values)
            {
                adapter = editor;
                adapter.TransferFromEditorToSticky();
            }

            BeginEventBlocking();
            try
            {
                MakeNewItem();
                SetNewItemDefaultValues();
                PopulateFields();

                foreach (FieldEditorAdapter editor in _editorsByFieldName.Values)
                {
                    adapter = editor;
                    if (CurrentEditHelper.CanCopyFromSticky(adapter, CurrentMode))
                    {
                        adapter.TransferFromStickyToEditor();
                    }
                }

                NotifyCalculatedFieldUpdate();
                PrepareAdaptersForMode(FieldEditorAdapter.MultiEditModes.Off, false);
            }
            finally
            {
                EndEventBlocking();
                FixupButtonStates();
            }
        }

        /// <summary>
        /// NoSave shows an error and refuses. NoUpload asks for confirmation only when the record
        /// type is uploadable and the invalid-for-upload message setting is not turned off;
        /// otherwise it saves without asking. Valid saves.
        /// </summary>
        private bool ShouldSaveRecord()
        {
            ValidationForSave save = GetSaveValidation();

            if(save == ValidationForSave.NoSave)
            {            
                ShowValidationFailedMessage();
                return false;
            }

            //
            // If the record doesn't pass all validation, and the current record is uploadable, then ask the
            // user if they unknowingly want to save a record that wont upload
            if (save == ValidationForSave.NoUpload && CurrentEditHelper.IsUploadable())
            {
                if (!HomeBaseApp.Model.Settings.GetBoolValueOrDefault("disable.message.invalidforupload", false))
                {
                    DialogResult result = XtraMessageBox.Show(string.Format(UserInterface.EditForm_ItemFailsValidationSaveAnyway, GetEditObjectType(), Environment.NewLine),
                                                              UserInterface.EditForm_MissingRequiredFieldsForUpload, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    return result == DialogResult.Yes;
                }
            }

            return true;
        }

        /// <summary>
        /// Takes the highest adapter level by the enum's numeric order; a form with no adapters is
        /// Valid.
        /// </summary>
        private ValidationForSave GetSaveValidation()
        {
            WarningPanel.ErrorLevels error = WarningPanel.ErrorLevels.NoError;

            foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
            {
                if (fea.ValidationErrorLevel > error)
                {
                    error = fea.ValidationErrorLevel;
                }
            }

            if(error == WarningPanel.ErrorLevels.Stop)
            {
                return ValidationForSave.NoSave;
            }    
            else if(error == WarningPanel.ErrorLevels.Error)
            {
                return ValidationForSave.NoUpload;
            }

            return ValidationForSave.Valid;
        }

        private void OnSaveMenuBtnClicked(object sender, ItemClickEventArgs e)
        {
            SaveChanges();
        }

        private void OnSaveNewMenuBtnClicked(object sender, ItemClickEventArgs e)
        {
            SaveAndNew();
        }

        private void OnSaveCloneMenuBtnClicked(object sender, ItemClickEventArgs e)
        {
            SaveAndClone();
        }

        private void OnISBNMenuBtnClicked(object sender, ItemClickEventArgs e)
        {
            LaunchIsbnLookupForm();
        }

        /// <summary>
        /// Prints a throwaway object filled from the editors, so unsaved edits appear on the
        /// printout while the bound record stays unchanged.
        /// </summary>
        private void OnPrintMenuBtnClicked(object sender, ItemClickEventArgs e)
        {
            XPObject obj = CurrentEditHelper.CreateNew();

            foreach (FieldEditorAdapter fea in _editorsByFieldName.Values)
            {
                fea.TransferFromEditorToAnotherObject(obj);
            }

            PrintCurrentItem(obj);
        }

        protected virtual void PrintCurrentItem(XPObject objectToPrint)
        {
        }

        /// <summary>
        /// Counts as a cancel, and the closing handler still prompts for unsaved changes.
        /// </summary>
        private void OnCloseMenuBtnClicked(object sender, ItemClickEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected virtual void LaunchIsbnLookupForm()
        {
        }

        /// <summary>
        /// Uses the plural message for a selection of more than one row. On Yes it reloads the
        /// bound record or selection, throwing away edits, and sets Abort; the form itself deletes
        /// nothing, and the closing handler leaves Abort in place for the opener.
        /// </summary>
        private void OnDeleteMenuBtnClicked(object sender, ItemClickEventArgs e)
        {
            string msg = UserInterface.EditForm_DeleteThisRecord_Message;

            if (_selectedObjects != null)
            {
                if (_selectedObjects.Count > 1)
                {
                    msg = string.Format(UserInterface.EditForm_DeleteRecords_Message, _selectedObjects.Count);
                }
            }

            if(XtraMessageBox.Show(msg, UserInterface.ResultsGrid_Delete_Title, 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                GotoCurrentBoundItem();
                DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// On Yes the editors are reloaded from the bound record, or from the stored selection in
        /// multi-edit mode.
        /// </summary>
        private void OnRevertMenuBtnClicked(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(string.Format(UserInterface.EditForm_RevertChanges_Message, GetEditObjectType().ToLower()), 
                string.Format(UserInterface.EditForm_RevertChanges_Title, GetEditObjectType()), 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                GotoCurrentBoundItem();
            }
        }

        /// <summary>
        /// Keyboard shortcuts of items that are disabled or hidden are cancelled; for example,
        /// Ctrl+N does nothing in multi-edit mode, where Save &amp; New is hidden.
        /// </summary>
        private void OnShortcutItemClick(object sender, ShortcutItemClickEventArgs e)
        {
            // stop any disabled menu shortcuts from firing 
            if (!e.Item.Enabled)
            {
                e.Cancel = true;
            }
            if (e.Item.Visibility == BarItemVisibility.Never)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Opens the help location through the shell's default handler.
        /// </summary>
        private void OnHomeBaseHelpClicked(object sender, ItemClickEventArgs e)
        {
            System.Diagnostics.Process.Start(UserInterface.HomeBase_HelpLink);
        }


        #endregion Event Handlers

        #region Designer generated code

        /// <summary>
        /// Disposes the components container, and with it the bar manager, image list and tooltip
        /// controller, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bottom panel with the navigator, Save, Close and upload check box, plus a
        /// main menu and a toolbar sharing the same bar items. The shortcuts are Ctrl+S, Ctrl+N,
        /// Ctrl+D, Ctrl+P, Ctrl+F4 and F1, and Clone has none. Bar item Ids have to stay unique and
        /// below MaxItemId, and each ImageIndex points into the named image list. Captions set here
        /// are replaced at runtime by InitializeLocalizedText.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseEditForm));
            this.controlNavigator1 = new DevExpress.XtraEditors.ControlNavigator();
            this.sendToSolteBexCheckEdit = new HomeBase.UI.EditControls.HBCheckEditControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.mainMenuBar = new DevExpress.XtraBars.Bar();
            this.fileMenu = new DevExpress.XtraBars.BarSubItem();
            this.menuSaveBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.menuSaveAndNewBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.menuSaveAndCloneBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.menuRevertChangesBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.menuDeleteBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.menuPrintBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.menuCloseBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.editMenu = new DevExpress.XtraBars.BarSubItem();
            this.allStickyBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.allUnstickyBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolsMenu = new DevExpress.XtraBars.BarSubItem();
            this.menuIsbnLookupBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.helpMenu = new DevExpress.XtraBars.BarSubItem();
            this.cmdHomeBaseHelpBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.menuAboutHomebase = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolbarMenu = new DevExpress.XtraBars.Bar();
            this.priceCompareBtn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.spellChecker1 = new DevExpress.XtraSpellChecker.SpellChecker();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlNavigator1
            // 
            this.controlNavigator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.controlNavigator1.Buttons.Append.Visible = false;
            this.controlNavigator1.Buttons.CancelEdit.Visible = false;
            this.controlNavigator1.Buttons.Edit.Visible = false;
            this.controlNavigator1.Buttons.EndEdit.Visible = false;
            this.controlNavigator1.Buttons.Remove.Visible = false;
            this.controlNavigator1.Location = new System.Drawing.Point(5, 6);
            this.controlNavigator1.Name = "controlNavigator1";
            this.controlNavigator1.Size = new System.Drawing.Size(237, 22);
            this.controlNavigator1.TabIndex = 1;
            this.controlNavigator1.Text = "controlNavigator1";
            this.controlNavigator1.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            this.controlNavigator1.Click += new System.EventHandler(this.controlNavigator1_Click);
            this.controlNavigator1.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.controlNavigator1_ButtonClick);
            // 
            // sendToSolteBexCheckEdit
            // 
            this.sendToSolteBexCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sendToSolteBexCheckEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sendToSolteBexCheckEdit.Appearance.Options.UseBackColor = true;
            this.sendToSolteBexCheckEdit.EditValue = false;
            this.sendToSolteBexCheckEdit.LabelText = "Send to SolteBex:";
            this.sendToSolteBexCheckEdit.LabelWidth = 95F;
            this.sendToSolteBexCheckEdit.Location = new System.Drawing.Point(485, 2);
            this.sendToSolteBexCheckEdit.Name = "sendToSolteBexCheckEdit";
            this.sendToSolteBexCheckEdit.Size = new System.Drawing.Size(119, 24);
            this.toolTipController.SetSuperTip(this.sendToSolteBexCheckEdit, null);
            this.sendToSolteBexCheckEdit.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(703, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 22);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.OnCancelBtnClicked);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(623, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(74, 22);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.OnSaveBtnClicked);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                                                                             this.mainMenuBar,
                                                                             this.toolbarMenu});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                                                                                  this.allStickyBtn,
                                                                                  this.allUnstickyBtn,
                                                                                  this.fileMenu,
                                                                                  this.editMenu,
                                                                                  this.toolsMenu,
                                                                                  this.helpMenu,
                                                                                  this.menuSaveBtn,
                                                                                  this.menuSaveAndNewBtn,
                                                                                  this.menuSaveAndCloneBtn,
                                                                                  this.menuIsbnLookupBtn,
                                                                                  this.menuPrintBtn,
                                                                                  this.menuAboutHomebase,
                                                                                  this.menuCloseBtn,
                                                                                  this.menuDeleteBtn,
                                                                                  this.menuRevertChangesBtn,
                                                                                  this.cmdHomeBaseHelpBtn,
                                                                                  this.priceCompareBtn});
            this.barManager1.MainMenu = this.mainMenuBar;
            this.barManager1.MaxItemId = 23;
            this.barManager1.ShortcutItemClick += new DevExpress.XtraBars.ShortcutItemClickEventHandler(this.OnShortcutItemClick);
            // 
            // mainMenuBar
            // 
            this.mainMenuBar.BarName = "Main menu";
            this.mainMenuBar.DockCol = 0;
            this.mainMenuBar.DockRow = 0;
            this.mainMenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainMenuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(this.fileMenu),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(this.editMenu),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(this.toolsMenu),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(this.helpMenu)});
            this.mainMenuBar.OptionsBar.AllowQuickCustomization = false;
            this.mainMenuBar.OptionsBar.DrawDragBorder = false;
            this.mainMenuBar.OptionsBar.MultiLine = true;
            this.mainMenuBar.OptionsBar.UseWholeRow = true;
            this.mainMenuBar.Text = UserInterface.EditForm_Menu_MainMenu;
            // 
            // fileMenu
            // 
            this.fileMenu.Caption = UserInterface.EditForm_Menu_File;
            this.fileMenu.Id = 2;
            this.fileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuSaveBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuSaveAndNewBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuSaveAndCloneBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(this.menuRevertChangesBtn),
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuDeleteBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuPrintBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(this.menuCloseBtn, true)});
            this.fileMenu.Name = "fileMenu";
            // 
            // menuSaveBtn
            // 
            this.menuSaveBtn.Caption = UserInterface.EditForm_Menu_Save;
            this.menuSaveBtn.Id = 9;
            this.menuSaveBtn.ImageIndex = 4;
            this.menuSaveBtn.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S))));
            this.menuSaveBtn.Name = "menuSaveBtn";
            this.menuSaveBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveMenuBtnClicked);
            // 
            // menuSaveAndNewBtn
            // 
            this.menuSaveAndNewBtn.Caption = UserInterface.EditForm_Menu_New;
            this.menuSaveAndNewBtn.Id = 11;
            this.menuSaveAndNewBtn.ImageIndex = 4;
            this.menuSaveAndNewBtn.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N))));
            this.menuSaveAndNewBtn.Name = "menuSaveAndNewBtn";
            this.menuSaveAndNewBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveNewMenuBtnClicked);
            // 
            // menuSaveAndCloneBtn
            // 
            this.menuSaveAndCloneBtn.Caption = UserInterface.EditForm_Menu_Clone;
            this.menuSaveAndCloneBtn.Id = 12;
            this.menuSaveAndCloneBtn.ImageIndex = 2;
            this.menuSaveAndCloneBtn.Name = "menuSaveAndCloneBtn";
            this.menuSaveAndCloneBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveCloneMenuBtnClicked);
            // 
            // menuRevertChangesBtn
            // 
            this.menuRevertChangesBtn.Caption = UserInterface.EditForm_Menu_RevertChanges;
            this.menuRevertChangesBtn.Id = 18;
            this.menuRevertChangesBtn.Name = "menuRevertChangesBtn";
            this.menuRevertChangesBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRevertMenuBtnClicked);
            // 
            // menuDeleteBtn
            // 
            this.menuDeleteBtn.Caption = UserInterface.EditForm_Menu_Delete;
            this.menuDeleteBtn.Id = 17;
            this.menuDeleteBtn.ImageIndex = 3;
            this.menuDeleteBtn.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D))));
            this.menuDeleteBtn.Name = "menuDeleteBtn";
            this.menuDeleteBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteMenuBtnClicked);
            // 
            // menuPrintBtn
            // 
            this.menuPrintBtn.Caption = UserInterface.EditForm_Menu_Print;
            this.menuPrintBtn.Description = UserInterface.EditForm_Menu_PrintRecord;
            this.menuPrintBtn.Hint = UserInterface.EditForm_Menu_PrintRecord;
            this.menuPrintBtn.Id = 14;
            this.menuPrintBtn.ImageIndex = 0;
            this.menuPrintBtn.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P))));
            this.menuPrintBtn.Name = "menuPrintBtn";
            this.menuPrintBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPrintMenuBtnClicked);
            // 
            // menuCloseBtn
            // 
            this.menuCloseBtn.Caption = UserInterface.EditForm_Menu_Close;
            this.menuCloseBtn.Id = 16;
            this.menuCloseBtn.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4))));
            this.menuCloseBtn.Name = "menuCloseBtn";
            this.menuCloseBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCloseMenuBtnClicked);
            // 
            // editMenu
            // 
            this.editMenu.Caption = UserInterface.EditForm_Menu_Edit;
            this.editMenu.Id = 3;
            this.editMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.allStickyBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.allUnstickyBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)});
            this.editMenu.Name = "editMenu";
            // 
            // allStickyBtn
            // 
            this.allStickyBtn.Caption = UserInterface.EditForm_Menu_AllSticky;
            this.allStickyBtn.Description = UserInterface.EditForm_Menu_AllSticky_Description;
            this.allStickyBtn.Hint = UserInterface.EditForm_Menu_AllSticky_Hint;
            this.allStickyBtn.Id = 0;
            this.allStickyBtn.ImageIndex = 1;
            this.allStickyBtn.Name = "allStickyBtn";
            this.allStickyBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSetAllFieldsStickyMenuClick);
            // 
            // allUnstickyBtn
            // 
            this.allUnstickyBtn.Caption = UserInterface.EditForm_Menu_AllUnSticky;
            this.allUnstickyBtn.Description = UserInterface.EditForm_Menu_AllUnSticky_Description;
            this.allUnstickyBtn.Hint = UserInterface.EditForm_Menu_AllUnSticky_Hint;
            this.allUnstickyBtn.Id = 1;
            this.allUnstickyBtn.ImageIndex = 6;
            this.allUnstickyBtn.Name = "allUnstickyBtn";
            this.allUnstickyBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSetAllFieldsNotStickyMenuClick);
            // 
            // toolsMenu
            // 
            this.toolsMenu.Caption = UserInterface.EditForm_Menu_Tools;
            this.toolsMenu.Id = 4;
            this.toolsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                                   new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuIsbnLookupBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)});
            this.toolsMenu.Name = "toolsMenu";
            // 
            // menuIsbnLookupBtn
            // 
            this.menuIsbnLookupBtn.Caption = UserInterface.EditForm_Menu_ISBNLookup;
            this.menuIsbnLookupBtn.Description = UserInterface.EditForm_Menu_ISBNLookup_Description;
            this.menuIsbnLookupBtn.Hint = UserInterface.EditForm_Menu_ISBNLookup_Description;
            this.menuIsbnLookupBtn.Id = 13;
            this.menuIsbnLookupBtn.ImageIndex = 5;
            this.menuIsbnLookupBtn.Name = "menuIsbnLookupBtn";
            this.menuIsbnLookupBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnISBNMenuBtnClicked);
            // 
            // helpMenu
            // 
            this.helpMenu.Caption = UserInterface.EditForm_Menu_Help;
            this.helpMenu.Id = 5;
            this.helpMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(this.cmdHomeBaseHelpBtn),
                                                                                                  new DevExpress.XtraBars.LinkPersistInfo(this.menuAboutHomebase, true)});
            this.helpMenu.Name = "helpMenu";
            // 
            // cmdHomeBaseHelpBtn
            // 
            this.cmdHomeBaseHelpBtn.Caption = UserInterface.Menu_HomeBase3Help;
            this.cmdHomeBaseHelpBtn.Id = 21;
            this.cmdHomeBaseHelpBtn.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.cmdHomeBaseHelpBtn.Name = "cmdHomeBaseHelpBtn";
            this.cmdHomeBaseHelpBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHomeBaseHelpClicked);
            // 
            // menuAboutHomebase
            // 
            this.menuAboutHomebase.Caption = UserInterface.EditForm_Menu_AboutHomeBase;
            this.menuAboutHomebase.Id = 15;
            this.menuAboutHomebase.Name = "menuAboutHomebase";
            // 
            // toolbarMenu
            // 
            this.toolbarMenu.BarName = "Toolbar";
            this.toolbarMenu.DockCol = 0;
            this.toolbarMenu.DockRow = 1;
            this.toolbarMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolbarMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuSaveBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuSaveAndNewBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuSaveAndCloneBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuDeleteBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.allStickyBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.allUnstickyBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuIsbnLookupBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                                                                                                     new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.priceCompareBtn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.toolbarMenu.OptionsBar.AllowQuickCustomization = false;
            this.toolbarMenu.OptionsBar.DrawDragBorder = false;
            this.toolbarMenu.OptionsBar.UseWholeRow = true;
            this.toolbarMenu.Text = "Toolbar";
            // 
            // priceCompareBtn
            // 
            this.priceCompareBtn.Caption = "Price Comparison";
            this.priceCompareBtn.Description = "Compare prices on SolteBex";
            this.priceCompareBtn.Hint = "Compare prices on SolteBex";
            this.priceCompareBtn.Id = 22;
            this.priceCompareBtn.ImageIndex = 7;
            this.priceCompareBtn.Name = "priceCompareBtn";
            // 
            // barDockControlTop
            // 
            this.toolTipController.SetSuperTip(this.barDockControlTop, null);
            // 
            // barDockControlBottom
            // 
            this.toolTipController.SetSuperTip(this.barDockControlBottom, null);
            // 
            // barDockControlLeft
            // 
            this.toolTipController.SetSuperTip(this.barDockControlLeft, null);
            // 
            // barDockControlRight
            // 
            this.toolTipController.SetSuperTip(this.barDockControlRight, null);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "print.png");
            this.imageList1.Images.SetKeyName(1, "sticky.png");
            this.imageList1.Images.SetKeyName(2, "clone.png");
            this.imageList1.Images.SetKeyName(3, "delete.png");
            this.imageList1.Images.SetKeyName(4, "save.png");
            this.imageList1.Images.SetKeyName(5, "ISBN_search.png");
            this.imageList1.Images.SetKeyName(6, "remove_sticky.png");
            this.imageList1.Images.SetKeyName(7, "price.png");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.controlNavigator1);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.btnSave);
            this.panelControl1.Controls.Add(this.sendToSolteBexCheckEdit);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 610);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(782, 33);
            this.toolTipController.SetSuperTip(this.panelControl1, null);
            this.panelControl1.TabIndex = 8;
            // 
            // spellChecker1
            // 
            spellChecker1.CheckAsYouTypeOptions.CheckControlsInParentContainer = true;
            this.spellChecker1.Culture = new System.Globalization.CultureInfo("en-US");
            this.spellChecker1.SpellCheckMode = DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType;
            // 
            // BaseEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 643);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "BaseEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.toolTipController.SetSuperTip(this, null);
            this.Text = "BaseEditForm";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
