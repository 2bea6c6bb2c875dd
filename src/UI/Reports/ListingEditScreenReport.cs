/*
 * Lays out and fills a printable sheet with one detail block per listing. The block holds seven
 * bordered label/value tables and ends with a page break. The constructor builds the layout and
 * swaps the designer's English label text for resource strings. InitializeReport must then be
 * called once with the listings: it sets the data source, binds every value cell to a listing
 * property by name, and sorts the rows. Values are read per record when the report is rendered,
 * not when the bindings are added.
 */
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.Xpo;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.Reports {
    public partial class ListingEditScreenReport : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// InitializeLocalizedText writes to label cells that InitializeComponent creates, so the
        /// two calls must stay in this order or the label fields would still be null.
        /// </summary>
        public ListingEditScreenReport() {
            InitializeComponent();
            InitializeLocalizedText();
        }

        /// <summary>
        /// Each label becomes the resource string plus a colon, which overwrites the designer's
        /// fixed text. The trailing comments keep the designer text so a maintainer can match each
        /// numbered cell to its label. The groups follow the tables: price, notes, physical details
        /// and publisher first, then the condition grid, then the identity table.
        /// </summary>
        private void InitializeLocalizedText() {
            xrTableCell57.Text = FieldNames.Price + ":"; // "Price:";
            xrTableCell61.Text = FieldNames.Cost + ":"; // "Cost:";
            xrTableCell65.Text = FieldNames.Description + ":"; // "Description:";
            xrTableCell70.Text = FieldNames.Synopsis + ":"; // "Synopsis:";
            xrTableCell71.Text = FieldNames.PrivateNotes + ":"; // "Private Notes:";
            xrTableCell73.Text = FieldNames.Categories + ":"; // "Categories:";
            xrTableCell14.Text = FieldNames.Catalogs + ":"; // "Catalogs:";
            xrTableCell55.Text = FieldNames.Quantity + ":"; // "Qty:";
            xrTableCell35.Text = FieldNames.Size + ":"; // "Size:";
            xrTableCell43.Text = FieldNames.Weight + ":"; // "Weight:";
            xrTableCell49.Text = FieldNames.WeightUnits + ":"; // "Weight Units:";
            xrTableCell51.Text = FieldNames.Pages + ":"; // "Pages:";
            xrTableCell53.Text = FieldNames.Location + ":"; // "Location:";
            xrTableCell33.Text = FieldNames.Publisher + ":"; // "Publisher:";
            xrTableCell2.Text = FieldNames.PublisherPlace + ":"; // "Publisher Place:";
            xrTableCell37.Text = FieldNames.PublisherYear + ":"; // "Year:";

            xrTableCell3.Text = FieldNames.Condition + ":"; // "Condition:";
            xrTableCell7.Text = FieldNames.Signature + ":"; // "Signature:";
            xrTableCell27.Text = FieldNames.JacketCondition + ":"; // "Jacket Condition:";
            xrTableCell31.Text = FieldNames.Edition + ":"; // "Edition:";
            xrTableCell19.Text = FieldNames.Binding + ":"; // "Binding:";
            xrTableCell23.Text = FieldNames.Printing + ":"; // "Printing:";
            xrTableCell11.Text = FieldNames.Language + ":"; // "Language:";
            xrTableCell15.Text = FieldNames.Volume + ":"; // "Volume:";

            xrTableCell1.Text = FieldNames.ItemID + ":"; // "Item ID:";
            xrTableCell9.Text = FieldNames.ISBN + ":"; // "ISBN:";
            xrTableCell5.Text = FieldNames.ListingType + ":"; // "Listing Type:";
            xrTableCell25.Text = FieldNames.Title + ":"; // "Title:";
            xrTableCell21.Text = FieldNames.Author + ":"; // "Author:";
            xrTableCell29.Text = FieldNames.Illustrator + ":"; // "Illustrator:";
            xrTableCell13.Text = FieldNames.Keywords + ":"; // "Keywords:";
        }

        /// <summary>
        /// The strings passed to DataBindings.Add are property names looked up on each object in
        /// filteredListings. An object lacking one of these properties leaves that cell without a
        /// value. Because the Detail band has PrintOnEmptyDataSource set to false, an empty
        /// enumerable prints no listing blocks. Only the page header and footer bands remain.
        /// </summary>
        public void InitializeReport(IEnumerable<XPObject> filteredListings) {
            this.Name = "";

            // The report iterates the same BindingSource the cells bind to, so every cell reads
            // from the current record as the detail band repeats.
            bindingSource1.DataSource = filteredListings;
            this.DataSource = bindingSource1;

            // Bind the controls to data.
            itemIdField.DataBindings.Add("Text", bindingSource1, "InventoryId");
            isbnField.DataBindings.Add("Text", bindingSource1, "PrimaryIdent");
            listingTypeField.DataBindings.Add("Text", bindingSource1, "ListingTypeText");
            illustratorField.DataBindings.Add("Text", bindingSource1, "Illustrator");
            authorField.DataBindings.Add("Text", bindingSource1, "PrimaryCreator");
            titleField.DataBindings.Add("Text", bindingSource1, "PrimaryName");
            keywordsField.DataBindings.Add("Text", bindingSource1, "Keywords");
            conditionField.DataBindings.Add("Text", bindingSource1, "ItemConditionText");
            jacketConditionField.DataBindings.Add("Text", bindingSource1, "CoverConditionText");
            signatureField.DataBindings.Add("Text", bindingSource1, "SignatureTypeText");
            publisherField.DataBindings.Add("Text", bindingSource1, "PublisherText");
            editionField.DataBindings.Add("Text", bindingSource1, "EditionText");
            bindingField.DataBindings.Add("Text", bindingSource1, "BindingTypeText");
            volumeField.DataBindings.Add("Text", bindingSource1, "Volume");
            languageField.DataBindings.Add("Text", bindingSource1, "LanguageText");
            publisherField.DataBindings.Add("Text", bindingSource1, "MfgName");
            yearField.DataBindings.Add("Text", bindingSource1, "MfgYear");
            publisherPlaceField.DataBindings.Add("Text", bindingSource1, "MfgPlace");
            sizeField.DataBindings.Add("Text", bindingSource1, "SizeText");
            weightField.DataBindings.Add("Text", bindingSource1, "Weight");
            weightUnitsField.DataBindings.Add("Text", bindingSource1, "WeightUnitsText");
            pagesField.DataBindings.Add("Text", bindingSource1, "PageCount");
            locationField.DataBindings.Add("Text", bindingSource1, "InventoryLocationText");
            qtyField.DataBindings.Add("Text", bindingSource1, "Quantity");
            // The mask from the model is wrapped into a composite format string. A mask of "n2"
            // would give "{0:n2}", and a price of 12.5 would print as "12.50".
            priceField.DataBindings.Add("Text", bindingSource1, "Price", "{0:" + HomeBaseApp.Model.Listings.GetFieldMaskByFieldName("Price") + "}");
            costField.DataBindings.Add("Text", bindingSource1, "Cost", "{0:" + HomeBaseApp.Model.Listings.GetFieldMaskByFieldName("Cost") + "}");
            descriptionField.DataBindings.Add("Text", bindingSource1, "Description");
            synopsisField.DataBindings.Add("Text", bindingSource1, "Synopsis");
            privateNotesField.DataBindings.Add("Text", bindingSource1, "PrivateNotes");
            categoriesField.DataBindings.Add("Text", bindingSource1, "CategoryNames");
            catalogsField.DataBindings.Add("Text", bindingSource1, "CatalogNames");

            // The detail rows are ordered by InventoryId ascending when printed, whatever order
            // filteredListings arrives in.
            Detail.SortFields.Add(new GroupField("InventoryId", XRColumnSortOrder.Ascending));
        }
    }
}
