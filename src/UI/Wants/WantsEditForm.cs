/*
 * Adapts the generic metadata edit form to Want objects. The base form calls these overrides to
 * get the edited type, a wants detail helper, the object type name and the window title. Printing
 * shows a want report preview for the current object, and ISBN lookup reuses the listings form's
 * static lookup.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Reports;

namespace HomeBase.UI.Wants
{
    /// <summary>
    /// Detail editor for one or several wants.
    /// </summary>
    public class WantsEditForm : MetaEditForm
    {
        protected override Type EditedType { get { return typeof(Want); } }

        protected override DetailEditHelper GetCurrentEditHelper()
        {
            return new WantsDetailEditHelper();
        }

        protected override string GetEditObjectType()
        {
            return ResourceFiles.UserInterface.General_Want;
        }

        protected override string GetFormTitleText()
        {
            return FormatTitle("WantId", ResourceFiles.UserInterface.Wants_WantsInMultiEdit,
                ResourceFiles.UserInterface.Wants_AddWant, ResourceFiles.UserInterface.Wants_EditWant);
        }

        protected override void PrintCurrentItem(XPObject objectToPrint)
        {
            WantEditScreenReport report = new WantEditScreenReport();
            // InitializeReport takes a list, so the single object is wrapped in a one-item list.
            report.InitializeReport(new List<XPObject> { objectToPrint });
            report.ShowPreviewDialog();
        }

        protected override void LaunchIsbnLookupForm()
        {
            // The editor-lookup delegate is passed so the shared lookup can fill this form's
            // fields.
            HomeBase.UI.Listings.ListingsEditForm.LookupIsbn(this, GetEditorAdapterForField);
        }
    }
}
