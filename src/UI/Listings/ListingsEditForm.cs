using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Reports;

namespace HomeBase.UI.Listings
{
    /// <summary>
    /// Detail editor for one or several listings.
    /// </summary>
    public class ListingsEditForm : MetaEditForm
    {
        protected override Type EditedType { get { return typeof(Listing); } }

        protected override DetailEditHelper GetCurrentEditHelper()
        {
            return new ListingsDetailEditHelper();
        }

        protected override string GetEditObjectType()
        {
            return ResourceFiles.UserInterface.General_Listing;
        }

        protected override string GetFormTitleText()
        {
            return FormatTitle("InventoryId", ResourceFiles.UserInterface.Listings_ListingsInMultiEdit,
                ResourceFiles.UserInterface.Listings_AddListing, ResourceFiles.UserInterface.Listings_EditListing);
        }

        protected override void PrintCurrentItem(XPObject objectToPrint)
        {
            ListingEditScreenReport report = new ListingEditScreenReport();
            report.InitializeReport(new List<XPObject> { objectToPrint });
            report.ShowPreviewDialog();
        }

        protected override void OnPriceComparisonClicked(object sender, EventArgs e)
        {
            XPObject current = GetCurrentObject();
            if (current != null)
            {
                new PricePartner().ShowPricePartner(this, new List<XPObject> { current });
            }
        }
    }
}
