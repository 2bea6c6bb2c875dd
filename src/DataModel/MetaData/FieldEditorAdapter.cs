/*
 * Ties a field adapter to an on-screen edit control and its warning panel, and adds multi-edit
 * state on top of the sticky and bound values. The constructor sets up the control for the field
 * and subscribes to the panel's change, pre-validation, focus-loss and custom-validation events.
 * Those events drive recoloring, the EditValueChanged and EditValueValidatedAndLossFocus events,
 * and validation. Values move between the control, the bound object, another object and the sticky
 * value only when a Transfer method is called. Validation merges the field's rule results with an
 * overridable extra check and reports the most severe level, with all messages, to the panel.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using HomeBase.DataModel.FieldValidation;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.EditControls;
using HomeBase.Utilities;

#endregion

namespace HomeBase.DataModel.MetaData
{
    public class FieldEditorAdapter : StickyBoundFieldAdapter
    {
        public enum MultiEditModes
        {
            Off,
            HasValue,
            ConflictedValue
        }

        public delegate void AdapterEditValueChangeEventHandler(FieldEditorAdapter sender);

        /// <summary>
        /// The control holds the value being edited; the bound object does not change until a
        /// Transfer method or SetObjectValue writes to it.
        /// </summary>
        private HBEditControl editControl;
        private AdapterEditValueChangeEventHandler _editValueChangedEvent;
        private AdapterEditValueChangeEventHandler _editValueValidatedLossFocus;
        private MultiEditModes _multiMode = MultiEditModes.Off;

        public FieldEditorAdapter(MetaField field, HBEditControl aControl, bool someFormOfMultiEdit)
            : base(field)
        {
            editControl = aControl;
            editControl.InitializeControlProperties(field, someFormOfMultiEdit);
            InitializeWarningPanel(field);
        }

        /// <summary>
        /// Int fields accept integers, DateTime fields dates, and Double and Currency fields
        /// doubles; all others, including Decimal and Percent, accept any text. A type mismatch is
        /// raised at the Stop level.
        /// </summary>
        private void InitializeWarningPanel(MetaField field)
        {
            Panel.EditValueChanged += Control_EditValueChanged;
            Panel.PreValidationEditValueChanged += Control_PreValidationEditValueChanged;
            Panel.EditValueFocusLossValidation += Control_EditValueFocusLossValidation;
            Panel.CustomValidation += wp_CustomValidation;

            if (field.FieldType == MetaFieldTypes.Int32 || field.FieldType == MetaFieldTypes.Int64)
            {
                Panel.DataTypeAllowed = WarningPanel.DataTypes.Int;
            }
            else if (field.FieldType == MetaFieldTypes.DateTime)
            {
                Panel.DataTypeAllowed = WarningPanel.DataTypes.DateTime;
            }
            else if (field.FieldType == MetaFieldTypes.Double || field.FieldType == MetaFieldTypes.Currency)
            {
                Panel.DataTypeAllowed = WarningPanel.DataTypes.Double;
            }
            else
            {
                Panel.DataTypeAllowed = WarningPanel.DataTypes.Any;
            }
            Panel.DataTypeCheckErrorLevel = WarningPanel.ErrorLevels.Stop;
            Panel.FieldName = field.DisplayName;
        }

        #region AutoComplete

        /// <summary>
        /// Autocomplete applies only to text edit controls; for any other control these methods
        /// return false, return an empty list, or do nothing.
        /// </summary>
        public bool IsAutoCompleteEnabled()
        {
            if (editControl is HBTextEditControl)
            {
                HBTextEditControl textControl = (HBTextEditControl)editControl;
                return textControl.IsAutoCompleteEnabled();
            }
            return false;
        }

        public List<string> GetAutoCompleteHistory()
        {
            if (editControl is HBTextEditControl)
            {
                HBTextEditControl textControl = (HBTextEditControl)editControl;
                return textControl.GetAutoCompleteHistory();
            }
            return new List<string>();
        }

        public void SetAutoCompleteHistory(IList autoCompletHistory)
        {
            if (editControl is HBTextEditControl)
            {
                HBTextEditControl textControl = (HBTextEditControl)editControl;
                textControl.SetAutoCompleteHistory(autoCompletHistory);
            }
        }

        #endregion

        #region Control State

        /// <summary>
        /// The warning panel belongs to the edit control; the adapter only subscribes to it and
        /// sets its options.
        /// </summary>
        public WarningPanel Panel
        {
            get { return editControl.WarningPanel; }
        }

        public void SetControlEditable(bool canEditField)
        {
            editControl.SetEditable(canEditField);
        }

        /// <summary>
        /// True when the control's value differs from the bound object's value under the field's
        /// SafeCompare rules, so an empty editor over a stored 0 is not dirty.
        /// </summary>
        public bool IsDirty
        {
            get { return !IsObjectValueSameAs(EditValue, _multiMode != MultiEditModes.Off); }
        }

        /// <summary>
        /// Passes whether multi-edit is on to the sticky comparison.
        /// </summary>
        public virtual bool IsObjectValueSameAsSticky()
        {
            return base.IsObjectValueSameAsSticky(_multiMode != MultiEditModes.Off);
        }

        /// <summary>
        /// Entering any multi-edit mode makes the panel ignore validation until the user edits,
        /// puts the control into multi-edit display, and recolors it.
        /// </summary>
        public MultiEditModes MultiEditMode
        {
            get { return _multiMode; }
            set
            {
                _multiMode = value;
                Panel.IgnoreValidationCheckUntilEdit = (_multiMode != MultiEditModes.Off);
                editControl.SetMultiEditMode(_multiMode != MultiEditModes.Off);
                if (IsLookupListItem)
                {
                    editControl.SetMultiEditMode(_multiMode != MultiEditModes.Off);
                }
                else if (Field.FieldType == MetaFieldTypes.Boolean)
                {
                    editControl.SetMultiEditMode(_multiMode != MultiEditModes.Off);
                }
                UpdateMultiEditColors();
            }
        }

        /// <summary>
        /// Outside multi-edit the editor is white. In multi-edit a dirty value is salmon in either
        /// mode; otherwise HasValue is white and ConflictedValue is light goldenrod yellow.
        /// </summary>
        public void UpdateMultiEditColors()
        {
            if (_multiMode != MultiEditModes.Off)
            {
                if (IsDirty)
                {
                    editControl.SetEditorApppearance(Color.LightSalmon);
                }
                else if (_multiMode == MultiEditModes.HasValue)
                {
                    editControl.SetEditorApppearance(Color.White);
                }
                else if (_multiMode == MultiEditModes.ConflictedValue)
                {
                    editControl.SetEditorApppearance(Color.LightGoldenrodYellow);
                }
            }
            else
            {
                editControl.SetEditorApppearance(Color.White);
            }
        }

        #endregion

        #region Convert.To

        /// <summary>
        /// Critical maps to the panel's Stop level; any unknown level falls back to NoError.
        /// </summary>
        protected static WarningPanel.ErrorLevels ConvertFromMetaLevel(ValidationLevel level)
        {
            switch (level)
            {
                case ValidationLevel.NoError:
                    return WarningPanel.ErrorLevels.NoError;
                case ValidationLevel.Info:
                    return WarningPanel.ErrorLevels.Info;
                case ValidationLevel.Warn:
                    return WarningPanel.ErrorLevels.Warn;
                case ValidationLevel.Error:
                    return WarningPanel.ErrorLevels.Error;
                case ValidationLevel.Critical:
                    return WarningPanel.ErrorLevels.Stop;
            }
            return WarningPanel.ErrorLevels.NoError;
        }

        #endregion

        #region Transfer Functions

        /// <summary>
        /// Writes through SetObjectValue, so the editor value is coerced by FixType and throws if
        /// it cannot be converted.
        /// </summary>
        public void TransferFromEditorToObject()
        {
            SetObjectValue(EditValue);
        }

        /// <summary>
        /// Writes to the given object without changing which object this adapter is attached to.
        /// </summary>
        public void TransferFromEditorToAnotherObject(XPObject otherObject)
        {
            SetObjectValue(otherObject, EditValue);
        }

        public void TransferFromObjectToEditor()
        {
            EditValue = GetObjectValue();
        }

        /// <summary>
        /// The sticky value stores the editor value as it is, without FixType; coercion happens
        /// only when the sticky value is later written to an object.
        /// </summary>
        public void TransferFromEditorToSticky()
        {
            Sticky = EditValue;
        }

        public void TransferFromStickyToEditor()
        {
            EditValue = Sticky;
        }

        /// <summary>
        /// Reads straight from the given object through Field.GetValue, bypassing the attached
        /// object.
        /// </summary>
        public void TransferFromOtherObjectToSticky(XPObject copyFromObject)
        {
            Sticky = Field.GetValue(copyFromObject);
        }

        #endregion

        #region Events: EditValueChanged

        public event AdapterEditValueChangeEventHandler EditValueChanged
        {
            add { _editValueChangedEvent += value; }
            remove { _editValueChangedEvent -= value; }
        }

        private void Control_PreValidationEditValueChanged(object sender, EventArgs args)
        {
            if (_multiMode != MultiEditModes.Off && !IsDirty)
            {
                //in multi-edit mode.
                //since we now set the text to be an empty string,
                //this event comes before the eventual edit value changed event
                //check to see if the new value is an empty string and edit mode hasn't kicked in yet
                //if we clear the edit flag, then the later edit event will set it back true
                //if we leave it true, then if the person hadn't really edited the control, 
                // but just changed focus w/no change, we will treat it as an edit, which is what we want to avoid.
                Panel.ClearEditFlag();
            }
        }

        /// <summary>
        /// A dirty string value is proper-cased only when the enable.autopropercasing setting is on
        /// (it defaults to off); subscribers are notified afterwards whether or not anything
        /// changed.
        /// </summary>
        private void Control_EditValueFocusLossValidation(object sender, EventArgs e)
        {
            if ((EditValue is string) && (IsDirty))
            {
                if(HomeBaseApp.Model.Settings.GetBoolValueOrDefault("enable.autopropercasing",false))
                {
                    EditValue = StringUtil.ProperCase(EditValue as string);
                }
            }

            if (_editValueValidatedLossFocus != null)
                _editValueValidatedLossFocus.Invoke(this);
        }

        public event AdapterEditValueChangeEventHandler EditValueValidatedAndLossFocus
        {
            add { _editValueValidatedLossFocus += value; }
            remove { _editValueValidatedLossFocus -= value; }
        }
        
        /// <summary>
        /// Recolors before notifying subscribers, such as calculated adapters that recompute from
        /// this value.
        /// </summary>
        private void Control_EditValueChanged(object sender, EventArgs args)
        {
            UpdateMultiEditColors();
            if (_editValueChangedEvent != null)
                _editValueChangedEvent.Invoke(this);
        }

        #endregion

        #region Validation

        public void UpdateValidation()
        {
            Panel.CheckValidation();
            UpdateMultiEditColors();
        }

        public WarningPanel.ErrorLevels ValidationErrorLevel
        {
            get {return Panel.CurrentErrorLevel;}
        }

        /// <summary>
        /// Reads the value from the control passed in the validation args, trying the known control
        /// types in order, with BaseEdit first; an unknown control yields null, and strings are
        /// normalized through StringUtil.GetStringOrNull.
        /// </summary>
        private object GetEditValueFromControl(Control c)
        {
            object editvalue;
            if (c is BaseEdit)
            {
                editvalue = (c as BaseEdit).EditValue;
            }
            else if (c is LookupListItemDropDownEdit)
            {
                editvalue = (c as LookupListItemDropDownEdit).EditValue;
            }
            else if (c is LookupListItemCollectionEditor )
            {
                editvalue = (c as LookupListItemCollectionEditor).SelectedItems;
            }
            else if (c is ClientLookupEdit)
            {
                editvalue = (c as ClientLookupEdit).EditValue;
            }
            else if (c is ListItemDropDownEdit )
            {
                editvalue = (c as ListItemDropDownEdit).EditValue;
            }
            else
            {
                return null;
            }

            if (editvalue is string)
            {
                editvalue = StringUtil.GetStringOrNull(editvalue as string);
            }

            return editvalue;
        }

        /// <summary>
        /// Reads and writes the control directly, without FixType, so the value stays whatever type
        /// the control produces until it is transferred to an object.
        /// </summary>
        public object EditValue
        {
            get
            {
                return editControl.EditValue;
            }
            set
            {
                editControl.EditValue = value;
            }
        }


        
        #endregion

        #region Private: validation

        /// <summary>
        /// Hook for subclasses to add one extra result to custom validation; returning null adds
        /// nothing.
        /// </summary>
        protected virtual FieldValidationResult DoAdditionalValidation()
        {
            return null;
        }
        /// <summary>
        /// The reported level only rises: each failing result is mapped, and kept if its integer
        /// value is higher than the current one. Each message is appended on a new line, so
        /// existing text "A" plus a rule message "B" becomes "A", newline, "B".
        /// </summary>
        private void wp_CustomValidation(object sender, WarningPanel.CustomValidationEventArgs args)
        {
            object value = GetEditValueFromControl(args.EditControl);
            List<FieldValidationResult> results = CheckAllValidationRules(value);

            FieldValidationResult result = DoAdditionalValidation();
            if (result != null)
            {
                results.Add(result);
            }

            WarningPanel.ErrorLevels level;
            foreach (var rule in results)
            {
                level = ConvertFromMetaLevel(rule.ErrorLevel);
                if ((int)level > (int)args.ErrorLevel)
                {
                    args.ErrorLevel = level;
                }

                if (!StringEval.IsEmpty(args.ErrorText))
                {
                    args.ErrorText = string.Format("{0}{1}{2}",
                                                   args.ErrorText,
                                                   Environment.NewLine,
                                                   rule.ErrorMessage);
                } else
                {
                    args.ErrorText = rule.ErrorMessage;
                }
            }
        }
        #endregion
    }
}
