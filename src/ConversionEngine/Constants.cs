using System;
using System.IO;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.ConversionEngine
{
	/// <summary>
	/// Holds general constants that don't really belong in other classes.
	/// </summary>
	public class Constants
	{
		#region Constant Variable Declarations

		/// <summary>
		/// Max Import File Columns
		/// </summary>
		public const int MaxColumns = 150;

		/// <summary>
		/// Max error count in import
		/// </summary>
		public const int MaxErrorCount = 3;

		/// <summary>
		/// Code for scanning a parameter by character.
		/// </summary>
		public const int PARAMEXTRACT_CHAR_TYPE = 0;
		
		/// <summary>
		/// Code for scanning a parameter by word.
		/// </summary>
		public const int PARAMEXTRACT_WORD_TYPE = 1;
		
		/// <summary>
		/// Code for scanning a parameter by reading a delimiter.
		/// </summary>
		public const int PARAMEXTRACT_DELIM_TYPE = 2;
		
		/// <summary>
		/// String to be used as the tab delimiter.
		/// </summary>
		public const string TAB_DELIMITER = "[TAB]";
		
		/// <summary>
		/// String to be used as the tilde delimiter.
		/// </summary>
		public const string TILDE_DELIMITER = "~";
		
		/// <summary>
		/// String to be used as the pipe delimiter.
		/// </summary>
		public const string PIPE_DELIMITER = "|";
		
		/// <summary>
		/// String to be used as the comma delimiter.
		/// </summary>
		public const string COMMA_DELIMITER = ",";

		/// <summary>
		/// HomeBase Output Format
		/// </summary>
		public const string HB_OutputFormat = "HB";

		/// <summary>
		/// Tab Output Format
		/// </summary>
		public const string TAB_OutputFormat = "TAB";
		
		/// <summary>
		/// CSV Output Format
		/// </summary>
		public const string CSV_OutputFormat = "CSV";
		
		/// <summary>
		/// UIEE Output Format
		/// </summary>
		public const string UIEE_OutputFormat = "UIEE";

		/// <summary>
		/// Listings export filename format
		/// </summary>
		public const string EXPORT_FILENAMEFORMAT_LISTINGS = "LI{0}";

		/// <summary>
		/// Wants export filename format
		/// </summary>
		public const string EXPORT_FILENAMEFORMAT_WANTS = "WA{0}";

		/// <summary>
		/// Clients export filename format
		/// </summary>
		public const string EXPORT_FILENAMEFORMAT_CLIENTS = "CL{0}";

		/// <summary>
		/// Catalogs export filename format
		/// </summary>
		public const string EXPORT_FILENAMEFORMAT_CATALOGS = "CA{0}";

		/// <summary>
		/// Invoices export filename format
		/// </summary>
		public const string EXPORT_FILENAMEFORMAT_INVOICES = "IN{0}";

		/// <summary>
		/// Books format xml file name
		/// </summary>
		public const string IMPORT_FILENAME_BOOKSFORMAT = "booksFormat.xml";

		/// <summary>
		/// Wants format xml file name
		/// </summary>
		public const string IMPORT_FILENAME_WANTFORMAT = "wantsFormat.xml";

		/// <summary>
		/// Clients format xml file name
		/// </summary>
		public const string IMPORT_FILENAME_CLIENTFORMAT = "clientsFormat.xml";

		/// <summary>
		/// Invoices format xml file name
		/// </summary>
		public const string IMPORT_FILENAME_INVOICEFORMAT = "invoicesFormat.xml";

		/// <summary>
		/// These paths are computed once when the class is first used, from the application's file
		/// locations.
		/// </summary>
		public static string DIR_TEMPDATA = ApplicationUtil.GetFilePath("temp");
		public static string DIR_TEMPLATES = ApplicationUtil.GetInstalledFilePath("templates");
		/// <summary>
		/// The template subfolders depend on DIR_TEMPLATES, which is declared first, so this order
		/// must be kept: static fields initialize in textual order.
		/// </summary>
		public static string DIR_TEMPLATES_HBDATA = Path.Combine(DIR_TEMPLATES, "hbdata");
		public static string DIR_TEMPLATES_IMPORT = Path.Combine(DIR_TEMPLATES, "import");
		public static string DIR_TEMPLATES_EXPORT = Path.Combine(DIR_TEMPLATES, "export");

		/// <summary>
		/// Fixed temporary file names; concurrent imports would share them.
		/// </summary>
		public static string TEMP_HOMEBASE_BOOKSFILE = Path.Combine(DIR_TEMPDATA, "hbdata_books.xml");
		public static string TEMP_HOMEBASE_WANTSFILE = Path.Combine(DIR_TEMPDATA, "hbdata_wants.xml");
		public static string TEMP_HOMEBASE_CLIENTSFILE = Path.Combine(DIR_TEMPDATA, "hbdata_clients.xml");
		public static string TEMP_HOMEBASE_INVOICESFILE = Path.Combine(DIR_TEMPDATA, "hbdata_invoices.xml");
		public static string TEMP_HOMEBASE_CATALOGSFILE = Path.Combine(DIR_TEMPDATA, "hbdata_catalogs.txt");
		public static string TEMP_HOMEBASE_CATSFILE = Path.Combine(DIR_TEMPDATA, "hbdata_bookCats.txt");

		/// <summary>
		/// Custom Import file template
		/// </summary>
		public static string IMPORT_FILENAME_CUSTOMFORMAT = Path.Combine(DIR_TEMPLATES_IMPORT, "Custom.xml");

		//HomeBase Import formats.
		public static string IMPORT_HBDATA_CATALOGS = Path.Combine(DIR_TEMPLATES_HBDATA, "catalogsFormat.xml");
		/// <summary>
		/// Import formats for HomeBase data files live under the hbdata template folder.
		/// </summary>
		public static string IMPORT_HBDATA_BOOKCATS = Path.Combine(DIR_TEMPLATES_HBDATA, "bookCatsFormat.xml");

		#endregion

		#region HB3 Import Type declarations
		/// <summary>
		/// HB Listings format
		/// </summary>
		public const string FORMAT_LISTINGS = "hbBooksFormat";

		/// <summary>
		/// HB Wants format
		/// </summary>
		public const string FORMAT_WANTS = "hbWantsFormat";

		/// <summary>
		/// HB Clients format
		/// </summary>
		public const string FORMAT_CLIENTS = "hbClientsFormat";

		/// <summary>
		/// HB Invoices format
		/// </summary>
		public const string FORMAT_INVOICES = "hbInvoicesFormat";

		/// <summary>
		/// HB Download format
		/// </summary>
		public const string FORMAT_HB3DOWNLOADREPORT = "HB3DownloadReportFormat";

		/// <summary>
		/// HB2.3 Format
		/// </summary>
		public const string FORMAT_HOMEBASE23 = "Homebase_Listings";
		/// <summary>
		/// Wants counterpart of the HomeBase 2.3 listings format.
		/// </summary>
		public const string FORMAT_HOMEBASE23_WANTS = "Homebase_Wants";

		/// <summary>
		/// Book Trakker Format
		/// </summary>
		public const string FORMAT_BOOKTRAKKER = "BookTrakker";

		/// <summary>
		/// Book Router Format
		/// </summary>
		public const string FORMAT_BOOKROUTER = "BookRouter";

		/// <summary>
		/// UIEE Format
		/// </summary>
		public const string FORMAT_UIEE = "UIEE";

		/// <summary>
		/// Record Manager
		/// </summary>
		public const string FORMAT_RECORDMANAGER = "RecordManager";

		/// <summary>
		/// Seller Engine Format
		/// </summary>
		public const string FORMAT_SELLERENGINE = "SellerEngine";

		/// <summary>
		/// ZVAB format
		/// </summary>
		public const string FORMAT_ZVAB = "ZVAB";

		/// <summary>
		/// Alibris format
		/// </summary>
		public const string FORMAT_ALIBRIS = "Alibris";

        /// <summary>
        /// Amazon Standard Book Loader format
        /// </summary>
        public const string FORMAT_AMAZON_STANDARD = "Amazon_StandardBookLoader";

        /// <summary>
		/// Amazon BookLoader format
		/// </summary>
		public const string FORMAT_AMAZON_BOOKLOADER = "Amazon_BookLoader";

		/// <summary>
		/// Custom format
		/// </summary>
		public const string FORMAT_CUSTOM = "Custom";

		/// <summary>
		/// Generic Tab-delimited
		/// </summary>
		public const string FORMAT_LISTINGS_TAB = "TAB_Delimited_Listings";

		/// <summary>
		/// Generic Comma-delimited
		/// </summary>
		public const string FORMAT_LISTINGS_COMMA = "Comma_Delimited_Listings";

		/// <summary>
		/// Generic Tilde-delimited
		/// </summary>
		public const string FORMAT_LISTINGS_TILDE = "Tilde_Delimited_Listings";

		/// <summary>
		/// Generic Pipe-delimited
		/// </summary>
		public const string FORMAT_LISTINGS_PIPE = "Pipe_Delimited_Listings";

		/// <summary>
		/// Generic tab-delimited
		/// </summary>
		public const string FORMAT_WANTS_TAB = "TAB_Delimited_Wants";

		/// <summary>
		/// Generic comma-delimited
		/// </summary>
		public const string FORMAT_WANTS_COMMA = "Comma_Delimited_Wants";

		/// <summary>
		/// Generic tilde-delimited
		/// </summary>
		public const string FORMAT_WANTS_TILDE = "Tilde_Delimited_Wants";

		/// <summary>
		/// Generic pipe-delimited
		/// </summary>
		public const string FORMAT_WANTS_PIPE = "Pipe_Delimited_Wants";

        /// <summary>
        /// Generic tab-delimited
        /// </summary>
        public const string FORMAT_CATALOGS_TAB = "TAB_Delimited_Catalogs";

        /// <summary>
        /// Generic comma-delimited
        /// </summary>
        public const string FORMAT_CATALOGS_COMMA = "Comma_Delimited_Catalogs";

        /// <summary>
        /// Generic tilde-delimited
        /// </summary>
        public const string FORMAT_CATALOGS_TILDE = "Tilde_Delimited_Catalogs";

        /// <summary>
        /// Generic pipe-delimited
        /// </summary>
        public const string FORMAT_CATALOGS_PIPE = "Pipe_Delimited_Catalogs";

		/// <summary>
		/// Generic tab-delimited
		/// </summary>
		public const string FORMAT_INVOICES_TAB = "TAB_Delimited_Invoices";

		/// <summary>
		/// Generic comma-delimited
		/// </summary>
		public const string FORMAT_INVOICES_COMMA = "Comma_Delimited_Invoices";

		/// <summary>
		/// Generic tilde-delimited
		/// </summary>
		public const string FORMAT_INVOICES_TILDE = "Tilde_Delimited_Invoices";

		/// <summary>
		/// Generic pipe-delimited
		/// </summary>
		public const string FORMAT_INVOICES_PIPE = "Pipe_Delimited_Invoices";

		/// <summary>
		/// Generic tab-delimited
		/// </summary>
		public const string FORMAT_CLIENTS_TAB = "TAB_Delimited_Clients";

		/// <summary>
		/// Generic comma-delimited
		/// </summary>
		public const string FORMAT_CLIENTS_COMMA = "Comma_Delimited_Clients";

		/// <summary>
		/// Generic tilde-delimited
		/// </summary>
		public const string FORMAT_CLIENTS_TILDE = "Tilde_Delimited_Clients";

		/// <summary>
		/// Generic pipe-delimited
		/// </summary>
		public const string FORMAT_CLIENTS_PIPE = "Pipe_Delimited_Clients";
		#endregion
	}

}
