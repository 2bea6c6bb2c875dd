using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using DevExpress.Xpo;
using HomeBase.ConversionEngine.BookInventoryFormat;
using HomeBase.ConversionEngine.HomeBase2Format;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.ConversionEngine {
   /// <summary>
   /// Entry point for converting and importing legacy inventory data into the database.
   /// </summary>
   public class Initialization {
      private static readonly ILog log =
         LogManager.GetLogger(typeof(Initialization));

      private bool formatSettingsLoaded = false;
      private bool sourceFileLoaded = false;
      private readonly Reader reader;

      /// <summary>
      /// Gets a reference to the current SourceFormatSettings object in use
      /// </summary>
      public SourceFormatSettings FormatSettings {
         get { return fSettings; }
      }

      private Writer writer;

      // writers
      private readonly FileWriter fileWriter;
      private readonly DBWriter dbWriter;
      private readonly WantsWriter wantsWriter;
      private readonly ClientsWriter clientsWriter;
      private readonly InvoicesWriter invoicesWriter;
      private readonly CatalogsWriter catalogsWriter;

      /// <summary>
      /// Gets the import helper for the BOOKINV.txt import format.
      /// </summary>
      public ImportBookInventoryFormatHelper BookInventoryFormatHelper {
         get { return _bookInventoryHelper; }
      }

      private readonly ImportBookInventoryFormatHelper _bookInventoryHelper;


      /// <summary>
      /// Gets the import helper capable of handling HB2's ListingsInventory.HBData file.
      /// </summary>
      public ListingImportHelper ListingHelper {
         get { return _listingsImportHelper; }
      }

     
      private readonly ListingImportHelper _listingsImportHelper;


      /// <summary>
      /// DBWriter used to persist book data
      /// </summary>
      public DBWriter DBWriter {
         get { return dbWriter; }
      }

      public WantsWriter WantsWriter {
         get { return wantsWriter; }
      }

      public ClientsWriter ClientsWriter {
         get { return clientsWriter; }
      }

      public InvoicesWriter InvoicesWriter {
         get { return invoicesWriter; }
      }

      public FileWriter FileWriter {
         get { return fileWriter; }
      }

      private bool _custom = false;
      
      private readonly SourceFormatSettings fSettings;
      private readonly OutputFormatSettings outputSettings;
      private readonly MappingEngine mappingEngine;

      /// <summary>
      /// Constructor
      /// </summary>
      public Initialization(BackgroundWorker bgWorker) {
         reader = new Reader();
         fSettings = new SourceFormatSettings();
         outputSettings = new OutputFormatSettings();
         mappingEngine = new MappingEngine();

         // writers
         fileWriter = new FileWriter();
         dbWriter = new DBWriter();
         wantsWriter = new WantsWriter();
         clientsWriter = new ClientsWriter();
         invoicesWriter = new InvoicesWriter();
         catalogsWriter = new CatalogsWriter();

         _listingsImportHelper = new ListingImportHelper();
         _bookInventoryHelper = new ImportBookInventoryFormatHelper();


         SetWorkerInstance(bgWorker);

         _custom = false;
      }

      /// <summary>
      /// The shared ListingImportHelper is given to both the database writer and the BOOKINV helper
      /// so both paths use the same listing state.
      /// </summary>
      private void SetWorkerInstance(BackgroundWorker bgWorker) {
         fileWriter.SetBackgroundWorker(bgWorker);
         dbWriter.SetBackgroundWorker(bgWorker);
         wantsWriter.SetBackgroundWorker(bgWorker);
         clientsWriter.SetBackgroundWorker(bgWorker);
         invoicesWriter.SetBackgroundWorker(bgWorker);
         catalogsWriter.SetBackgroundWorker(bgWorker);
         _bookInventoryHelper.SetBackgroundWorker(bgWorker);


         dbWriter.ListingHelper = _listingsImportHelper;
         _bookInventoryHelper.ListingHelper  = _listingsImportHelper;

      }

      public bool createHBDataFile(string filename) {
         return reader.readHBDataFile(filename);
      }

      /// <summary>
      /// Reads in a single HomeBase2 BOOKINV.txt file and saves any listings found within it to the database.
      /// </summary>
      /// <param name="filename">the HomeBase BOOKINV.txt file </param>
      /// <param name="purge">a flag indicating whether or not to purge ALL data from the database first</param>
      /// <param name="generateBookids">
      /// a flag indicating whether or not listings should be generated for book records that do not have a 
      /// unique ID</param>
      public void convertHB3Books(string filename, bool purge, bool generateBookids) {
         if (StringEval.HasValue(filename)) {
            _bookInventoryHelper.ImportBookInventoryFormatFile(
               filename, purge, generateBookids);
         }
      }

      /// <summary>
      /// Reads in a single HomeBase2 ListingsInventory.HBData file and saves any persistent artifacts restored from it 
      /// to the database.
      /// </summary>
      /// <param name="filename">the HomeBase2 ListingsInventory.HBData file </param>
      /// <param name="purge">a flag indicating whether or not to purge ALL data from the database first</param>
      /// <param name="generateBookids">
      /// a flag indicating whether or not listings should be generated for book records that do not have a Unique ID</param>
      public void ConvertHBDataBooks(string filename, bool purge, bool generateBookids) {
         log.DebugFormat("Reading Listings from {0}", filename);
         if (StringEval.HasValue(filename)) {
            log.Debug("Writing to Database");
            writer = dbWriter;
            writer.PurgeRequested = purge;
            writer.setBookids(generateBookids);
            // The catalog relations gathered by the catalogs writer are handed over, so catalogs
            // should be imported before listings for listings to be linked to them.
            dbWriter.BookIDCatalogRelation = catalogsWriter.BookIDCatalogRelation;
            dbWriter.CatIDCatNameRelation = catalogsWriter.CatIDCatNameRelation;
              
            log.Debug("reading listings...");
            var xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(ListingsInventory));
            TextReader reader = new StreamReader(filename);
            ListingsInventory response = (ListingsInventory)xmlserializer.Deserialize(reader);
            reader.Close();
            var records = HomeBase2FormatHelper.GetBookRecordsFromListingsInventory(response);
            writer.Write(records);
         }
      }

      public void ConvertHBDataWants(string filename, bool purge, bool generateBookids) {
         log.DebugFormat("Reading Wants from {0}", filename);

         if (StringEval.HasValue(filename)) {
            log.Debug("Writing to Database");
            writer = wantsWriter;
            writer.PurgeRequested = purge;
            writer.setBookids(generateBookids);

            log.Debug("reading wants...");
            var xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(WantsInventory));
            TextReader reader = new StreamReader(filename);
            WantsInventory response = (WantsInventory)xmlserializer.Deserialize(reader);
            reader.Close();
            var records = HomeBase2FormatHelper.GetBookRecordsFromWantsInventory(response);
            writer.Write(records);
         }
      }

      public void ConvertHBDataClients(string filename, bool purge, bool generateBookids) {
         log.DebugFormat("Reading Clients from {0}", filename);
         if (StringEval.HasValue(filename)) {
            log.Debug("writing to db...");
            writer = clientsWriter;
            writer.setFormatSettings(outputSettings);
            writer.PurgeRequested = purge;

            log.Debug("reading clients...");
            var xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(ClientsInventory));
            TextReader reader = new StreamReader(filename);
            ClientsInventory response = (ClientsInventory)xmlserializer.Deserialize(reader);
            reader.Close();
            var records = HomeBase2FormatHelper.GetBookRecordsFromClientsInventory(response);
            writer.Write(records);
         }
      }

      public void ConvertHBDataInvoices(string filename, bool purge, bool generateBookids) {
         log.DebugFormat("Reading Invoices from {0}", filename);
         if (StringEval.HasValue(filename)) {
            log.Debug("writing to db...");
            writer = invoicesWriter;
            writer.setFormatSettings(outputSettings);
            // Invoices reuse the listing-to-invoice relations collected while listings were
            // written.
            invoicesWriter.InvoicesRelations = dbWriter.InvoicesRelations;
            writer.PurgeRequested = purge;

            log.Debug("reading invoices...");
            var xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(InvoicesInventory));
            TextReader reader = new StreamReader(filename);
            InvoicesInventory response = (InvoicesInventory)xmlserializer.Deserialize(reader);
            reader.Close();
            var records = HomeBase2FormatHelper.GetBookRecordsFromInvoicesInventory(response);
            writer.Write(records);
         }
      }

      /// <summary>
      /// Reads in a single HomeBase2 CatalogsInventory.HBData file and saves any <see cref="Catalog"/>s
      /// found within it to the database
      /// </summary>
      /// <param name="filename">the fully-qualified path to the HomeBase CatalogsInventory.HBData file</param>
      /// <param name="purge">a flag indicating whether or not to purge ALL data from the database first</param>
      /// <param name="generateBookids">not used by the catalog import</param>
      public void ConvertHBDataCatalogs(string filename, bool purge, bool generateBookids) {
         // The constant is passed where convertCatalogs expects the format file path.
         string CatalogType = Constants.IMPORT_HBDATA_CATALOGS;

         log.DebugFormat("Reading Catalogs from {0}", filename);

         if (StringEval.HasValue(filename)) {
            convertCatalogs(filename, CatalogType, purge, generateBookids);
         }
      }


      /// <summary>
      /// Reads in a single HomeBase2 BOOKCATS.txt file and saves any <see cref="Catalog"/>s found within it to the database.
      /// Unlike the other ConvertHBData* methods, the BOOKCATS.txt does not have a corresponding format file; thus, only
      /// the Book ID and associated Catalog Ids are saved (the user must import the corresponding ListingsInventory.HBData
      /// to get the Catalog Names and records it references.)
      /// </summary>
      /// <param name="filename">the fully-qualified path to the HomeBase BOOKCATS.txt file</param>
      /// <param name="purge">a flag indicating whether or not to purge ALL data from the database first</param>
      /// <param name="generateBookids">not used by the catalog import</param>
      public void ConvertHBDataBookCats(string filename, bool purge, bool generateBookids) {
         string CatalogType = Constants.IMPORT_HBDATA_BOOKCATS;

         log.DebugFormat("Getting CatalogIds from {0}", filename);

         if (StringEval.HasValue(filename)) {
            convertCatalogs(filename, CatalogType, purge, generateBookids);
         }
      }

       public bool execute(string sourceFileLocation, string sourceFormat,
         bool purge, bool generateBookids) {
         return convertBooks(sourceFileLocation, sourceFormat, purge,
             generateBookids);
      }

      /// <summary>
      /// Converts and writes the given comma-delimited listings data to the database.
      /// </summary>
      /// <param name="sourceFileLocation">The fully-qualified filename of the source data file</param>
      /// <param name="sourceFormat">The fully-qualified filename of the source format file</param>
      /// <param name="purge">true if all records in the database should be erased before conversion</param>
      /// <param name="generateBookids">True to force assigning of inventory ids to all records in the source file</param>
      /// <returns>true if the conversion ran to completion with no exceptions; false otherwise</returns>
      private bool convertBooks(string sourceFileLocation, string sourceFormat,
         bool purge, bool generateBookids) {
         FileStream fsSFile = null;
         FileStream fsSFormat = null;
         var result = false;
         if (!File.Exists(sourceFileLocation)) {
            log.ErrorFormat("The source file {0} does not exist.", sourceFileLocation);
         } else {
            // The source file is only opened and closed here to prove it is readable;
            // sourceFileLoaded stays true for later calls on this instance even if a later file is
            // missing.
            fsSFile = new FileStream(sourceFileLocation, FileMode.Open, FileAccess.Read);
            sourceFileLoaded = true;
            fsSFile.Close();
         }

         if (!File.Exists(sourceFormat)) {
            log.ErrorFormat("The specified format file does not exist: {0}", sourceFormat);
            
         } else {
            fsSFormat = new FileStream(sourceFormat, FileMode.Open, FileAccess.Read);
            // _custom is set false in the constructor and never changed in this class, so
            // loadFormatandRules is the path taken.
            if (_custom) {
               formatSettingsLoaded = fSettings.loadCustomFormatandRules(fsSFormat);
            } else {
               formatSettingsLoaded = fSettings.loadFormatandRules(fsSFormat);
            }
            fsSFormat.Close();
         }

         log.Debug("Writing to Database");
         writer = dbWriter;

         writer.setFormatSettings(outputSettings);
         writer.PurgeRequested = purge;
         writer.setBookids(generateBookids);

         dbWriter.BookIDCatalogRelation = catalogsWriter.BookIDCatalogRelation;
         dbWriter.CatIDCatNameRelation = catalogsWriter.CatIDCatNameRelation;

         // Both flags are instance fields kept from earlier runs, so a file that was loaded in a
         // previous call can satisfy the check for this one.
         if (formatSettingsLoaded && sourceFileLoaded) {
            reader.setFormatSettings(fSettings);
            reader.setMappingsEngine(mappingEngine);

            //start of read
            fsSFile = new FileStream(sourceFileLocation, FileMode.Open, FileAccess.Read);
            var records = reader.ReadAllRecords(fsSFile);

            //start of write
            writer.Write(records);

            fsSFile.Close();
            result = true;
         } else {
            log.Debug("There were errors found while loading your files. See log file");
         }
         if (fsSFile != null) {
            fsSFile.Close();
         }

         if (fsSFormat != null) {
            fsSFormat.Close();
         }
         return result;
      }

      /// <summary>
      /// Converts and writes the wants detail for a single book inventory item.
      /// </summary>
      /// <param name="sourceFileLocation">wants data</param>
      /// <param name="sourceFormat">wants format file</param>
      /// <param name="purge">true if all wants should be deleted before import; false otherwise</param>
      /// <param name="generateBookids">not used by the wants import</param>
      /// <returns>
      /// true if the wants data was successfully imported; otherwise false
      /// </returns>
      public bool convertWants(string sourceFileLocation, string sourceFormat,
         bool purge, bool generateBookids) {
         FileStream fsSFile = null;
         FileStream fsSFormat = null;
         var result = false;
         if (!File.Exists(sourceFileLocation)) {
            log.ErrorFormat("The source file {0} does not exist.", sourceFileLocation);
         } else {
            fsSFile = new FileStream(sourceFileLocation, FileMode.Open, FileAccess.Read);
            sourceFileLoaded = true;
            fsSFile.Close();
         }

         if (!File.Exists(sourceFormat)) {
            log.ErrorFormat("The format file {0} does not exist.", sourceFormat);
         } else {
            fsSFormat = new FileStream(sourceFormat, FileMode.Open, FileAccess.Read);
            formatSettingsLoaded = fSettings.loadFormatandRules(fsSFormat);            
            fsSFormat.Close();
         }

         log.Debug("writing to db...");
         writer = wantsWriter;
         writer.setFormatSettings(outputSettings);
         writer.PurgeRequested = purge;

         if (formatSettingsLoaded && sourceFileLoaded) {
            reader.setFormatSettings(fSettings);
            reader.setMappingsEngine(mappingEngine);

            log.Debug("reading wants...");
            fsSFile = new FileStream(sourceFileLocation, FileMode.Open, FileAccess.Read);
            var records = reader.ReadAllRecords(fsSFile);

            writer.Write(records);
            result = true;
         } else {
            log.Debug("There were errors found while loading your files. See log file");
         }

         if (fsSFile != null) fsSFile.Close();
         if (fsSFormat != null) fsSFormat.Close();

         return result;
      }

      /// <summary>
      /// Converts and imports a single source file which represents a set of catalog data.
      /// </summary>
      /// <param name="sourceFileLocation">the catalog data file</param>
      /// <param name="sourceFormat">the corresponding format specification</param>
      /// <param name="purge">not used by the catalog import</param>
      /// <param name="generateBookids">not used by the catalog import</param>
      private void convertCatalogs(string sourceFileLocation, string sourceFormat,
         bool purge, bool generateBookids) {
         FileStream fsSFile;
         if (!File.Exists(sourceFileLocation)) {
            log.ErrorFormat("The source file {0} does not exist.", sourceFileLocation);
         } else {
            fsSFile = new FileStream(sourceFileLocation, FileMode.Open, FileAccess.Read);
            sourceFileLoaded = true;
            fsSFile.Close();
         }

         if (!File.Exists(sourceFormat)) {
            log.ErrorFormat("The format file {0} does not exist.", sourceFormat);
         } else {
            var fsSFormat = new FileStream(sourceFormat, FileMode.Open, FileAccess.Read);
            formatSettingsLoaded = fSettings.loadFormatandRules(fsSFormat);            
            fsSFormat.Close();
         }

         writer = catalogsWriter;
         writer.setFormatSettings(outputSettings);

         if (formatSettingsLoaded && sourceFileLoaded) {
            reader.setFormatSettings(fSettings);
            reader.setMappingsEngine(mappingEngine);


            //start of read
            fsSFile = new FileStream(sourceFileLocation, FileMode.Open, FileAccess.Read);

            var records = reader.ReadAllRecords(fsSFile);

            //start of write
            writer.Write(records);

            fsSFile.Close();
         } else {
            log.Debug("There were errors found while loading your files. See log file");
         }
      }

      public bool testHBFile(string filename) {
         FileStream fsHBF = new FileStream(filename, FileMode.Open, FileAccess.Read);
         fsHBF.Close();
         return true;
      }

      /// <summary>
      /// tests to see if the specified file can be opened
      /// </summary>
      /// <param name="filename">a fully-qualified filename</param>
      /// <returns>true if the file exists and is readable; otherwise, false</returns>
      public bool testFile(string filename) {
         // A null filename throws here instead of returning false.
         if (!filename.Equals("")) {
            try {
               var fsHBF = new FileStream(filename, FileMode.Open, FileAccess.Read);
               fsHBF.Close();
               return true;
            } catch (Exception) {
               return false;
            }
         } else {
            return false;
         }
      }

      /// <summary>
      /// tests to see if the specified source and format files can be opened, then
      /// loads the format file's settings
      /// </summary>
      /// <param name="args">source and format files</param>
      /// <param name="formatstring">the format specification</param>
      /// <returns>true if the files can be opened</returns>
      public bool validateFile(string[] args, string formatstring) {
         FileStream file = new FileStream(args[0], FileMode.Open, FileAccess.Read);
         FileStream fsF = new FileStream(args[1], FileMode.Open, FileAccess.Read);
         formatSettingsLoaded = fSettings.loadFormatandRules(fsF);

         // The result is always true; only opening the two files can fail, by throwing.
         var formatValid = true;
         log.DebugFormat("formatValid: {0}", formatValid);
         
         file.Close();

         fsF.Close();
         return formatValid;
      }

   }

   /// <summary>
   /// Concrete <see cref="Writer"/> implementation used to import Transaction data via the <see cref="Initialization"/>
   /// class.
   /// </summary>
   public class InvoicesWriter : Writer {
      private static readonly ILog log =
         LogManager.GetLogger(typeof(InvoicesWriter));

      /// <summary>
      /// Maximum stored length of an invoice id.
      /// </summary>
      private const int invoiceIDLimit = 30;
      /// <summary>
      /// Maximum stored length of each tax exemption note.
      /// </summary>
      private const int taxExemptLimit = 40;

      private int recordsWritten;

      private NameValueCollection invoicesRelations;

      public NameValueCollection InvoicesRelations {
         get { return invoicesRelations; }
         set { invoicesRelations = value; }
      }

      public InvoicesWriter() {
         invoicesRelations = new NameValueCollection();
      }

      protected override bool writeHeader() {
         return false;
      }

      protected override bool writeTrailer() {
         return false;
      }

      protected override void DoRecordPurge() {
         log.Info("Purging Invoices");
         HomeBaseApp.Model.Invoices.PurgeAllInvoices();
      }

      protected override void writeRecords(List<BookRecord> records) {
         if (CancellationRequested)
            return;

         UpdateImportStatus(0);

         log.Debug("writing " + records.Count + " invoices...");
         var nRecCount = 0;
         var decimalSeperator = NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;

         recordsWritten = 0;
         HBTransaction tran = HomeBaseApp.Model.Listings.StartTransaction();
         try {
            foreach (BookRecord bookRecord in records) {
               // Every 1000 records the batch's count is registered and the transaction committed,
               // so a later failure rolls back only the open batch. recordsWritten is a running
               // total, so the count registered here and again in the finally block includes every
               // record so far, not just one batch.
               if (nRecCount >= 1000) {
                  HomeBaseApp.Model.ImportStatistics.RegisterImportedInvoices(recordsWritten);
                  tran.Commit();
                  log.Debug("committed tran: " + DateTime.Now);
                  nRecCount = 0;
                  tran = HomeBaseApp.Model.Clients.StartTransaction();
               }
               nRecCount++;

               // The id is cut to 30 characters before lookup, so two source ids that share their
               // first 30 characters map to the same invoice and the later one replaces the
               // earlier.
               string invoiceID = StringUtil.Trim(bookRecord.getValue(InvoiceFields.InvoiceID.ToString()), invoiceIDLimit);
               if (StringEval.HasValue(invoiceID)) {
                  // Registering the supplied id lets the generator behind GetNextInvoiceID take it
                  // into account when it later hands out ids for records that have none.
                  HomeBaseApp.Model.Invoices.RegisterVendorID(invoiceID);
               } else {
                  invoiceID = GetNextInvoiceID();
                  log.Info(string.Format("A unique id was automatically generated for the Invoice with invoiceid: {0}", invoiceID));
                  HomeBaseApp.Model.ImportStatistics.RegisterListingLogMessage(invoiceID, string.Format(DisplayMessages.Import_GeneratedNewInvoiceId, invoiceID));
               }

               // An existing invoice with the same id is deleted and a fresh one created, so a
               // re-import replaces the old invoice rather than merging into it. Listings linked
               // to the old invoice are not carried over here.
               Invoice newInvoice = HomeBaseApp.Model.Invoices.GetInvoiceByInvoiceID(invoiceID);
               if (newInvoice != null) {
                  newInvoice.Delete();
                  newInvoice = HomeBaseApp.Model.Invoices.CreateNew();
                  newInvoice.InvoiceId = invoiceID;
                  log.Info(string.Format("An Invoice with id: {0} already existed. The old invoice was replaced by the new one.", invoiceID));
                  HomeBaseApp.Model.ImportStatistics.RegisterClientLogMessage(invoiceID, string.Format(DisplayMessages.Import_ExistingInvoiceIdFound, invoiceID));
               } else {
                  newInvoice = HomeBaseApp.Model.Invoices.CreateNew();
                  newInvoice.InvoiceId = invoiceID;
               }

               string clientID = bookRecord.getValue(InvoiceFields.ClientID.ToString());
               Client client = null;
               if (StringEval.HasValue(clientID)) {
                  client = HomeBaseApp.Model.Clients.GetClientByClientID(clientID);
                  if (client != null) {
                     newInvoice.Client = client;
                  }
               }

               string invoiceDate = bookRecord.getValue(InvoiceFields.InvoiceDate.ToString());
               if (StringEval.HasValue(invoiceDate)) {
                  // Convert.ToDateTime uses the current culture, so dates written in another
                  // culture's order may parse to the wrong day or throw.
                  newInvoice.InvoiceDate = Convert.ToDateTime(invoiceDate);
               }
               // InvoicesRelations is shared from the DBWriter in ConvertHBDataInvoices, so
               // listings must be imported first for invoice lines to be found; with no relation
               // entry the invoice gets no lines.
               if (invoicesRelations != null) {
                  string inventoryIDs = invoicesRelations.Get(invoiceID);
                  var regex = new Regex(",");
                  string[] ids = null;
                  if (inventoryIDs != null) {
                     // The relation value is a comma-separated list of inventory ids, e.g.
                     // "12,15,,20" yields "12", "15", "", "20"; the empty entry is skipped and ids
                     // with no matching listing are ignored.
                     ids = regex.Split(inventoryIDs);
                     foreach (string id in ids) {
                        Listing newListing = null;
                        if (StringEval.HasValue(id)) {
                           newListing = HomeBaseApp.Model.Listings.GetListingByInventoryID(id);
                        }

                        if (newListing != null) {
                           // The line's price and count are taken from the listing as it is now,
                           // not from the invoice record.
                           var newInvoiceListing = new InvoiceListing(
                              HomeBaseApp.Model.CommonSession) {
                                 Invoice = newInvoice,
                                 Listing = newListing,
                                 ListingPrice = newListing.Price,
                                 ListingCount = newListing.QuantitySold
                              };
                           newInvoiceListing.Save();
                        }
                     }
                  }
               }

               string payment_type = bookRecord.getValue(InvoiceFields.PaymentType.ToString());
               if (StringEval.HasValue(payment_type)) {
                  newInvoice.PaymentType = FindOrCreateLookupItem(HomeBaseApp.Model.Lists.PaymentTypeList, payment_type);
               }

               // The shipping address is set before the billing address is copied from the client;
               // neither depends on the other.
               SetShippingAddressForInvoice(newInvoice, bookRecord.getValue(InvoiceFields.ShipTo.ToString()));

               if(newInvoice.Client != null) {
                  // The billing address is copied only when the client id matched an existing
                  // client, so clients should be imported before invoices.
                  newInvoice.BillingAddress.CopyFromAddress(newInvoice.Client.Address);
               }

               string salesperson = bookRecord.getValue(InvoiceFields.SalesPerson.ToString());
               if (StringEval.HasValue(salesperson)) {
                  newInvoice.SalesPerson = FindOrCreateLookupItem(HomeBaseApp.Model.Lists.SalesPersonList, salesperson);
               }

               newInvoice.DiscountAmt = GetPriceFromString(bookRecord.getValue(InvoiceFields.Discount.ToString()), decimalSeperator);
               newInvoice.ShippingAmt = GetPriceFromString(bookRecord.getValue(InvoiceFields.Shipping.ToString()), decimalSeperator);
               // Tax amounts that are empty, unparsable or exactly zero are stored as null rather
               // than 0.
               newInvoice.Tax1Amount = GetNullablePriceFromString(bookRecord.getValue(InvoiceFields.Tax1Amt.ToString()), decimalSeperator);
               newInvoice.Tax1ExemptNotes = StringUtil.Trim(bookRecord.getValue(InvoiceFields.Tax1Exempt.ToString()), taxExemptLimit);
               newInvoice.Tax2Amount = GetNullablePriceFromString(bookRecord.getValue(InvoiceFields.Tax2Amt.ToString()), decimalSeperator);
               newInvoice.Tax2ExemptNotes = StringUtil.Trim(bookRecord.getValue(InvoiceFields.Tax2Exempt.ToString()), taxExemptLimit);
               newInvoice.Tax3Amount = GetNullablePriceFromString(bookRecord.getValue(InvoiceFields.Tax3Amt.ToString()), decimalSeperator);
               newInvoice.Tax3ExemptNotes = StringUtil.Trim(bookRecord.getValue(InvoiceFields.Tax3Exempt.ToString()), taxExemptLimit);
               
               // Convert.ToBoolean accepts "True"/"False" in any case and returns false for null;
               // any other text throws and aborts the open batch.
               bool includeTaxes = Convert.ToBoolean(bookRecord.getValue("IncludeTaxes"));
               newInvoice.PriceIncludesTaxFlag = includeTaxes;
               string notes = bookRecord.getValue(InvoiceFields.Notes.ToString());
               // Empty notes are still written; only a missing (null) field leaves PrivateNotes
               // unchanged.
               if (notes != null) {
                  newInvoice.PrivateNotes = notes;
               }
               newInvoice.Save();
               recordsWritten++;
               CalculateAndUpdateProgress(records.Count, recordsWritten);
            }
            tran.Commit();
         } catch (Exception ex) {
            // Only the open transaction is rolled back; invoices committed in earlier 1000-record
            // batches stay in the database, and recordsWritten still counts them and the
            // rolled-back ones.
            tran.Rollback();
            log.Error("Error occured importing invoices", ex);

         } finally {
            // Runs on success and on failure, so the statistics receive the number of records
            // saved before any exception, including ones in a batch that was then rolled back.
            HomeBaseApp.Model.ImportStatistics.RegisterImportedInvoices(recordsWritten);
         }
         log.InfoFormat("Imported {0} Invoices(s).", recordsWritten);
         UpdateImportStatus(100);
      }

      /// <summary>
      /// Splits ShipTo on the "[*]" marker: the first piece is line 1, the second line 2, and every
      /// further piece is appended to line 3 with a trailing space. For "A[*]B[*]C[*]D" line 3
      /// becomes "C D ".
      /// </summary>
      private void SetShippingAddressForInvoice(Invoice newInvoice, string shippingAddress) {
         if(StringEval.HasValue(shippingAddress)) {
            // the format of the ShipTo field is Label1[*]Label2[*]Label3[*]...Label4 with [*] 
            // serving as an embedded carriage return. The actual Address String should be 
            // one space delimitted string
            shippingAddress = shippingAddress.Replace("[*]", Environment.NewLine);
            String[] addressLines = System.Text.RegularExpressions.Regex.Split(shippingAddress, Environment.NewLine);
            if(addressLines.Length>0) {
               newInvoice.ShippingAddressLine1 = addressLines[0];
            }
            if(addressLines.Length>1) {
               newInvoice.ShippingAddressLine2 = addressLines[1];
            }
            if(addressLines.Length>2) {
               for(int i=2; i<addressLines.Length; i++) {
                  // Appends to whatever line 3 already holds; on a new invoice that starts empty.
                  newInvoice.ShippingAddressLine3 += addressLines[i]+" ";
               }
            }
         }
      }

      private static string GetNextInvoiceID() {
         return HomeBaseApp.Model.Invoices.GetNextAutoIncVendorID().ToString();
      }

      /// <summary>
      /// Parses a price from a source string; returns 0 if the string is empty or cannot be parsed
      /// </summary>
      private static double GetPriceFromString(string priceString, string decimalSeperator) {
         if (StringEval.HasValue(priceString)) {
            try {
               string priceVal = priceString.Replace("$", "");
               // With a comma decimal separator the comma is turned into a dot and parsed with the
               // invariant culture; otherwise double.Parse uses the current culture. The result is
               // rounded to 2 places, e.g. "$12,345" becomes 12.35.
               if (StringEval.IsEqualNoCase(decimalSeperator, ",")) {
                  priceVal = priceVal.Replace(",", ".");
                  return Math.Round(double.Parse(priceVal, CultureInfo.InvariantCulture), 2);
               }
               return Math.Round(double.Parse(priceVal), 2);
            } catch (Exception ex) {
               log.Debug("Exception occured converting Price to a number", ex);
            }
         }
         return 0.0;
      }

      /// <summary>
      /// Parses a price from a source string; returns null if the price is 0
      /// </summary>
      private static double? GetNullablePriceFromString(string priceString, string decimalSeperator) {
         double price = GetPriceFromString(priceString, decimalSeperator);
         // A genuine price of 0 cannot be told apart from a missing one and also becomes null.
         if (price == 0.0) {
            return null;
         } else {
            return price;
         }
      }

      /// <summary>
      /// Looks up an item by exact label; if none matches, creates one sorted 1000 after the
      /// highest existing sequence, e.g. maximum 3000 gives 4000.
      /// </summary>
      private LookupListItem FindOrCreateLookupItem(LookupListType listType, string lookupItemName) {
         int maxSortSeq = 0;
         foreach (LookupListItem listItem in listType.ListItems) {
            if (listItem.SortSequence > maxSortSeq) {
               maxSortSeq = listItem.SortSequence;
            }
            // The search returns on the first match, so maxSortSeq only counts items seen before
            // it; that matters only when no match is found, when all items have been seen.
            if (StringEval.IsEqual(lookupItemName, listItem.Label)) {
               return listItem;
            }
         }
         maxSortSeq += 1000;
         LookupListItem newItem = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(listType);
         //user defined fields may otherwise cause import failure
         newItem.Label = StringUtil.Trim(lookupItemName, 200);
         newItem.UserSortSequence = maxSortSeq;
         listType.ListItems.Add(newItem);
         newItem.Save();
         return newItem;
      }
   }
}
