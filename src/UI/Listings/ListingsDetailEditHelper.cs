/*
 * Adapts the generic auto-increment detail editor to listings. New records come from the listings
 * model, get a default quantity and language, and take their InventoryId from the model's next
 * free number. It also tells the editor which menu buttons to show and when InventoryId may be
 * edited. Sticky settings and autocomplete history for listing fields are handed to the settings
 * service and the listings model.
 */
using System;
using System.Collections.Generic;
using HomeBase.UI.MetaModel;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using DevExpress.Xpo;

namespace HomeBase.UI.Listings
{
    public class ListingsDetailEditHelper : AutoIncDetailEditHelper
    {
        public ListingsDetailEditHelper() : base("autoinc.listing")
        {
        }

        public override bool ShowISBNLookupMenuButton
        {
            get
            {
                return true;
            }
        }

        public override bool ShowPriceComparisonMenuButtn
        {
	        get { return true;}
        }

        public override XPObject CreateNew()
        {
            return HomeBaseApp.Model.Listings.CreateNew();
        }

        public override void SetDefaultValues(XPObject newObject)
        {
            // Expects a Listing: any other object makes the cast yield null, and the next
            // assignment then throws. The listing defaults are set before the base defaults run.
            Listing newListing = newObject as Listing;
            newListing.Quantity = 1;
            newListing.Language = GetDefaultLanguage();

            base.SetDefaultValues(newObject);
        }

        public override bool AreDefaultValuesUnchanged(Dictionary<string, FieldEditorAdapter> adaptersByFieldName)
        {
            // Returns true as soon as any one of quantity, language or listing type still holds
            // its default. The indexer throws if a key is absent, and the null checks only cover
            // entries stored as null. The quantity test matches only a boxed Int32 of 1, so an
            // edit value of 1.0m or "1" counts as changed.
            FieldEditorAdapter qtyAdapter = adaptersByFieldName["Quantity"];
            if (qtyAdapter != null && Convert.ToInt32(1).Equals(qtyAdapter.EditValue)) return true;

            FieldEditorAdapter languageAdapter = adaptersByFieldName["Language"];
            if (languageAdapter != null && GetDefaultLanguage().Equals(languageAdapter.EditValue)) return true;

            FieldEditorAdapter listingTypeAdapter = adaptersByFieldName["ListingType"];
            if (listingTypeAdapter != null && HomeBaseApp.Model.Lists.DefaultListingType.Equals(listingTypeAdapter.EditValue)) return true;

            return false;
        }

        private LookupListItem GetDefaultLanguage()
        {
            return HomeBaseApp.Model.Lists.GetDefaultLanguage();
        }

        public override HomeBase.DataModel.HBTransaction StartTransaction()
        {
            return HomeBaseApp.Model.Listings.StartTransaction();
        }

        /// <summary>
        /// Fills InventoryId with the next free number the listings model reports.
        /// GetAutoIncFromObject reads it back as an int.
        /// </summary>
        protected override void SetAutoIncInObject(XPObject obj)
        {
            (obj as Listing).InventoryId = HomeBaseApp.Model.Listings.GetNextAvailableAutoIncVendorID();
        }

        protected override int GetAutoIncFromObject(XPObject obj)
        {
            return Convert.ToInt32((obj as Listing).InventoryId);
        }

        public override void AddNewObjectToMasterCollection(XPObject newObject)
        {
        }

        public override string GenerateStickySettingForField(FieldEditorAdapter adapter)
        {
            // Sticky values are keyed per listing field name through the settings service.
            return DomainModel.SettingsService.MakeStickyListingSetting(adapter.Field.FieldName);
        }

        public override void ProcessStateChange(Dictionary<string, FieldEditorAdapter> adaptersByFieldName)
        {
         
        }

        public override void ProcessEditValueChanged(FieldEditorAdapter changedField, Dictionary<string, FieldEditorAdapter> allAdaptersByFieldName)
        {
        }

        public override void ProcessEditValueValidatedLossFocus(FieldEditorAdapter changedField, Dictionary<string, FieldEditorAdapter> allAdaptersByFieldName)
        {
        }

        public override bool CanEditField(FieldEditorAdapter adapter, EditMode inMode)
        {
            // InventoryId is locked when numbering is automatic and in multi-edit mode. Otherwise
            // it follows the field's UI read-only flag like every other field.
            if (adapter.Field.FieldName == "InventoryId")
            {
                if (IsAutoInc)
                {
                    return false;
                }
                if (inMode == EditMode.MultiEdit)
                {
                    return false;
                }
            }
            // if field is read only, return false
            return !adapter.Field.ReadOnlyInUI;
        }

        public override bool IsUploadable()
        {
            return true;
        }

        public override void SaveAutoCompleteValuesForField(string fieldName, List<string> autoCompleteValues)
        {
            HomeBaseApp.Model.Listings.SetAutoCompleteValuesForField(fieldName, autoCompleteValues);
        }

        public override System.Collections.IList GetAutoCompleteHistoryForField(string fieldName)
        {
            return HomeBaseApp.Model.Listings.GetAutoCompleteHistoryForField(fieldName);
        }
    }
}
