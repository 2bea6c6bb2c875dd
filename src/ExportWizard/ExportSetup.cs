/*
 * Exports listings, wants, catalogs, clients and invoices from the application model to a file.
 * Each public export method picks its rows (all, changed since a date, or, for listings, those in
 * chosen catalogs) and flattens each entity into a BookRecord of named string fields.
 * ExportRecords then loads a template of format rules, applies them to every record and passes the
 * results to the shared ExportFileWriter. Listings in the Homebase3 format skip the template and
 * are serialized straight to XML. setFormatFile, setRecordType, FilterType, ChangedSinceDate and
 * AddCatalog only store state, so they must be called before an export method reads it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using HomeBase.ConversionEngine;
using HomeBase.ConversionEngine.BookInventoryFormat;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.ExportWizard
{
	/// <summary>
	/// One instance holds the export settings and a single writer and XML helper, so settings made
	/// before one export also apply to any later export on the same instance.
	/// </summary>
	public class ExportSetup
	{
		#region *** Properties ***

		/// <summary>
		/// Key under which listing records carry their last-change date, separate from the
		/// DateUpdated field.
		/// </summary>
		private const string STR_UpdateDate = "UpdateDate";
		/// <summary>
		/// Key for the last-change time; listing records only get it when an update time exists.
		/// </summary>
		private const string STR_UpdateTime = "UpdateTime";

		#endregion

		#region *** Private data ***

		private static readonly ILog log = 
			LogManager.GetLogger(typeof (ExportSetup));

		/// <summary>
		/// Full path of the template file chosen by setFormatFile and opened by ExportRecords. It
		/// is not set for the Homebase3 format, whose listings path never reads it.
		/// </summary>
		private string exportFormat;
		/// <summary>
		/// Output path. Every export method sets it first, and ExportListingsXML and ExportRecords
		/// then write to it.
		/// </summary>
		private string location;
		/// <summary>
		/// Passed on to the writer at the start of every ExportRecords call.
		/// </summary>
		private string recordType;   
		/// <summary>
		/// Catalog ids used only by a listings export whose filter is neither All nor ByDate. Ids
		/// stay until ClearCatalogs is called, and duplicates are kept.
		/// </summary>
		private readonly List<int> _catalogIdList = new List<int>(); 
		#endregion
		#region  -- Public Properties --
		/// <summary>
		/// Read only when the filter is not All. Left unset it is default(DateTime), which equals
		/// DateTime.MinValue, so the query then matches the one the All branch uses.
		/// </summary>
		private DateTime changedSinceDate;

		public DateTime ChangedSinceDate
		{
			get { return changedSinceDate; }
			set { changedSinceDate = value; }
		}

		/// <summary>
		/// Defaults to All, so every record is exported unless a caller narrows the filter.
		/// </summary>
		private ExportFilterType _exportFilterType = ExportFilterType.All;

		public ExportFilterType FilterType
		{
			get { return _exportFilterType; }
			set { _exportFilterType = value; }
		}

		/// <summary>
		/// Set only by setFormatFile. It chooses the XML or template path for listings and how
		/// listing catalogs are recorded.
		/// </summary>
		private ExportFileFormat _exportFileFormat;

		/// <summary>
		/// Created once and reused by every export. Conversion bumps its add/delete counters before
		/// ExportRecords writes the header.
		/// </summary>
		private readonly ExportFileWriter _fileWriter;

		public ExportFileWriter FileWriter
		{
			get { return _fileWriter; }
		}

		private readonly ExportBookInventoryFormatHelper _xmlHelper;

		public ExportBookInventoryFormatHelper XmlFileHelper
		{
			get { return _xmlHelper; }
		}

		#endregion

		/// <summary>
		/// The temporary data folder is created here, so it exists before any export runs.
		/// </summary>
		public ExportSetup()
		{
			_fileWriter = new ExportFileWriter();
			_xmlHelper = new ExportBookInventoryFormatHelper();
			EnsureTempDirectoryExists();
		}

		/// <summary>
		/// Creates the folder only when it is missing. Directory.CreateDirectory also creates any
		/// missing parent folders.
		/// </summary>
		private static void EnsureTempDirectoryExists()
		{
			if (!Directory.Exists(Constants.DIR_TEMPDATA))
			{
				Directory.CreateDirectory(Constants.DIR_TEMPDATA);
			}
		}

		/// <summary>
		/// Records the chosen format on this object and on the writer. For every format except
		/// Homebase3 it also finds the matching template file in the export templates folder.
		/// </summary>
		public void setFormatFile(ExportFormatItem fileFormat)
		{
			_exportFileFormat = fileFormat.ExportFormat;
			_fileWriter.FileFormat = fileFormat.ExportFormat;

			if (fileFormat.ExportFormat == ExportFileFormat.Homebase3)
			{
				//Xml export
			}
			else
			{
				// Get the array of files (ie. xml files format files) in the
				// designated folder
				string[] fileArray = Directory.GetFiles(
					Constants.DIR_TEMPLATES_EXPORT ,
					fileFormat.FormatName + ".xml"
					);

				// If the array isn't null or empty
				if ((fileArray != null) && (0 < fileArray.Length))
				{
					// Set the file format extension to the first file in the array
					exportFormat = fileArray[0];
				}
			}
		}

		/// <summary>
		/// Only stores the value; ExportRecords hands it to the writer.
		/// </summary>
		public void setRecordType(
			string type
			)
		{
			recordType = type;
		}

		/// <summary>
		/// Adds one id to the catalog filter list without checking for duplicates.
		/// </summary>
		public void AddCatalog(int catalogId)
		{
			_catalogIdList.Add(catalogId);
		}
		public void ClearCatalogs()
		{
			_catalogIdList.Clear();
		}
		#region -- Listing Export --
		/// <summary>
		/// Chooses the listings to export, then writes them either as Homebase3 XML or through the
		/// template rules. The format must already be set by setFormatFile.
		/// </summary>
		public void exportBooksToFile(string aLocation)
		{
			log.Debug("Exporting Listings");

			location = aLocation;

			ICollection<Listing> exportRecords;
			// The final else catches every filter other than All and ByDate and selects listings
			// by the ids collected with AddCatalog. An empty id list is passed through as it is.
			if (FilterType == ExportFilterType.All)
			{
				exportRecords = HomeBaseApp.Model.Listings
					.GetItemsForExport(DateTime.MinValue);
			}
			else if (FilterType == ExportFilterType.ByDate)
			{
				exportRecords = HomeBaseApp.Model.Listings
					.GetItemsForExport(changedSinceDate);
			}
			else
			{
				exportRecords = HomeBaseApp.Model.Listings
					.GetListingsForExport(_catalogIdList);
			}

			// Homebase3 output skips BookRecord conversion entirely, so the status counters, flags
			// and decimal fixes below are not applied to it.
			if (_exportFileFormat == ExportFileFormat.Homebase3)
			{
				ExportListingsXML(exportRecords);
			}
			else
			{
				List<BookRecord> records = ConvertListingsToBookRecords(exportRecords);
				ExportRecords(records);
			}
		}

		private void ExportListingsXML(ICollection<Listing> exportRecords)
		{
			try
			{
				// Any failure while building or writing the XML is logged and then rethrown, so the
				// caller learns that the file was not produced.
				XmlSerializer toXML =
					new XmlSerializer(typeof(BookListingInventory));
				// The helper builds the serializable inventory object from the listings, and the
				// serializer then writes that object as XML.
				BookListingInventory inventory = _xmlHelper.
					ExportListings(exportRecords);

				// A StreamWriter opened on a path replaces any existing file there.
				TextWriter dataWriter = new StreamWriter(location);
				toXML.Serialize(dataWriter, inventory);
				dataWriter.Close();
			}
			catch (Exception e)
			{
				log.Error("Export to XML failed", e);
				throw;
			}
		}

		/// <summary>
		/// Connect to target file and output each record using the current
		/// data and template information
		/// </summary>
		/// <param name="exportRecords">Holds set of book information</param>
		private void ExportRecords(IEnumerable<BookRecord> exportRecords)
		{
			// Loads the format rules from the template, configures the writer, converts each
			// record through the rules and then writes header, records and footer. Every listing,
			// want, catalog, client and invoice export that does not use Homebase3 XML passes
			// through here.
			SourceFormatSettings rules = new SourceFormatSettings();

			// The template is opened read-only and closed once its rules are loaded, before any
			// output is written.
			FileStream converterStream = new FileStream(exportFormat, 
				FileMode.Open, FileAccess.Read);
			rules.loadFormatandRules(converterStream);
			converterStream.Close();

			// The record type, output path and rules are set on the writer on every call, because
			// one writer instance serves all export types.
			_fileWriter.setRecordType(recordType);

			_fileWriter.setOutputFile(location);
			_fileWriter.OutputSettings = rules;

			foreach (BookRecord oneRecord in exportRecords)
			{
				// Run the rules against the data to convert it to new type
				BookRecord outputRecord = rules.applyRulesToRecord(oneRecord);
				// Each converted record goes to the writer one at a time; the header is written
				// only after the loop.
				_fileWriter.writeRecord(outputRecord);
			}

			// The header comes after all records have been handed over and after conversion has
			// updated the add/delete counters. Header, records and footer must be written in this
			// order.
			_fileWriter.writeHeader();
			_fileWriter.writeRecords();
			_fileWriter.writeFooter();
		}

		/// <summary>
		/// Decimal separators of numbers must be specific to the decimal format
		/// used to display the number, this is either . or ,
		/// So we check the Windows current Currency Decimal Point Style
		/// and update the output decimal separator
		/// </summary>
		/// <param name="bookRecord"></param>
		/// <param name="field"></param>
		private static void FixDecimalSeperator(
			BookRecord bookRecord,
			string field
			)
		{
			// Uses the current culture's currency decimal separator. With "," a stored "12.50"
			// becomes "12,50"; with "." the text "12,50" becomes "12.50". With any other
			// separator, or when the field is missing (null), the value is left as it is.
			string fieldSeperator =
				NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;

			if (fieldSeperator.Equals(","))
			{
				string value = bookRecord.getValue(field);
				if (value != null)
				{
					value = value.Replace(".", ",");
					bookRecord.setValue(field, value);
				}
			}
			else if (fieldSeperator.Equals("."))
			{
				string value = bookRecord.getValue(field);
				if (value != null)
				{
					value = value.Replace(",", ".");
					bookRecord.setValue(field, value);
				}
			}
		}

		/// <summary>
		/// For each Book export the book properties into the field array
		/// and add that array to array of BookRecords
		/// </summary>
		private List<BookRecord> ConvertListingsToBookRecords(
			IEnumerable<Listing> listingsForExport)
		{
			// Builds one BookRecord per listing, keyed by BookFields names. Numbers and dates are
			// converted to text with the current culture.
			List<BookRecord> exportRecords = new List<BookRecord>();

			foreach (Listing oneListing in listingsForExport)
			{
				BookRecord oneRecord = new BookRecord();

				// Field keys are the enum member names produced by ToString, so renaming a
				// BookFields member changes the key that the templates must match.
				oneRecord.addKeyValue(BookFields.BookID.ToString(),
					oneListing.InventoryId);
				oneRecord.addKeyValue(BookFields.ProductType.ToString(),
					oneListing.ListingTypeText);

				oneRecord.addKeyValue(BookFields.Title.ToString(),
					oneListing.PrimaryName);
				oneRecord.addKeyValue(BookFields.Author.ToString(),
					oneListing.PrimaryCreator);
				oneRecord.addKeyValue(BookFields.ISBN.ToString(),
					oneListing.PrimaryIdent);
				oneRecord.addKeyValue(BookFields.Editor.ToString(),
					oneListing.Editor);
				oneRecord.addKeyValue(BookFields.Illustrator.ToString(),
					oneListing.Illustrator);
				oneRecord.addKeyValue(BookFields.Keywords.ToString(),
					oneListing.Keywords);

				// Price is formatted in the current culture here and its separator is normalised
				// by FixDecimalSeperator near the end of this loop.
				oneRecord.addKeyValue(BookFields.Price.ToString(),
					oneListing.Price.ToString());
				oneRecord.addKeyValue(BookFields.Quantity.ToString(),
					oneListing.QuantityAvailable.ToString());
				oneRecord.addKeyValue(BookFields.QuantitySold.ToString(),
					oneListing.QuantitySold.ToString());
				oneRecord.addKeyValue(BookFields.QuantityHeld.ToString(),
					oneListing.QuantityHeld.ToString());

				oneRecord.addKeyValue(BookFields.PhysicalLocation.ToString(),
					oneListing.InventoryLocationText);

				oneRecord.addKeyValue(BookFields.BookCondition.ToString(),
					oneListing.ItemConditionText);
				oneRecord.addKeyValue(BookFields.JacketCondition.ToString(),
					oneListing.CoverConditionText);
				oneRecord.addKeyValue(BookFields.Binding.ToString(),
					oneListing.BindingTypeText);
				oneRecord.addKeyValue(BookFields.SignatureType.ToString(),
					oneListing.SignatureTypeText);
				oneRecord.addKeyValue(BookFields.Language.ToString(),
					oneListing.LanguageText);

				oneRecord.addKeyValue(BookFields.Edition.ToString(),
					oneListing.EditionText);
				oneRecord.addKeyValue(BookFields.Printing.ToString(),
					oneListing.PrintingText);
				oneRecord.addKeyValue(BookFields.Pages.ToString(),
					oneListing.PageCount.ToString());
				oneRecord.addKeyValue(BookFields.Size.ToString(),
					oneListing.SizeText);
				oneRecord.addKeyValue(BookFields.Weight.ToString(),
					oneListing.Weight.ToString());

				oneRecord.addKeyValue(BookFields.PublisherName.ToString(),
					oneListing.MfgName);
				oneRecord.addKeyValue(BookFields.City.ToString(),
					oneListing.MfgCity);
				oneRecord.addKeyValue(BookFields.ProvinceState.ToString(),
					oneListing.MfgProvState);
				oneRecord.addKeyValue(BookFields.Country.ToString(),
					oneListing.MfgCountryText);
				oneRecord.addKeyValue(BookFields.Year.ToString(),
					oneListing.MfgYear.ToString());
				oneRecord.addKeyValue(BookFields.YearText.ToString(),
					oneListing.MfgYearText);

				oneRecord.addKeyValue(BookFields.Description.ToString(),
					oneListing.Description);

				// Homebase23 keeps catalogs as a list of labels on the record. Every other format
				// gets a single Catalog field holding CatalogNames.
				if (_exportFileFormat == ExportFileFormat.Homebase23)
				{
					foreach (HashableXpoObjectWrapper<LookupListItem> oneCatalog in oneListing.Catalogs)
					{
						oneRecord.Catalogs.Add(oneCatalog.Item.Label);
					}
				}
				else
				{
					oneRecord.addKeyValue(BookFields.Catalog.ToString(),
						oneListing.CatalogNames);
					
				}
				oneRecord.addKeyValue(BookFields.Volume.ToString(),
					oneListing.Volume);
				oneRecord.addKeyValue(BookFields.PrivatePrice.ToString(),
					oneListing.Cost.ToString());
				oneRecord.addKeyValue(BookFields.PrivateNote.ToString(),
					oneListing.PrivateNotes);
				oneRecord.addKeyValue(BookFields.WeightUnits.ToString(),
					oneListing.WeightUnitsText);

				oneRecord.addKeyValue(BookFields.Category.ToString(),
					oneListing.CategoryNames);

				oneRecord.addKeyValue(BookFields.Synopsis.ToString(),
					oneListing.Synopsis);

				oneRecord.addKeyValue(BookFields.DateAdded.ToString(),
					oneListing.TrackAdded.ToString());
				oneRecord.addKeyValue(BookFields.DateUpdated.ToString(),
					oneListing.TrackUpdated.ToString());

				oneRecord.addKeyValue(BookFields.UniqueBookID.ToString(),
					oneListing.Oid.ToString());

				// These helpers add Status, TransactionType, and the signed, jacket, edition,
				// binding and standard condition fields. The status step also updates the writer's
				// add/delete counts.
				SetExportStatusTransaction(oneRecord, oneListing);
				SetExportSignedFlag(oneRecord, oneListing);
				SetExportJacketFlag(oneRecord, oneListing);
				SetExportEditionFlag(oneRecord, oneListing);
				SetExportBindingFlag(oneRecord, oneListing);
				SetExportStandardBookCondition(oneRecord, oneListing);

				// ABLEFlag is always "1" for every listing record.
				oneRecord.addKeyValue(BookFields.ABLEFlag.ToString(),
					"1");

				// UpdateDate is taken from TrackUpdated, or TrackAdded when there is none, in the
				// current culture's short date pattern. UpdateTime uses the short time pattern and
				// is added only when TrackUpdated has a value, so some records carry no UpdateTime
				// key at all.
				oneRecord.addKeyValue(STR_UpdateDate,
					(oneListing.TrackUpdated ?? oneListing.TrackAdded).ToString("d"));
				if (oneListing.TrackUpdated.HasValue)
				{
					oneRecord.addKeyValue(STR_UpdateTime,
						oneListing.TrackUpdated.Value.ToString("t"));
				}

				// The decimal fix runs after every field is filled, so it sees the final Price and
				// PrivatePrice text.
				FixDecimalSeperator(oneRecord, BookFields.Price.ToString());
				FixDecimalSeperator(oneRecord, BookFields.PrivatePrice.ToString());

				exportRecords.Add(oneRecord);
			}

			return exportRecords;
		}

		/// <summary>
		/// Uses the label of the condition's mapped item when one exists, and otherwise the
		/// listing's own condition text. With no item condition, the field is not added.
		/// </summary>
		private static void SetExportStandardBookCondition(BookRecord oneRecord, Listing oneListing)
		{
			if (oneListing.ItemCondition != null)
			{
				if (oneListing.ItemCondition.Mapping != null)
				{
					oneRecord.addKeyValue(BookFields.StandardBookCondition.ToString(),
						oneListing.ItemCondition.Mapping.Label);
				}
				else
				{
					oneRecord.addKeyValue(BookFields.StandardBookCondition.ToString(),
						oneListing.ItemConditionText);
				}
			}
		}

		/// <summary>
		/// Maps the quantity status text to a status label and a transaction type. For Sale gives
		/// "A" and counts an add; On Hold and Sold Out give "D" and count a delete. Any other
		/// status adds neither key and changes no counter.
		/// </summary>
		private void SetExportStatusTransaction(
			BookRecord oneRecord,
			Listing oneListing
			)
		{
			if (StringEval.IsEqual(UserInterface.Listings_ForSale, oneListing.QuantityStatus))
			{
				oneRecord.addKeyValue(BookFields.Status.ToString(),
					"For Sale");
				oneRecord.addKeyValue("TransactionType", "A");

				_fileWriter.IncrementAdds();
			}
			else if (
				StringEval.IsEqual(UserInterface.Listings_OnHold, oneListing.QuantityStatus))
			{
				oneRecord.addKeyValue(BookFields.Status.ToString(),
					"On Hold");
				oneRecord.addKeyValue("TransactionType", "D");

				_fileWriter.IncrementDeletes();
			}
			else if (
				StringEval.IsEqual(UserInterface.Listings_SoldOut, oneListing.QuantityStatus)
				)
			{
				oneRecord.addKeyValue(BookFields.Status.ToString(),
					"Sold");
				oneRecord.addKeyValue("TransactionType", "D");

				_fileWriter.IncrementDeletes();
			}
		}

		/// <summary>
		/// A want not yet found is exported as an add ("A"); a found want is exported as a delete
		/// ("D"). The writer counter is updated to match.
		/// </summary>
		private void SetExportStatusTransaction(
			BookRecord oneRecord,
			Want oneWant
			)
		{
			if (oneWant.IsWantFound == false)
			{
				oneRecord.addKeyValue("TransactionType", "A");
				_fileWriter.IncrementAdds();
			}
			else
			{
				oneRecord.addKeyValue("TransactionType", "D");
				_fileWriter.IncrementDeletes();
			}
		}

		/// <summary>
		/// "I" whenever any signature type is set, whatever its value; otherwise an empty string.
		/// </summary>
		private static void SetExportSignedFlag(
			BookRecord oneRecord,
			Listing oneBook
			)
		{
			if (oneBook.SignatureType != null)
			{
				oneRecord.addKeyValue("SignedFlag", "I");
			}
			else
			{
				oneRecord.addKeyValue("SignedFlag", "");
			}
		}

		/// <summary>
		/// "J" only when a cover condition is set and its resolved code is not 21. A missing
		/// condition gives an empty flag.
		/// </summary>
		private static void SetExportJacketFlag(
			BookRecord oneRecord,
			Listing oneBook
			)
		{
			if (oneBook.CoverCondition != null 
				&& !IsCoverConditionNoJacket(oneBook))
			{
				oneRecord.addKeyValue("JacketFlag", "J");
			}
			else
			{
				oneRecord.addKeyValue("JacketFlag", "");
			}
		}

		/// <summary>
		/// The mapped item's code takes priority over the item's own code. The result is true only
		/// when the resolved code is present and equals 21.
		/// </summary>
		private static bool IsCoverConditionNoJacket(Listing oneBook)
		{
			LookupListItem coverCondition = oneBook.CoverCondition;
			if (coverCondition != null
				&& coverCondition.Mapping != null)
			{
				coverCondition = coverCondition.Mapping;
			}

			if (
				coverCondition != null
				&& coverCondition.ItemBelravelCode.HasValue
				)
			{
				return (coverCondition.ItemBelravelCode.Value
					== 21);
			}

			return false;
		}

		private static void SetExportEditionFlag(
			BookRecord oneRecord,
			Listing oneBook
			)
		{
			// NO_BINDING is only the starting value meaning no code was found. The mapped item's
			// code wins, and the edition's own code is used only when the mapping has none.
			BelravelBSACodes absCode = BelravelBSACodes.NO_BINDING;

			if (oneBook.Edition != null)
			{
				if (
					oneBook.Edition.Mapping != null
					&& oneBook.Edition.Mapping.ItemBelravelCode.HasValue
					)
				{
					absCode = (BelravelBSACodes)oneBook.Edition.Mapping.ItemBelravelCode.Value;
				}
				else if (oneBook.Edition.ItemBelravelCode.HasValue)
				{
					absCode = (BelravelBSACodes)oneBook.Edition.ItemBelravelCode.Value;
				}
			}

			// Only EDITION_1ST produces "F"; every other code, or none, gives an empty flag.
			if (absCode == BelravelBSACodes.EDITION_1ST)
			{
				oneRecord.addKeyValue("EditionFlag", "F");
			}
			else
			{
				oneRecord.addKeyValue("EditionFlag", "");
			}
		}

		private static void SetExportBindingFlag(
			BookRecord oneRecord,
			Listing oneBook
			)
		{
			// Same lookup order as the edition flag: the mapped item's code first, then the
			// binding type's own code, else NO_BINDING.
			BelravelBSACodes absCode = BelravelBSACodes.NO_BINDING;

			if (oneBook.BindingType != null)
			{
				if (
					oneBook.BindingType.Mapping != null
					&& oneBook.BindingType.Mapping.ItemBelravelCode.HasValue
					)
				{
					absCode = (BelravelBSACodes) oneBook.BindingType.Mapping.ItemBelravelCode.Value;
				}
				else if (oneBook.BindingType.ItemBelravelCode.HasValue)
				{
					absCode = (BelravelBSACodes)oneBook.BindingType.ItemBelravelCode.Value;
				}
			}

			// HARDCOVER gives "H", SOFT_COVER gives "S", and anything else gives an empty flag.
			if (absCode == BelravelBSACodes.HARDCOVER)
			{
				oneRecord.addKeyValue("BindingFlag", "H");
			}
			else if (absCode == BelravelBSACodes.SOFT_COVER)
			{
				oneRecord.addKeyValue("BindingFlag", "S");
			}
			else
			{
				oneRecord.addKeyValue("BindingFlag", "");
			}
		}
		#endregion
		#region -- Wants Export --
		/// <summary>
		/// Deletes any existing output file, chooses wants by filter and writes them through the
		/// template rules.
		/// </summary>
		public void exportWantsToFile(string aLocation)
		{
			log.Debug("Exporting Wants");

			location = aLocation;
			if (File.Exists(location))
			{
				File.Delete(location);
			}

			ICollection<Want> exportRecords;
			// Any filter other than All, ByCatalog included, selects by ChangedSinceDate.
			if (FilterType == ExportFilterType.All)
			{
				exportRecords = HomeBaseApp.Model.Wants
					.GetItemsForExport(DateTime.MinValue);
			}
			else
			{
				exportRecords = HomeBaseApp.Model.Wants
					.GetItemsForExport(ChangedSinceDate);
			}

			List<BookRecord> records = ConvertWantsToBookRecords(exportRecords);
			ExportRecords(records);
		}

		/// <summary>
		/// For each Want export the want properties into the field array
		/// and add that array to array of BookRecords
		/// </summary>
		private List<BookRecord> ConvertWantsToBookRecords(
			IEnumerable<Want> wantsForExport)
		{
			// Builds one BookRecord per want, keyed by WantFields names.
			List<BookRecord> exportRecords = new List<BookRecord>();

			foreach (Want oneWant in wantsForExport)
			{
				BookRecord oneRecord = new BookRecord();

				oneRecord.addKeyValue(WantFields.WantID.ToString(),
					oneWant.WantId);
				oneRecord.addKeyValue(WantFields.ClientID.ToString(),
					oneWant.ClientID);
				oneRecord.addKeyValue(WantFields.ClientName.ToString(),
					oneWant.ClientName);

				oneRecord.addKeyValue(WantFields.Title.ToString(),
					oneWant.PrimaryName);
				oneRecord.addKeyValue(WantFields.Author.ToString(),
					oneWant.PrimaryCreator);
				oneRecord.addKeyValue(WantFields.ISBN.ToString(),
					oneWant.PrimaryIdent);
				oneRecord.addKeyValue(WantFields.Keywords.ToString(),
					oneWant.Keywords);
				oneRecord.addKeyValue(WantFields.MinPrice.ToString(),
					oneWant.PriceMin.ToString());
				oneRecord.addKeyValue(WantFields.MaxPrice.ToString(),
					oneWant.PriceMax.ToString());
				oneRecord.addKeyValue(WantFields.YearMin.ToString(),
					oneWant.MfgYearMin.ToString());
				oneRecord.addKeyValue(WantFields.YearMax.ToString(),
					oneWant.MfgYearMax.ToString());

				// Status holds the bool's text, "True" or "False", not a status label.
				oneRecord.addKeyValue(WantFields.Status.ToString(),
					oneWant.IsWantFound.ToString());

  				oneRecord.addKeyValue(WantFields.Binding.ToString(),
					oneWant.BindingTypeText);
				oneRecord.addKeyValue(WantFields.DustJacket.ToString(),
					oneWant.MustHaveCover.ToString());
				oneRecord.addKeyValue(WantFields.Signed.ToString(),
					oneWant.MustHaveSignature.ToString());
				oneRecord.addKeyValue(WantFields.FirstEdition.ToString(),
					oneWant.IsFirstEdition.ToString());
				oneRecord.addKeyValue(WantFields.Publisher.ToString(),
					oneWant.MfgName);
				oneRecord.addKeyValue(WantFields.PublisherCountry.ToString(),
					oneWant.MfgCountryText);
				oneRecord.addKeyValue(WantFields.Comment.ToString(),
					oneWant.PrivateNotes);
				oneRecord.addKeyValue(WantFields.Language.ToString(),
					oneWant.LanguageText);

				oneRecord.addKeyValue(WantFields.DateAdded.ToString(),
					oneWant.TrackAdded.ToString());
				oneRecord.addKeyValue(WantFields.DateUpdated.ToString(),
					oneWant.TrackUpdated.ToString());

				// Sets TransactionType and updates the writer's add/delete counts for this want.
				SetExportStatusTransaction(oneRecord, oneWant);

				// Only the two price bounds have their decimal separator adjusted.
				FixDecimalSeperator(oneRecord, WantFields.MinPrice.ToString());
				FixDecimalSeperator(oneRecord, WantFields.MaxPrice.ToString());

				exportRecords.Add(oneRecord);
			}

			return exportRecords;
		}
		#endregion

		#region -- Catalogs Export --
		/// <summary>
		/// Exports catalogs as id/name pairs. Any filter other than All passes ChangedSinceDate to
		/// the query.
		/// </summary>
		public void exportCatalogsToFile(string aLocation)
		{
			log.Debug("Exporting Catalogs");

			location = aLocation;

			ICollection<LookupListItem> exportRecords;
			if (FilterType == ExportFilterType.All)
			{
				exportRecords = HomeBaseApp.Model.Lists.GetCatalogsForExport(DateTime.MinValue);
			}
			else
			{
				exportRecords = HomeBaseApp.Model.Lists.GetCatalogsForExport(ChangedSinceDate);
			}

			List<BookRecord> records = ConvertCatalogsToBookRecords(exportRecords);
			ExportRecords(records);
		}

		/// <summary>
		/// For each Export record export the records properties into the field array
		/// and add that array to array of BookRecords
		/// </summary>
		private static List<BookRecord> ConvertCatalogsToBookRecords(
			IEnumerable<LookupListItem> catalogsForExport)
		{
			// Builds one two-field record per catalog.
			List<BookRecord> exportRecords = new List<BookRecord>();

			foreach (LookupListItem oneCatalog in catalogsForExport)
			{
				BookRecord oneRecord = new BookRecord();

				// The id is the object's Oid as text, the same value listings export as
				// UniqueBookID.
				oneRecord.addKeyValue(CatalogFields.CatalogId.ToString(),
					oneCatalog.Oid.ToString());
				oneRecord.addKeyValue(CatalogFields.CatalogName.ToString(),
					oneCatalog.Label);

				exportRecords.Add(oneRecord);
			}

			return exportRecords;
		}
		#endregion

		#region -- Client Export --
		/// <summary>
		/// Deletes any existing output file, chooses clients by filter (anything but All uses
		/// ChangedSinceDate) and writes them through the template rules.
		/// </summary>
		public void exportClientsToFile(string aLocation)
		{
			log.Debug("Exporting Clients");

			location = aLocation;
			if (File.Exists(location))
			{
				File.Delete(location);
			}

			ICollection<Client> exportRecords;
			if (FilterType == ExportFilterType.All)
			{
				exportRecords = HomeBaseApp.Model.Clients.
					GetItemsForExport(DateTime.MinValue);
			}
			else
			{
				exportRecords = HomeBaseApp.Model.Clients.
					GetItemsForExport(ChangedSinceDate);
			}

			List<BookRecord> records =
				ConvertClientsToBookRecords(exportRecords);
			ExportRecords(records);
		}

		/// <summary>
		/// For each Export record export the records properties into the field array
		/// and add that array to array of BookRecords
		/// </summary>
		private static List<BookRecord> ConvertClientsToBookRecords(
			IEnumerable<Client> clientsForExport)
		{
			// Builds one BookRecord per client with its contact fields and tracking dates. No
			// decimal fixing is applied.
			List<BookRecord> exportRecords = new List<BookRecord>();

			foreach (Client oneClient in clientsForExport)
			{
				BookRecord oneRecord = new BookRecord();

				oneRecord.addKeyValue(ClientFields.ClientID.ToString(),
					oneClient.ClientId);
				oneRecord.addKeyValue(ClientFields.ClientName.ToString(),
					oneClient.ClientName);
				oneRecord.addKeyValue(ClientFields.ClientType.ToString(),
					oneClient.ClientTypeText);
				oneRecord.addKeyValue(ClientFields.Company.ToString(),
					oneClient.CompanyName);
				oneRecord.addKeyValue(ClientFields.Address.ToString(),
					oneClient.AddressLine1);
				oneRecord.addKeyValue(ClientFields.Address2.ToString(),
					oneClient.AddressLine2);
				oneRecord.addKeyValue(ClientFields.Address3.ToString(),
					oneClient.AddressLine3);
				oneRecord.addKeyValue(ClientFields.City.ToString(),
					oneClient.City);
				oneRecord.addKeyValue(ClientFields.Province.ToString(),
					oneClient.ProvState);
				oneRecord.addKeyValue(ClientFields.PostalCode.ToString(),
					oneClient.PostalCode);
				oneRecord.addKeyValue(ClientFields.Country.ToString(),
					oneClient.CountryText);
				oneRecord.addKeyValue(ClientFields.Phone.ToString(),
					oneClient.PhonePrimary);
				oneRecord.addKeyValue(ClientFields.AltPhone.ToString(),
					oneClient.PhoneAlternate);
				oneRecord.addKeyValue(ClientFields.Fax.ToString(),
					oneClient.PhoneFax);
				oneRecord.addKeyValue(ClientFields.Email.ToString(),
					oneClient.Email);
				oneRecord.addKeyValue(ClientFields.Notes.ToString(),
					oneClient.Notes);

				oneRecord.addKeyValue(ClientFields.DateAdded.ToString(),
					oneClient.TrackAdded.ToString());
				oneRecord.addKeyValue(ClientFields.DateUpdated.ToString(),
					oneClient.TrackUpdated.ToString());

				exportRecords.Add(oneRecord);
			}

			return exportRecords;
		}
		#endregion

		#region -- Invoice Export --
		/// <summary>
		/// Deletes any existing output file, chooses invoices by filter (anything but All uses
		/// changedSinceDate) and writes them through the template rules.
		/// </summary>
		public void exportInvoicesToFile(string aLocation)
		{
			log.Debug("Exporting Invoices");

			location = aLocation;
			if (File.Exists(location))
			{
				File.Delete(location);
			}

			ICollection<Invoice> exportRecords;
			if (FilterType == ExportFilterType.All)
			{
				exportRecords = HomeBaseApp.Model.Invoices
					.GetItemsForExport(DateTime.MinValue);
			}
			else
			{
				exportRecords = HomeBaseApp.Model.Invoices
					.GetItemsForExport(changedSinceDate);
			}

			List<BookRecord> records =
				ConvertInvoicesToBookRecords(exportRecords);
			ExportRecords(records);
		}

		/// <summary>
		/// For each Export record export the records properties into the field array
		/// and add that array to array of BookRecords
		/// </summary>
		private static List<BookRecord> ConvertInvoicesToBookRecords(
			IEnumerable<Invoice> invoicesForExport)
		{
			// Builds one BookRecord per invoice with its billing, shipping, tax and total fields
			// as culture-formatted text.
			List<BookRecord> exportRecords = new List<BookRecord>();

			foreach (Invoice oneInvoice in invoicesForExport)
			{
				BookRecord oneRecord = new BookRecord();

				oneRecord.addKeyValue(InvoiceFields.InvoiceID.ToString(),
					oneInvoice.InvoiceId);
				oneRecord.addKeyValue(InvoiceFields.InvoiceDate.ToString(),
					oneInvoice.InvoiceDate.ToString());
				oneRecord.addKeyValue(InvoiceFields.ClientID.ToString(),
					oneInvoice.ClientID);
				oneRecord.addKeyValue(InvoiceFields.ClientName.ToString(),
					oneInvoice.ClientName);
				oneRecord.addKeyValue(InvoiceFields.BillingAddress.ToString(),
					oneInvoice.BillingAddressLine1);
				oneRecord.addKeyValue(InvoiceFields.BillingAddress2.ToString(),
					oneInvoice.BillingAddressLine2);
				oneRecord.addKeyValue(InvoiceFields.BillingAddress3.ToString(),
					oneInvoice.BillingAddressLine3);
				oneRecord.addKeyValue(InvoiceFields.BillingCity.ToString(),
					oneInvoice.BillingCity);
				oneRecord.addKeyValue(InvoiceFields.BillingProvState.ToString(),
					oneInvoice.BillingProvState);
				oneRecord.addKeyValue(InvoiceFields.BillingPostal.ToString(),
					oneInvoice.BillingPostalCode);
				oneRecord.addKeyValue(InvoiceFields.BillingCountry.ToString(),
					oneInvoice.BillingCountryText);
				oneRecord.addKeyValue(InvoiceFields.ShippingAddress.ToString(),
					oneInvoice.ShippingAddressLine1);
				oneRecord.addKeyValue(InvoiceFields.ShippingAddress2.ToString(),
					oneInvoice.ShippingAddressLine2);
				oneRecord.addKeyValue(InvoiceFields.ShippingAddress3.ToString(),
					oneInvoice.ShippingAddressLine3);
				oneRecord.addKeyValue(InvoiceFields.ShippingCity.ToString(),
					oneInvoice.ShippingCity);
				oneRecord.addKeyValue(InvoiceFields.ShippingProvState.ToString(),
					oneInvoice.ShippingProvState);
				oneRecord.addKeyValue(InvoiceFields.ShippingPostal.ToString(),
					oneInvoice.ShippingPostalCode);
				oneRecord.addKeyValue(InvoiceFields.ShippingCountry.ToString(),
					oneInvoice.ShippingCountryText);
				oneRecord.addKeyValue(InvoiceFields.PaymentType.ToString(),
					oneInvoice.PaymentTypeText);
				oneRecord.addKeyValue(InvoiceFields.SalesPerson.ToString(),
					oneInvoice.SalesPersonText);
				oneRecord.addKeyValue(InvoiceFields.ListingQuantity.ToString(),
					oneInvoice.BookQuantityTotal.ToString());
				oneRecord.addKeyValue(InvoiceFields.ItemTotal.ToString(),
					oneInvoice.BookTotal.ToString());
				oneRecord.addKeyValue(InvoiceFields.Discount.ToString(),
					oneInvoice.DiscountAmt.ToString());
				oneRecord.addKeyValue(InvoiceFields.SubTotal.ToString(),
					oneInvoice.SubTotal.ToString());
				oneRecord.addKeyValue(InvoiceFields.Shipping.ToString(),
					oneInvoice.ShippingAmt.ToString());
				oneRecord.addKeyValue(InvoiceFields.Tax1Amt.ToString(),
					oneInvoice.Tax1Amount.ToString());
				oneRecord.addKeyValue(InvoiceFields.Tax1Exempt.ToString(),
					oneInvoice.Tax1ExemptNotes);
				oneRecord.addKeyValue(InvoiceFields.Tax2Amt.ToString(),
					oneInvoice.Tax2Amount.ToString());
				oneRecord.addKeyValue(InvoiceFields.Tax2Exempt.ToString(),
					oneInvoice.Tax2ExemptNotes);
				oneRecord.addKeyValue(InvoiceFields.Tax3Amt.ToString(),
					oneInvoice.Tax3Amount.ToString());
				oneRecord.addKeyValue(InvoiceFields.Tax3Exempt.ToString(),
					oneInvoice.Tax3ExemptNotes);
				oneRecord.addKeyValue(InvoiceFields.TaxTotal.ToString(),
					oneInvoice.TaxTotal.ToString());
				// The flag is written as the text of its value, not converted to a code.
				oneRecord.addKeyValue(InvoiceFields.PriceIncludesTax.ToString(),
					oneInvoice.PriceIncludesTaxFlag.ToString());
				oneRecord.addKeyValue(InvoiceFields.TotalAmt.ToString(),
					oneInvoice.InvoiceTotal.ToString());
				oneRecord.addKeyValue(InvoiceFields.Notes.ToString(),
					oneInvoice.PrivateNotes);
				oneRecord.addKeyValue(InvoiceFields.DateAdded.ToString(),
					oneInvoice.TrackAdded.ToString());
				oneRecord.addKeyValue(InvoiceFields.DateUpdated.ToString(),
					oneInvoice.TrackUpdated.ToString());

				// Only the money amounts are adjusted; ListingQuantity is left as it is.
				FixDecimalSeperator(oneRecord, InvoiceFields.ItemTotal.ToString());
				FixDecimalSeperator(oneRecord, InvoiceFields.Discount.ToString());
				FixDecimalSeperator(oneRecord, InvoiceFields.SubTotal.ToString());
				FixDecimalSeperator(oneRecord, InvoiceFields.Shipping.ToString());
				FixDecimalSeperator(oneRecord, InvoiceFields.Tax1Amt.ToString());
				FixDecimalSeperator(oneRecord, InvoiceFields.Tax2Amt.ToString());
				FixDecimalSeperator(oneRecord, InvoiceFields.Tax3Amt.ToString());
				FixDecimalSeperator(oneRecord, InvoiceFields.TaxTotal.ToString());
				FixDecimalSeperator(oneRecord, InvoiceFields.TotalAmt.ToString());

				exportRecords.Add(oneRecord);
			}

			return exportRecords;
		}
		#endregion
	}
}
