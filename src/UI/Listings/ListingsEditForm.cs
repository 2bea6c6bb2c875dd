/*
 * Editing form for Listing objects. It gives the meta edit base its detail helper, its type
 * caption, its title, a print preview of the current item and a price-comparison dialog. The ISBN
 * lookup lives in a static method so that another form can reuse it. That method reaches each
 * editor through a function that returns null when the form has no editor for a field.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.SoltebexServices;
using HomeBase.SoltebexServices.ISBNLookupWebService;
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
            // Passes FormatTitle the InventoryId field name together with the multi-edit, add and
            // edit captions. FormatTitle decides which caption is used.
            return FormatTitle("InventoryId", ResourceFiles.UserInterface.Listings_ListingsInMultiEdit,
                ResourceFiles.UserInterface.Listings_AddListing, ResourceFiles.UserInterface.Listings_EditListing);
        }

        protected override void PrintCurrentItem(XPObject objectToPrint)
        {
            ListingEditScreenReport report = new ListingEditScreenReport();
            // The report takes a list, so the single item is wrapped in a one-element list.
            report.InitializeReport(new List<XPObject> { objectToPrint });
            report.ShowPreviewDialog();
        }

        /// <summary>
        /// Looks the ISBN in the editor up in the Soltebex catalogue and copies the first entry into
        /// the fields chosen in the ISBN lookup options; with overwrite protection filled fields stay.
        /// </summary>
        protected override void LaunchIsbnLookupForm()
        {
            LookupIsbn(this, GetEditorAdapterForField);
        }

        /// <summary>
        /// The lookup itself, shared with the want edit form; fields the form lacks are skipped.
        /// </summary>
        internal static void LookupIsbn(IWin32Window owner, Func<string, FieldEditorAdapter> editorFor)
        {
            FieldEditorAdapter isbnEditor = editorFor("PrimaryIdent");
            // If the editor's value is null, Convert.ToString returns an empty string. A blank or
            // whitespace-only ISBN therefore takes the same message path as a missing ISBN editor.
            string isbn = isbnEditor == null ? null : Convert.ToString(isbnEditor.EditValue).Trim();
            if (string.IsNullOrEmpty(isbn))
            {
                XtraMessageBox.Show(owner, ResourceFiles.ErrorMessages.ISBNLookup_Error_InvalidISBN, ResourceFiles.ErrorMessages.ISBNLookup_Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ISBNLookupResult result = SoltebexService.FindBooksByIsbnSoltebex(isbn);
            // Success needs an error-free result and at least one catalogue entry. When the call
            // succeeds but finds no entries, the message chosen below is the general invalid-ISBN
            // text.
            if (result.ServiceResult != BelravelServiceResult.NoError || result.CatalogEntries == null || result.CatalogEntries.Count == 0)
            {
                // A user cancellation maps to the no-token message and a service error maps to the
                // service-unavailable message. Every other case shows the invalid-ISBN message.
                string message = result.ServiceResult == BelravelServiceResult.UserCancelled ? ResourceFiles.ErrorMessages.ISBNLookup_Error_NoToken
                    : result.ServiceResult == BelravelServiceResult.ErrorOccured ? ResourceFiles.ErrorMessages.ISBNLookup_Error_ServiceUnavailable : ResourceFiles.ErrorMessages.ISBNLookup_Error_Invalid;
                XtraMessageBox.Show(owner, message, ResourceFiles.ErrorMessages.ISBNLookup_Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only the first catalogue entry is used, even when the service returns several.
            Listing found = result.CatalogEntries[0];
            SettingsService settings = HomeBaseApp.Model.Settings;
            // The overwrite protection setting counts as on when it is missing.
            bool protect = settings.GetBoolValueOrDefault(SettingConstants.SETTING_ISBN_OVERWRITEPROTECTION, true);
            // The fields offered on the ISBN lookup options page.
            foreach (string field in new[] { "PrimaryIdent", "MfgName", "Keywords", "Language", "PrimaryName", "PageCount", "PrimaryCreator", "Volume", "MfgYear", "MfgPlace", "Edition", "Illustrator", "BindingType" })
            {
                FieldEditorAdapter editor = editorFor(field);
                object value = found.GetMemberValue(field);
                // A field is skipped when the form has no editor for it, when the found entry has
                // no value for it, or when its per-field lookup setting is off. Each per-field
                // setting also defaults to on.
                if (editor == null || value == null || !settings.GetBoolValueOrDefault(SettingsService.MakeStickyISBNLookupSetting(field), true)) continue;
                // With protection on, an editor whose text is non-empty keeps its value. For
                // example, a Language editor that already holds text is left unchanged, while an
                // empty one receives the catalogue value.
                if (protect && editor.EditValue != null && Convert.ToString(editor.EditValue).Length > 0) continue;
                editor.EditValue = value;
            }
        }

        /// <summary>
        /// Opens the price dialog for the object currently shown. The dialog disposes itself after
        /// it closes. Nothing happens when no object is current.
        /// </summary>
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
