/*
 * Binds one MetaField to a search-filter editor control and turns that control's own change events
 * into a single FilterValueChanged event, raised with the adapter as its argument. The constructor
 * sets the control up by its runtime type and subscribes OnFilterControlEditValueChanged, which
 * calls FireFilterChanged. The setup covers the list type, the client grid, a three-state check
 * box, numeric masks and a length limit. ClearFilter puts the control back to its empty state by
 * the same kind of type test, and Height reads the control's current height.
 */
using System;
using System.Windows.Forms;

using HomeBase.Utilities;
using HomeBase.UI.EditControls;

using DevExpress.XtraEditors;


namespace HomeBase.DataModel.MetaData
{
    public class FilterFieldAdapter : FieldAdapter
    {
        /// <summary>
        /// The editor passed to the constructor, and the only place it is stored; each adapter sets
        /// up and listens to exactly this one control.
        /// </summary>
        private Control _filterControl;
        /// <summary>
        /// Backing delegate for FilterValueChanged; it stays null until a handler is added, which
        /// is why FireFilterChanged checks it before invoking.
        /// </summary>
        private FilterValueChangedHandler _filterChanged;

        public FilterFieldAdapter(MetaField field, Control filterControl)
            : base(field)
        {
            _filterControl = filterControl;
            InitializeControlPoperties();
        }

        public Control FilterControl
        {
            get { return _filterControl; }
        }

        public event FilterValueChangedHandler FilterValueChanged
        {
            add { _filterChanged += value; }
            remove { _filterChanged -= value; }
        }

        private void FireFilterChanged()
        {
            if (_filterChanged != null)
            {
                _filterChanged(this);
            }
        }

        /// <summary>
        /// Resets the control by its runtime type, and a control of none of the listed types is
        /// left as it is. BaseEdit is tested first, so any editor deriving from it takes that
        /// branch, and the later branches only apply to controls outside that hierarchy. For the
        /// three-state CheckEdit set up below, a null EditValue is the grayed state.
        /// </summary>
        public void ClearFilter()
        {
            Control ctrl = _filterControl;

            if (ctrl is BaseEdit)
                (ctrl as BaseEdit).EditValue = null;
            else if (ctrl is ListItemDropDownEdit)
                (ctrl as ListItemDropDownEdit).EditValue = null;
            else if (ctrl is ClientLookupEdit)
                (ctrl as ClientLookupEdit).EditValue = null;                
            else if (ctrl is DateMinMaxEdit)
            {
                DateMinMaxEdit mmEdit = ctrl as DateMinMaxEdit;
                mmEdit.ClearMinMax();
            }
            else if (ctrl is MinMaxEdit)
            {
                MinMaxEdit mmEdit = ctrl as MinMaxEdit;
                mmEdit.ClearMinMax();
            }
            else if (ctrl is ListingStatusDropDownEdit)
                (ctrl as ListingStatusDropDownEdit).EditValue = null;
        }

        /// <summary>
        /// Runs once from the constructor, so Field must already be set by the base constructor.
        /// Each branch prepares one kind of editor and subscribes its change event to
        /// OnFilterControlEditValueChanged, the only path by which edits reach FilterValueChanged.
        /// A control of any other type gets no setup and never raises the event.
        /// </summary>
        private void InitializeControlPoperties()
        {
            if (FilterControl is ListItemDropDownEdit)
            {
                ListItemDropDownEdit lu = (ListItemDropDownEdit)FilterControl;
                // The field must carry a lookup type, because LookupTypeBelravelCode reads its value
                // directly.
                lu.SetInitialListType(HomeBaseApp.Model.Lists.getListTypeByBelravelCode(Field.LookupTypeBelravelCode));
                lu.EditValueChanged += new EventHandler(OnFilterControlEditValueChanged);
            }

            if (FilterControl is ClientLookupEdit)
            {
                ClientLookupEdit clu = (ClientLookupEdit)FilterControl;
                clu.InFilterMode = true;
                clu.InitializeClientGrid();

                clu.EditValueChanged += new EventHandler(OnFilterControlEditValueChanged);
            }
            else if (FilterControl is CheckEdit)
            {
                CheckEdit ck = (CheckEdit)FilterControl;
                // The three states map to true, false and null, so besides filtering on true or
                // false the box can hold null, which is also what ClearFilter sets.
                ck.Properties.AllowGrayed = true;
                ck.Properties.ValueChecked = true;
                ck.Properties.ValueUnchecked = false;
                ck.Properties.ValueGrayed = null;
                ck.Properties.Caption = Field.DisplayName;  //label system not hooked up to checkbox...does this instead
                ck.EditValueChanged += new EventHandler(OnFilterControlEditValueChanged);
            }
            else if (FilterControl is DateMinMaxEdit)
            {
                DateMinMaxEdit dt = (DateMinMaxEdit)FilterControl;
                // The min/max editors report through EitherValueChanged, so a change to either
                // bound raises one filter change.
                dt.EitherValueChanged += new EventHandler(OnFilterControlEditValueChanged);
            }
            else if (FilterControl is MinMaxEdit)
            {
                MinMaxEdit mm = (MinMaxEdit)FilterControl;

                // The numeric mask string comes from the field's type, the same source MetaTable
                // uses for grid column formats.
                mm.SetMask(DevExpress.XtraEditors.Mask.MaskType.Numeric, MaskUtil.GetMaskForMetaFieldType(Field.FieldType));

                mm.EitherValueChanged += new EventHandler(OnFilterControlEditValueChanged);
            }
            else if (FilterControl is TextEdit)
            {
                TextEdit te = (TextEdit)FilterControl;
                // StringMaxSize is 0 for every non-string type and for strings with no known size,
                // so the length limit is only applied when a positive size exists.
                if (Field.StringMaxSize > 0)
                    te.Properties.MaxLength = Field.StringMaxSize;
                if (MaskUtil.IsNumericField(Field.FieldType))
                {
                    // Numeric field types get a numeric mask that shows '0' placeholders, does not
                    // save literals and is also used as the display format.
                    te.Properties.Mask.EditMask = MaskUtil.GetMaskForMetaFieldType(Field.FieldType);
                    te.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    te.Properties.Mask.PlaceHolder = '0';
                    te.Properties.Mask.SaveLiteral = false;
                    te.Properties.Mask.ShowPlaceHolders = true;
                    te.Properties.Mask.UseMaskAsDisplayFormat = true;
                }

                te.EditValueChanged += new EventHandler(OnFilterControlEditValueChanged);
            }
            else if (FilterControl is ListingStatusDropDownEdit)
            {
                ListingStatusDropDownEdit ls = (ListingStatusDropDownEdit)FilterControl;
                ls.EditValueChanged += new EventHandler(OnFilterControlEditValueChanged);
            }
        }
         
        private void OnFilterControlEditValueChanged(object sender, EventArgs e)
        {
            FireFilterChanged();
        }

        #region Advanced Search Support

        /// <summary>
        /// Read from the control on each call, so it follows any resizing done after construction.
        /// </summary>
        public int Height
        {
            get { return _filterControl.Height; }
        }
        #endregion

    }
}
