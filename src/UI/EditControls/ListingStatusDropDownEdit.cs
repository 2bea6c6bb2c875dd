/*
 * Offers a three-choice listing status filter (all, for sale and sold out) in a lookup editor and
 * exposes the choice as a string, with the all choice reported and accepted as null. Change
 * notifications are forwarded directly from the inner editor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using HomeBase.ResourceFiles;
using HomeBase.Utilities;

namespace HomeBase.UI.EditControls
{
    public partial class ListingStatusDropDownEdit : XtraUserControl
    {
        public ListingStatusDropDownEdit()
        {
            InitializeComponent();

            List<string> values = new List<string>();
            values.Add(UserInterface.Listings_Filter_Status_All);
            values.Add(UserInterface.Listings_ForSale);
            values.Add(UserInterface.Listings_SoldOut);
            
            lookUpEdit1.Properties.DataSource = values;
            // Starts on the all choice, so EditValue reads null until the user picks another
            // status.
            lookUpEdit1.EditValue = UserInterface.Listings_Filter_Status_All;
        }

        public string EditValue
        {
            get
            {
                // For example, selecting for sale returns that text, while all or an empty value
                // returns null.
                string val = (string) lookUpEdit1.EditValue;

                if (StringEval.HasValue(val)
                    && !StringEval.IsEqual(val, UserInterface.Listings_Filter_Status_All))
                {
                    return val;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Null or empty input selects the all entry again, the reverse of the getter.
                lookUpEdit1.EditValue = StringEval.HasValue(value) ? value : UserInterface.Listings_Filter_Status_All;
            }
        }

        public event EventHandler EditValueChanged
        {
            // Handlers are attached to the inner editor, so the sender they receive is the lookup
            // editor, not this control.
            add { lookUpEdit1.EditValueChanged += value; }
            remove { lookUpEdit1.EditValueChanged -= value; }
        }
    }
}
