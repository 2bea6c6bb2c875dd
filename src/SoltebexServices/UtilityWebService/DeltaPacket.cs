/*
 * Holds one lookup-list change from the utility service in a single shape, whatever kind of item
 * it came from. Each constructor copies only the fields its source has, and the rest stay null.
 * Text codes pass through ConvertToNullableInt. Countries and languages get their item code from
 * MakeBelravelCodeFromIso3, applied to their three-letter ISO code.
 */
using HomeBase.Utilities;
using Common.Logging;

using HomeBase.Soltebex.Services.Utility;

namespace HomeBase.SoltebexServices.UtilityWebService
{
    /// <summary>
    /// With no access modifier the class is internal to its assembly.
    /// </summary>
    class DeltaPacket
    {
        /// <summary>
        /// Every field starts null, so a property that a constructor doesn't set reads as null. A
        /// country packet, for example, has no IsActive, SeqUpdt or SortOrder.
        /// </summary>
        private int? itemBelravelCode = null;
        private int? parentBelravelCode = null;
        private int? seqUpdt = null;
        private int? sortOrder = null;
        private bool? isActive = null;
        private string iso2 = null;
        private string iso3 = null;
        private string label = null;
        private string summary = null;

        /// <summary>
        /// A list item carries no parent and no ISO codes.
        /// </summary>
        public DeltaPacket(ListItem item)
        {
            ItemBelravelCode = item.bsaCode.ConvertToNullableInt();
            IsActive = item.isActive;
            SeqUpdt = item.sequenceNumber.ConvertToNullableInt();
            SortOrder = item.sortOrder.ConvertToNullableInt();
            Label = item.label;
            Summary = item.description;
        }
        /// <summary>
        /// A category uses its group id as the item code and its parentID as the parent code, and
        /// has no sort order or summary.
        /// </summary>
        public DeltaPacket(Category category)
        {
            ItemBelravelCode = category.belravelCategoriesGroupID.ConvertToNullableInt();
            IsActive = category.isActive;
            SeqUpdt = category.sequenceNumber.ConvertToNullableInt();
            Label = category.label;
            ParentBelravelCode = category.parentID.ConvertToNullableInt();
        }
        /// <summary>
        /// A country packet holds only the derived code, Iso3 and the label.
        /// </summary>
        public DeltaPacket(CountryLabel countryLabel)
        {
            ItemBelravelCode = DomainModel.LookupListService.MakeBelravelCodeFromIso3(countryLabel.countryISOCode);
            Iso3 = countryLabel.countryISOCode;
            Label = countryLabel.label;
        }
        /// <summary>
        /// A language packet stores both ISO codes and uses the translated label.
        /// </summary>
        public DeltaPacket(LanguageLabel languageLabel)
        {
            ItemBelravelCode = DomainModel.LookupListService.MakeBelravelCodeFromIso3(languageLabel.ISOCode3);
            Iso2 = languageLabel.ISOCode2;
            Iso3 = languageLabel.ISOCode3;
            Label = languageLabel.translatedLabel;
        }
        /// <summary>
        /// A listing type fills every field except the two ISO codes.
        /// </summary>
        public DeltaPacket(global::HomeBase.Soltebex.Services.Utility.ListingType listingType)
        {
            ItemBelravelCode = listingType.belravelListItemID.ConvertToNullableInt();
            IsActive = listingType.isActive;
            SeqUpdt = listingType.sequenceNumber.ConvertToNullableInt();
            SortOrder = listingType.sortOrder.ConvertToNullableInt();
            Label = listingType.label;
            Summary = listingType.description;
            ParentBelravelCode = listingType.parentID.ConvertToNullableInt();

        }

        /// <summary>
        /// The properties are plain wrappers with public setters, so any field can be changed after
        /// construction.
        /// </summary>
        public int? ItemBelravelCode
        {
            get { return itemBelravelCode; }
            set { itemBelravelCode = value; }
        }
        public int? ParentBelravelCode
        {
            get { return parentBelravelCode; }
            set { parentBelravelCode = value; }
        }
        public int? SeqUpdt
        {
            get { return seqUpdt; }
            set { seqUpdt = value; }
        }
        public int? SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; }
        }
        public bool? IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }
        public string Iso2
        {
            get { return iso2; }
            set { iso2 = value; }
        }
        public string Iso3
        {
            get { return iso3; }
            set { iso3 = value; }
        }
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        public string Summary
        {
            get { return summary; }
            set { summary = value; }
        }
    }//eof: DeltaPacket
}
