/*
 * Numeric codes for book attributes, grouped by region into inscriptions, book and jacket
 * conditions, editions, printings and bindings. Each number from 1 to 43 is used once, but not in
 * region order. The condition, jacket, printing and signature codes use the same numbers as the
 * XmlEnum values of ItemConditionCode, JacketConditionCode, PrintingCode and SignatureTypeCode.
 */
using HomeBase.Utilities;

namespace HomeBase.DomainModel
{
    public enum BelravelBSACodes
    {
        #region Inscriptions
        SIGNED_BY_AUTHOR = 1,
        INSCRIBED_BY_AUTHOR = 2,
        SIGNED_BY_ILLUSTRATOR = 3,
        INSCRIBED_BY_ILLUSTRATOR = 4,
        #endregion

        #region Book Conditions
        BOOK_CONDITION_NEW = 5,
        BOOK_CONDITION_ASNEW = 6,
        BOOK_CONDITION_FINE = 7,
        BOOK_CONDITION_NEARFINE = 8,
        BOOK_CONDITION_VERYGOOD = 9,
        BOOK_CONDITION_GOOD = 10,
        BOOK_CONDITION_FAIR = 11,
        BOOK_CONDITION_POOR = 12,
        #endregion

        #region Jacket Conditions
        JACKET_CONDITION_NEW=13,
        JACKET_CONDITION_AS_NEW=14,
        JACKET_CONDITION_FINE=15,
        JACKET_CONDITION_NEAR_FINE=16,
        JACKET_CONDITION_VERY_GOOD=17,
        JACKET_CONDITION_GOOD=18,
        JACKET_CONDITION_FAIR=19,
        JACKET_CONDITION_POOR=20,
        JACKET_CONDITION_NO_JACKET=21,
        /// <summary>
        /// Value 38 falls among the binding numbers rather than after 21; JacketConditionCode also
        /// lists 38.
        /// </summary>
        JACKET = 38,
        #endregion

        #region Edition
        EDITION_1ST = 22, 
        EDITION_2ND = 23,
        EDITION_3RD = 24,
        EDITION_4TH = 25,
        EDITION_5TH_OR_LATER = 26,
        BOOK_CLUB_EDITION = 27,
        SPECIAL_EDITION = 28,
        LIMITED_EDITION = 29,
        ILLUSTRATED_EDITION = 30,
        #endregion

        #region Printing
        PRINTING_1ST = 31,
        PRINTING_2ND = 32,
        PRINTING_3RD = 33,
        PRINTING_4TH = 34,
        PRINTING_5TH_OR_LATER = 35,
        /// <summary>
        /// 43 is the highest code; PrintingCode lists it first, before 31.
        /// </summary>
        PRINTING_UNKNOWN = 43,
        #endregion
        
        #region Bindings
        HARDCOVER = 36,
        SOFT_COVER = 37,
        AUDIO_BOOK_CASSETTE = 39,
        AUDIO_BOOK_CD = 40,
        AUDIO_BOOK_DVD = 41,
        NO_BINDING = 42,
        #endregion
    }
}
