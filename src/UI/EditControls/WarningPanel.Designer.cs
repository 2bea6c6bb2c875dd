using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.Utilities;
using HomeBase.ResourceFiles;
using System.Drawing;

namespace HomeBase.UI.EditControls {
    public class WarningPanel: DevExpress.XtraEditors.XtraUserControl {

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl panelImage;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.LabelControl picLabel;
        private DevExpress.XtraEditors.PanelControl panelMain;

        public WarningPanel() {
            InitializeComponent();

            this.panelImage.Visible = false;
            _currentImage = PanelImages.None;
        }
        #region Fields

        public enum DataTypes { Any, Int, Double, DateTime }

        public string DataTypeErrorMsg {
            get { return _dataTypeMsg; } set { _dataTypeMsg = value; }
        }

        public delegate void CustomValidationEventHandler(object sender, CustomValidationEventArgs args);
        public class CustomValidationEventArgs : System.EventArgs {
            public ErrorLevels ErrorLevel = ErrorLevels.NoError;
            public string ErrorText;
            public Control EditControl;
            public CustomValidationEventArgs(ErrorLevels errLevel, Control c) {
                ErrorLevel = errLevel;
                this.EditControl = c;
            }
        }


        private CustomValidationEventHandler _customValidate;
        public event CustomValidationEventHandler CustomValidation {
            add { _customValidate += value; }
            remove { _customValidate -= value; }
        }


        private EventHandler _editValueChanged;
        public event EventHandler EditValueChanged {
            add { _editValueChanged += value; }
            remove { _editValueChanged -= value; }

        }

        private EventHandler _preValidationEditValueChanged;
        public event EventHandler PreValidationEditValueChanged {
            add { _preValidationEditValueChanged += value; }
            remove { _preValidationEditValueChanged -= value; }

        }

        private ErrorLevels _dataTypeLevel = ErrorLevels.Error;

        public ErrorLevels DataTypeCheckErrorLevel {
            get { return _dataTypeLevel; }
            set { _dataTypeLevel = value; }
        }

        private DataTypes _allowedType = DataTypes.Any;

        public DataTypes DataTypeAllowed {
            get {
                return _allowedType;
            } set {
                _allowedType = value;
            }
        }

        private PanelImages _currentImage = PanelImages.None;
        public string ImageToolTip {
            set { picLabel.SuperTip = TooltipUtil.CreateSuperTip(value); }
        }

        private Control _currentControl = null;

        private string _dataTypeMsg = ErrorMessages.WarningPanel_DoesNotMatchType;
        private string _fieldName = string.Empty;

        private readonly string _customMsg = ErrorMessages.WarningPanel_DidNotPassValidation;

        private bool _ignoreValidationUntilEdit = false;
        private bool _editFlag = false;

        public bool IgnoreValidationCheckUntilEdit {
            get {
                return _ignoreValidationUntilEdit;
            } set {
                _ignoreValidationUntilEdit = value;

                if (_ignoreValidationUntilEdit) {
                    ClearEditFlag();
                }
                CheckValidation();
            }
        }

        public void ClearEditFlag() {
            _editFlag = false;
        }

        private DevExpress.XtraLayout.LayoutControl FindParentLayout() {
            System.Windows.Forms.Control parent = this;

            while (parent != null) {
                parent = parent.Parent;
                if (parent is DevExpress.XtraLayout.LayoutControl) {
                    return parent as DevExpress.XtraLayout.LayoutControl;
                }
            }


            return null;

        }
        /// <summary>
        /// gets the field name.  if the layout item has the same name as the field name.  Use the item's label.
        /// </summary>
        public string FieldName {
            get {

                DevExpress.XtraLayout.LayoutControl parentLayout = FindParentLayout();

                if (parentLayout != null) {
                    DevExpress.XtraLayout.LayoutControlItem ctrlItem = parentLayout.GetItemByControl(this);
                    if (ctrlItem != null && _fieldName == ctrlItem.Name) {
                        return CleanUpLabel(ctrlItem.Text);
                    }
                }

                return _fieldName;

            }
            set {
                _fieldName = value;
            }
        }

        private static string CleanUpLabel(string label) {
            if (label.EndsWith(":")) {
                label = label.Substring(0, label.Length - 1);
            }
            return label;
        }

        public PanelImages CurrentImage {
            get { return _currentImage; }
            set {
                switch (value) {
                    case PanelImages.None:
                        picLabel.Appearance.ImageIndex = -1; break;
                    case PanelImages.Error:
                        picLabel.Appearance.ImageIndex = 0; break;
                    case PanelImages.Stop:
                        picLabel.Appearance.ImageIndex = 1; break;
                    case PanelImages.Warn:
                        picLabel.Appearance.ImageIndex = 2; break;
                    case PanelImages.Info:
                        picLabel.Appearance.ImageIndex = 3; break;
                    default: picLabel.Appearance.ImageIndex = -1; break;
                }

                this.panelImage.Visible = (value != PanelImages.None);

                _currentImage = value;
            }
        }

        public Control CurrentControl {
            get { return _currentControl; }
            set {
                if (_currentControl != null && _currentControl != value) {
                    if (_currentControl.Parent == this.panelMain) {
                        _currentControl.Dock = DockStyle.None;
                        _currentControl.Parent = this.FindForm();
                    }
                }
                _currentControl = value;

                if (_currentControl != null) {
                    Width = _currentControl.Width;
                    Height = _currentControl.Height;

                    this.MaximumSize = _currentControl.MaximumSize;
                    this.MinimumSize = _currentControl.MinimumSize;

                    _currentControl.Parent = this.panelMain;
                    _currentControl.Left = 0;
                    _currentControl.Top = 0;
                    _currentControl.Dock = DockStyle.Fill;
                    _currentControl.Visible = true;

                } else {
                    this.MinimumSize = new System.Drawing.Size(20, 40);
                    this.MaximumSize = new System.Drawing.Size();
                }
            }
        }

        public DevExpress.Utils.AppearanceObject EditorAppearance {
            get {
                if (_currentControl is BaseEdit) {
                    return ((BaseEdit)_currentControl).Properties.Appearance;
                } else if (_currentControl is LookupListItemDropDownEdit) {
                    return ((LookupListItemDropDownEdit)_currentControl).EditorAppearance;
                } else if (_currentControl is LookupListItemCollectionEditor) {
                    return ((LookupListItemCollectionEditor)_currentControl).EditorAppearance;
                }
                else {
                    return null;
                }

            }
        }
        #endregion

        #region Event Handlers
        private void panelMain_ControlAdded(object sender, ControlEventArgs e) {
            e.Control.Validating += ValidateItem;
            e.Control.Validated += Control_Validated;

            if (e.Control is BaseEdit) {
                BaseEdit baseEdit = (BaseEdit)e.Control;
                baseEdit.InvalidValue += InvalidValueHandler;
                baseEdit.EditValueChanged += this.Control_EditValueChanged;
            } else if (e.Control is LookupListItemDropDownEdit) {
                LookupListItemDropDownEdit edit = (LookupListItemDropDownEdit)e.Control;
                edit.EditValueChanged += this.Control_EditValueChanged;
            } else if (e.Control is LookupListItemCollectionEditor) {
                LookupListItemCollectionEditor clb = (LookupListItemCollectionEditor)e.Control;
                clb.SelectionChanged += this.Control_EditValueChanged;
            } else if (e.Control is ClientLookupEdit) {
                ClientLookupEdit clb = (ClientLookupEdit)e.Control;
                clb.EditValueChanged += this.Control_EditValueChanged;
            }
            else if (e.Control is ListItemDropDownEdit) {
                ListItemDropDownEdit clb = (ListItemDropDownEdit)e.Control;
                clb.EditValueChanged += this.Control_EditValueChanged;
            }
            
            CheckValidation();
        }

        private EventHandler _validated;

        public event EventHandler EditValueFocusLossValidation {
            add { _validated += value; }
            remove { _validated -= value; }
        }

        private void Control_Validated(object sender, EventArgs e) {
            if (_validated != null) {
                _validated(sender, e);
            }
        }

        private void panelMain_ControlRemoved(object sender, ControlEventArgs e) {
            if (_currentControl == e.Control) {
                e.Control.Validating -= ValidateItem;
                e.Control.Validated -= Control_Validated;

                if (e.Control is BaseEdit) {
                    BaseEdit baseEdit = (BaseEdit)e.Control;
                    baseEdit.InvalidValue -= InvalidValueHandler;
                    baseEdit.EditValueChanged -= this.Control_EditValueChanged;
                } else if (e.Control is LookupListItemDropDownEdit) {
                    LookupListItemDropDownEdit edit = (LookupListItemDropDownEdit)e.Control;
                    edit.EditValueChanged -= this.Control_EditValueChanged;
                } else if (e.Control is LookupListItemCollectionEditor) {
                    LookupListItemCollectionEditor edit = (LookupListItemCollectionEditor)e.Control;
                    edit.SelectionChanged -= this.Control_EditValueChanged;
                } else if (e.Control is ClientLookupEdit) {
                    ClientLookupEdit clb = (ClientLookupEdit)e.Control;
                    clb.EditValueChanged -= this.Control_EditValueChanged;
                } else if (e.Control is ListItemDropDownEdit) {
                    ListItemDropDownEdit clb = (ListItemDropDownEdit)e.Control;
                    clb.EditValueChanged -= this.Control_EditValueChanged;
                }

                CurrentControl = null;
            }
        }

        public void CheckValidation() {
            if (_currentControl != null) {
                ValidateItem(_currentControl, new System.ComponentModel.CancelEventArgs(false));
            }
        }

        private void Control_EditValueChanged(object sender, EventArgs e) {
            _editFlag = true;

            if (_preValidationEditValueChanged != null) {
                _preValidationEditValueChanged(sender, e);
            }

            ValidateItem(sender, new System.ComponentModel.CancelEventArgs(false));

            if (_editValueChanged != null) {
                _editValueChanged(sender, e);
            }
        }

        private void ValidateItem(object sender, System.ComponentModel.CancelEventArgs e) {
            e.Cancel = false;

            if (!_editFlag && _ignoreValidationUntilEdit) {
                ImageToolTip = "";
                CurrentImage = PanelImages.None;
            } else if (_customValidate != null) {
                CustomValidationEventArgs args = new CustomValidationEventArgs(ErrorLevels.NoError, _currentControl);

                _customValidate(sender, args);

                SetWarningPanelForError(args.ErrorLevel, args.ErrorText);
            }
        }

        private void SetWarningPanelForError(ErrorLevels errorLevel, string errorText) {
            PanelImages image = PanelImages.None;

            string titleTooltip = string.Empty;
            string tooltipError = string.Empty;

            if (errorLevel != ErrorLevels.NoError) {
                image = FigureIcon(errorLevel, image);
                titleTooltip = AddToolTip(titleTooltip, string.Format(errorText ?? _customMsg, FieldName));
                if (StringEval.HasValue(FieldName) && StringEval.HasValue(this._customMsg)) {
                    tooltipError = string.Format(_customMsg, FieldName);
                }
            }

            this.CurrentImage = image;
            SetToolTip(tooltipError, titleTooltip);
        }

        private void SetToolTip(string tooltipTitle, string tooltipError) {
            if (StringEval.HasValue(tooltipError)) {
                this.picLabel.SuperTip = TooltipUtil.CreateSuperTip(tooltipTitle, tooltipError);
            } else {
                this.picLabel.SuperTip = TooltipUtil.CreateSuperTip(string.Empty);
            }
        }

        private static void InvalidValueHandler(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e) {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private static string AddToolTip(string tooltip, string newMsg) {
            if (!string.IsNullOrEmpty(tooltip)) {
                tooltip += ", ";
            }
            tooltip += newMsg;
            return tooltip;
        }

        private static PanelImages FigureIcon(ErrorLevels level, PanelImages current) {
            PanelImages errorImage = TranslateLevel(level);

            if (errorImage > current) {
                current = errorImage;
            }
            return current;
        }

        private static PanelImages TranslateLevel(ErrorLevels level) {
            return (PanelImages)level;
        }

        public ErrorLevels CurrentErrorLevel {
            get { return (ErrorLevels)CurrentImage; }
            set { CurrentImage = (PanelImages)value; }
        }
        #endregion
        #region Designer generated code

        private void WarningPanel_Resize(object sender, EventArgs e) {

        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningPanel));
            this.panelImage = new DevExpress.XtraEditors.PanelControl();
            this.picLabel = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelImage)).BeginInit();
            this.panelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panelImage
            // 
            this.panelImage.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelImage.Appearance.Options.UseBackColor = true;
            this.panelImage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.panelImage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelImage.Controls.Add(this.picLabel);
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelImage.Location = new System.Drawing.Point(30, 0);
            this.panelImage.Margin = new System.Windows.Forms.Padding(0);
            this.panelImage.MaximumSize = new System.Drawing.Size(20, 0);
            this.panelImage.MinimumSize = new System.Drawing.Size(20, 0);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(20, 20);
            this.panelImage.TabIndex = 0;
            // 
            // picLabel
            // 
            this.picLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.picLabel.Appearance.ImageIndex = 2;
            this.picLabel.Appearance.ImageList = this.imageCollection1;
            this.picLabel.Appearance.Options.UseBackColor = true;
            this.picLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.picLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLabel.Location = new System.Drawing.Point(0, 0);
            this.picLabel.Margin = new System.Windows.Forms.Padding(0);
            this.picLabel.Name = "picLabel";
            this.picLabel.Size = new System.Drawing.Size(20, 20);
            this.picLabel.TabIndex = 0;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // panelMain
            // 
            this.panelMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Appearance.Options.UseBackColor = true;
            this.panelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(30, 20);
            this.panelMain.TabIndex = 1;
            this.panelMain.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panelMain_ControlAdded);
            this.panelMain.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.panelMain_ControlRemoved);
            // 
            // WarningPanel
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelImage);
            this.MinimumSize = new System.Drawing.Size(50, 20);
            this.Name = "WarningPanel";
            this.Size = new System.Drawing.Size(50, 20);
            this.Resize += new System.EventHandler(this.WarningPanel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.panelImage)).EndInit();
            this.panelImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        public enum ErrorLevels { NoError, Info, Warn, Error, Stop }
        public enum PanelImages { None, Info, Warn, Error, Stop }
    }
}
