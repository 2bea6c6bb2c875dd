/*
 * Holds the shared delimiter strings, a temp data directory with fixed XML file paths built under
 * it, and name patterns for export files.
 */
using System;

namespace HomeBase.Conversion
{
    public class Constants
    {
        #region Constants
        /// <summary>
        /// The tab delimiter is the literal marker text "[TAB]", not a tab character.
        /// </summary>
        public const String TAB_DELIMITER = "[TAB]";
        public const String TILDE_DELIMITER = "~";
        public const String PIPE_DELIMITER = "|";
        public const String COMMA_DELIMITER = ",";
        #endregion

        /// <summary>
        /// Static initializers run in textual order, so this directory must stay above the paths
        /// that combine with it; if it were still null there, Path.Combine would throw.
        /// </summary>
        public static String DIR_TEMPDATA = HomeBase.Utilities.ApplicationUtil.GetFilePath("temp");
        public static String TEMP_HOMEBASE_BOOKSFILE = System.IO.Path.Combine(DIR_TEMPDATA, "hbdata_books.xml");
        public static String TEMP_HOMEBASE_WANTSFILE = System.IO.Path.Combine(DIR_TEMPDATA, "hbdata_wants.xml");
        public static String TEMP_HOMEBASE_CLIENTSFILE = System.IO.Path.Combine(DIR_TEMPDATA, "hbdata_clients.xml");
        public static String TEMP_HOMEBASE_INVOICESFILE = System.IO.Path.Combine(DIR_TEMPDATA, "hbdata_invoices.xml");
        public static String TEMP_HOMEBASE_CATALOGSFILE = System.IO.Path.Combine(DIR_TEMPDATA, "hbdata_catalogs.xml");
        public static String TEMP_HOMEBASE_CATSFILE = System.IO.Path.Combine(DIR_TEMPDATA, "hbdata_bookCats.xml");
      
        /// <summary>
        /// The {0} slot is filled by String.Format; for example, "LI{0}" with 5 gives "LI5".
        /// </summary>
        public const String EXPORT_FILENAMEFORMAT_LISTINGS = "LI{0}";
        public const String EXPORT_FILENAMEFORMAT_WANTS = "WA{0}";
        public const String EXPORT_FILENAMEFORMAT_CLIENTS = "CL{0}";
        public const String EXPORT_FILENAMEFORMAT_CATALOGS = "CA{0}";
        public const String EXPORT_FILENAMEFORMAT_INVOICES = "IN{0}";
    }
}
