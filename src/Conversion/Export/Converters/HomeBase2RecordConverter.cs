/*
 * Builds one HomeBase2Record from one Listing by copying its text fields, passing money through
 * FixDecimalSeperator, and deriving single-letter flags from the listing's lookup items. Each call
 * also sets the record's status and transaction code from the quantity and bumps one of two
 * running counters. Because nothing shown resets those counters, TotalAdds and TotalDeletes add up
 * over every listing this instance converts. The edition and binding flag helpers take a lookup
 * item's Mapping code first and fall back to the item's own code.
 */
using System.Collections.Generic;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;

namespace HomeBase.Conversion.Export.Converters
{
    public class HomeBase2RecordConverter : AbstractRecordConverter<Listing, HomeBase2Record>
    {
        /// <summary>
        /// Running tallies kept for the lifetime of the converter; use a fresh instance to count a
        /// single export.
        /// </summary>
        private int _totalAdds = 0;
        private int _totalDeletes = 0;

        public int TotalAdds
        {
            get { return _totalAdds; }
        }

        public int TotalDeletes
        {
            get { return _totalDeletes; }
        }

        /// <summary>
        /// Runs the helpers after the plain field copies, so each helper sees the record already
        /// filled; only SetExportStatusTransaction changes converter state.
        /// </summary>
        protected override HomeBase2Record ConvertRecord(Listing listing)
        {
            HomeBase2Record retHomeBase2Record = new HomeBase2Record();

            retHomeBase2Record.Author = listing.PrimaryCreator;
            retHomeBase2Record.Binding = listing.BindingTypeText;
            retHomeBase2Record.BookCondition = listing.ItemConditionText;
            retHomeBase2Record.BookType = listing.ListingTypeText;
            retHomeBase2Record.Cost = FixDecimalSeperator(listing.Cost.ToString());
            retHomeBase2Record.Description = listing.Description;
            retHomeBase2Record.Edition = listing.EditionText;
            retHomeBase2Record.Illustrator = listing.Illustrator;
            retHomeBase2Record.Isbn = listing.PrimaryIdent;
            retHomeBase2Record.ItemId = listing.InventoryId;
            retHomeBase2Record.JacketCondition = listing.CoverConditionText;
            retHomeBase2Record.Keywords = listing.Keywords;
            retHomeBase2Record.Location = listing.InventoryLocationText;
            retHomeBase2Record.Price = FixDecimalSeperator(listing.Price.ToString());
            retHomeBase2Record.PrivateNotes = listing.PrivateNotes;
            retHomeBase2Record.Publisher = listing.MfgName;
            retHomeBase2Record.PublisherPlace = listing.MfgPlace;
            retHomeBase2Record.PublisherYear = listing.MfgYear.ToString();
            retHomeBase2Record.Signature = listing.SignatureTypeText;
            retHomeBase2Record.Size = listing.SizeText;
            retHomeBase2Record.Title = listing.PrimaryName;
            // The persistent object key becomes the record's unique book ID, separate from the
            // user-facing InventoryId copied into ItemId.
            retHomeBase2Record.UniqueBookId = listing.Oid.ToString();

            // Called exactly once per listing, so each converted listing adds one to either the
            // add or the delete total.
            SetExportStatusTransaction(retHomeBase2Record, listing);
            SetExportSignedFlag(retHomeBase2Record, listing);
            SetExportJacketFlag(retHomeBase2Record, listing);
            SetExportEditionFlag(retHomeBase2Record, listing);
            SetExportBindingFlag(retHomeBase2Record, listing);
            // Set to "1" for every listing, whatever its other fields hold.
            retHomeBase2Record.AbleFlag = "1";

            // Short date pattern "d" of the current culture; this stays the update date only when
            // the listing has never been updated.
            retHomeBase2Record.UpdateDate = listing.TrackAdded.ToString("d");

            // With no update timestamp, UpdateTime is left at whatever the record holds by
            // default.
            if (listing.TrackUpdated.HasValue)
            {
                retHomeBase2Record.UpdateDate = listing.TrackUpdated.Value.ToString("d");
                retHomeBase2Record.UpdateTime = listing.TrackUpdated.Value.ToString("t");
            }

            List<string> retCatalogNames = new List<string>();

            // Each catalog link contributes its Item's Label, in the collection's order; a listing
            // with no catalogs yields an empty list.
            foreach(var item in listing.Catalogs)
            {
                retCatalogNames.Add(item.Item.Label);
            }

            retHomeBase2Record.Catalogs = retCatalogNames;


            return retHomeBase2Record;
        }

        /// <summary>
        /// Quantity 3 gives "For Sale"/"A" and one more add; quantity 0, or any negative value,
        /// gives "Sold"/"D" and one more delete.
        /// </summary>
        private void SetExportStatusTransaction(HomeBase2Record oneRecord, Listing oneListing)
        {
            if (oneListing.Quantity > 0)
            {
                oneRecord.Status = "For Sale";
                oneRecord.Transaction = "A";
                _totalAdds++;
            }
            else
            {
                oneRecord.Status = "Sold";
                oneRecord.Transaction = "D";
                _totalDeletes++;
            }
        }

        private static void SetExportSignedFlag(HomeBase2Record oneRecord, Listing oneListing)
        {
            //"Signed-Flag" //Yes value="I" : No value =""
            if (oneListing.SignatureType != null)
            {
                // Any non-null signature type sets the flag, whatever kind of signature it is.
                oneRecord.SignFlag = "I";
            }
        }

        private static void SetExportJacketFlag(HomeBase2Record oneRecord, Listing oneListing)
        {
            // Both conditions must hold: a cover condition is recorded and it does not resolve to
            // the no-jacket code.
            if (oneListing.CoverCondition != null && !IsCoverConditionNoJacket(oneListing))
            {
               oneRecord.JacketFlag = "J";
            }
        }

        /// <summary>
        /// Follows Mapping one step only; for example, a condition mapped to an item whose code is
        /// 21 returns true even if its own code differs.
        /// </summary>
        private static bool IsCoverConditionNoJacket(Listing oneListing)
        {
            LookupListItem oneCondition = oneListing.CoverCondition;
            if (oneCondition != null && oneCondition.Mapping != null) oneCondition = oneCondition.Mapping;
            if (oneCondition != null && oneCondition.ItemBelravelCode != null)
            {
                return (oneCondition.ItemBelravelCode.Value == 21);
            }
            // A missing condition or a missing code counts as "has a jacket" here.
            return false;
        }
        private static void SetExportEditionFlag(HomeBase2Record oneRecord, Listing oneListing)
        {
            // Starting at NO_BINDING means a missing edition, or one with no code, can never match
            // EDITION_1ST.
            BelravelBSACodes code = BelravelBSACodes.NO_BINDING;
            if (oneListing.Edition != null)
            {
                // A Mapping with no code does not block the fallback to the edition's own code.
                if (oneListing.Edition.Mapping != null && oneListing.Edition.Mapping.ItemBelravelCode.HasValue)
                {
                    code = (BelravelBSACodes)oneListing.Edition.Mapping.ItemBelravelCode.Value;
                }
                else if (oneListing.Edition.ItemBelravelCode.HasValue)
                {
                    code = (BelravelBSACodes)oneListing.Edition.ItemBelravelCode.Value;
                }
            }

            // Only a first-edition code sets "F"; all other codes leave EditionFlag untouched.
            if (BelravelBSACodes.EDITION_1ST == code)
            {
                oneRecord.EditionFlag = "F";
            }
            
        }
        private static void SetExportBindingFlag(HomeBase2Record oneRecord, Listing oneListing)
        {
            if (oneListing.BindingType != null)
            {
                // Same resolution order as the edition flag: mapped code, then own code, then the
                // NO_BINDING default.
                BelravelBSACodes code = BelravelBSACodes.NO_BINDING;

                if (oneListing.BindingType.Mapping != null && oneListing.BindingType.Mapping.ItemBelravelCode.HasValue)
                {
                    code = (BelravelBSACodes)oneListing.BindingType.Mapping.ItemBelravelCode.Value;
                }
                else if (oneListing.BindingType.ItemBelravelCode.HasValue)
                {
                    code = (BelravelBSACodes)oneListing.BindingType.ItemBelravelCode.Value;
                }

                // Codes other than hardcover and soft cover leave BindingFlag unset.
                if (BelravelBSACodes.HARDCOVER == code)
                {
                    oneRecord.BindingFlag = "H";
                }
                else if (BelravelBSACodes.SOFT_COVER == code)
                {
                    oneRecord.BindingFlag = "S";
                }
            }
        }

    }
}
