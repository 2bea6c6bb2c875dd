/*
 * Edits a whole-number quantity in a spin editor that carries an extra sold button. After
 * InitializeControlProperties the value is bounded from 0 to 9999, and null input is allowed only
 * when multi-edit is likely. The button-click handler lowers the value by one without going under
 * 0, and the value-changing handler disables the sold button while the new value is 0. As in the
 * numeric control, an empty editor in multi-edit reads as the adapter's conflicted placeholder,
 * and writing that placeholder clears the editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

using HomeBase.DataModel.MetaData;
using HomeBase.ResourceFiles;
using log4net;

namespace HomeBase.UI.EditControls
{
    public partial class HBSpinEditControl : HBEditControl
    {
        /// <summary>
        /// Kept as a field so the value-changing handler can enable or disable it.
        /// </summary>
        private EditorButton soldButton;

        public HBSpinEditControl()
        {
            InitializeComponent();
            
            // Added after the button the designer creates, so it is the second entry in the button
            // collection.
            soldButton = new EditorButton(ButtonPredefines.Ellipsis);
            soldButton.Caption = UserInterface.Listing_SoldButton;
            soldButton.ToolTip = UserInterface.Listing_SoldButton_Hint;
            EditorButtonCollection buttons = spinEdit.Properties.Buttons;
            buttons.Add(soldButton);

            spinEdit.ButtonClick += new ButtonPressedEventHandler(OnSpinEditButtonClicked);
            spinEdit.EditValueChanging += new ChangingEventHandler(OnSpinEditValueChanging);
        }

        void OnSpinEditValueChanging(object sender, ChangingEventArgs e)
        {
            // A null new value, possible only when null input is allowed, leaves the button state
            // as it was.
            if (e.NewValue != null)
            {
                int newVal = 0;

                //Catch the case where the value being entered causes a conversion exception (i.e. "a")
                try
                {
                    // For example, a new value of 3 keeps the button enabled, while 0 disables it.
                    newVal = Convert.ToInt32(e.NewValue);
                }
                catch (InvalidCastException)
                {
                    newVal = 0;
                }

                //Can't sell fewer than 1, disable the button if this would cause us to drop below
                // zero
                soldButton.Enabled = !(newVal == 0);
            }
        }

        void OnSpinEditButtonClicked(object sender, ButtonPressedEventArgs e)
        {
            if (EditValue != null)
            {
                int quantity;
                //Catch the case where the value being entered causes a conversion exception (i.e. "a")
                try
                {
                    // Reads through the EditValue property rather than the spin editor directly,
                    // so the multi-edit mapping applies.
                    quantity = Convert.ToInt32(EditValue);
                }
                catch (InvalidCastException)
                {
                    quantity = 0;
                }

                // For example, 5 becomes 4, while 0 or any negative value is set to 0, so a click
                // never goes under zero.
                if (quantity > 0)
                {
                    EditValue = quantity - 1;
                }
                else
                {
                    EditValue = 0;
                }
            }
        }

        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);
            // Matches the numeric control: an empty box is allowed only where it can stand for the
            // conflicted placeholder.
            spinEdit.Properties.AllowNullInput = mostLikelyMultiEdit ? DefaultBoolean.True : DefaultBoolean.False;

            // Integer-only values match the Convert.ToInt32 handling in both event handlers.
            spinEdit.Properties.IsFloatValue = false;
            spinEdit.Properties.MinValue = 0;
            spinEdit.Properties.MaxValue = 9999; 
        }

        public override void SetEditorApppearance(Color backColor)
        {
            spinEdit.Properties.Appearance.BackColor = backColor;
            spinEdit.Properties.Appearance.BackColor2 = Color.Empty;
            spinEdit.Properties.Appearance.Options.UseBackColor = true;
        }

        public override object EditValue
        {
            get
            {
                // Outside multi-edit a null editor value is returned as null.
                if (MultiEdit && spinEdit.EditValue == null)
                {
                    return BoundFieldAdapter.GetConflictedPlaceholder(Field);
                }

                return spinEdit.EditValue;
            }
            set
            {
                // The reverse of the getter, so the placeholder survives a write followed by a
                // read.
                if (MultiEdit && BoundFieldAdapter.GetConflictedPlaceholder(Field).Equals(value))
                {
                    spinEdit.EditValue = null;
                }
                else
                {
                    spinEdit.EditValue = value;
                }
            }
        }

        public override void SetEditable(bool editable)
        {
            // Only Enabled is toggled; the bounds and the sold button are left untouched.
            spinEdit.Enabled = editable;
        }

        public override void SetMultiEditMode(bool inMultiEditMode)
        {
        }
    }
}
