/*
 * Enums that give names to item and list codes for the coded ZVAB columns. Most members take their
 * values from constants in BelravelBSACodes and LookupListService, so casting such a member to int
 * gives that constant's code.
 */
using HomeBase.DomainModel;

namespace HomeBase.Conversion.Import.Converters.Listings
{
    // Belravel item codes for the coded ZVAB columns (values from BelravelBSACodes and LookupListService).
    public enum BINDING_TYPE_ZVABURL { CLOTH_HARDCOVER = BelravelBSACodes.HARDCOVER, PAPERBACK = BelravelBSACodes.SOFT_COVER }

    public enum EDITION_ZVAB_TEST { FIRSTEDITION = BelravelBSACodes.EDITION_1ST }

    public enum JACKET_CONDITION_ZVAB_TEST { DUSTJACKETNOCONDITTION = BelravelBSACodes.JACKET, NODUSTJACCONDITTION = BelravelBSACodes.JACKET_CONDITION_NO_JACKET }

    public enum SIGNATURE_TYPE_ZVABURL { SIGNEDCOPY = BelravelBSACodes.SIGNED_BY_AUTHOR }

    public enum LISTTYPE { LISTTYPE_WEIGHT_UNITS = LookupListService.LOOKUPLIST_ABETYPECODE_WEIGHTUNITS }

    public enum BOOK_UNITS_TYPE { GRAMS = 3 }
}
