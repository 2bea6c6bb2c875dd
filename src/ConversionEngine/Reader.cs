/*
 * Converts source data into book records in two ways. ReadAllRecords reads a delimited text file
 * through inherited helpers (assignHeaderPositions, countLines, getRecord). It runs each record
 * through the mapping engine and then through the format settings' rules, and collects the
 * results. readHBDataFile opens a Jet OLE DB database and exports the BOOK, CATALOG, BOOKCAT,
 * WANT, CLIENT and INVOICE tables to temporary XML or tab-separated files, then copies the Store
 * table's tax preferences into application settings. setMappingsEngine must be called before
 * ReadAllRecords reaches its first record, because mEngine is used there without a null check. The
 * small Get…OrX helpers turn null or DBNull column values into fixed defaults.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.IO;
using HomeBase.Utilities;
using HomeBase.ConversionEngine.HomeBase2Format;
using log4net;

namespace HomeBase.ConversionEngine
{
	/// <summary>
	/// State such as _fSettings, headerRow, recordCount, preview and numRecords is inherited rather
	/// than declared here, so its starting values come from the base class and from earlier use of
	/// the instance.
	/// </summary>
	public class Reader : Engine
	{
		/// <summary>
		/// Set only through setMappingsEngine and applied to every record read by ReadAllRecords.
		/// </summary>
		private MappingEngine mEngine;
	
		/// <summary>
		/// Used only when the OLE DB import fails in readHBDataFile.
		/// </summary>
		static readonly ILog log = LogManager.GetLogger(typeof(Reader));
		
		public void setMappingsEngine(MappingEngine m)
		{
			mEngine = m;
		}
		// begins reading all records from a file given its path and destination
		public List<BookRecord> ReadAllRecords(FileStream file)
		{
			List<BookRecord> records = new List<BookRecord>();
			// A null stream or a path that no longer exists yields an empty list. The passed
			// stream is not read itself; a new StreamReader reopens the file by its name.
			if (file != null && File.Exists(file.Name))
			{
				using (StreamReader reader = new StreamReader(file.Name))
				{
					// The header line is consumed only when orientation is exactly "H" (a
					// case-sensitive Equals) and the settings report a header row, so getRecord
					// then starts at the first data line.
					if (_fSettings.RecordOrientation.Equals("H")  && _fSettings.hasHeaderRow()){ // if header row exists, get it
				
						headerRow = reader.ReadLine();
				
						assignHeaderPositions(headerRow);
					}
					
					// countLines receives only the path, not this reader, so it cannot move the
					// position of the reader used in the loop below.
					countLines(file.Name);
					BookRecord nextRecord;
					// The loop ends when getRecord returns null, which marks the end of the
					// records.
					while ((nextRecord = getRecord(reader)) != null) // while there are more records
					{
						// map the record to HB format (according to mappings)
						BookRecord mappedRecord = mEngine.applyMappings(nextRecord);
						// then apply rules to record received from mappings
						BookRecord movedRecord = _fSettings.applyRulesToRecord(mappedRecord);
						//associate the catalogs from original file again
						
						movedRecord.Catalogs= nextRecord.Catalogs;

						records.Add(movedRecord);
						// The counter rises after the record is added and the preview test uses
						// ">". If recordCount starts at 0 and numRecords is 10, the loop stops
						// only after the 11th record has been added.
						recordCount++;
						if (preview && recordCount > numRecords)
							break;							// if preview reader, only read numRecords (not all records)
					}
					reader.Close();
				}
			}
			return records; 
		}


		/// <summary>
		/// Returns true when every export step finishes and false after an OleDbException. Other
		/// exception types, such as IO or cast errors from the helpers, are not caught here and
		/// reach the caller.
		/// </summary>
		public bool readHBDataFile(string filename)
		{
			// The file name is appended directly after "Data source=" with the Jet 4.0 provider.
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + filename;
			OleDbConnection connection = new OleDbConnection(connectionString);

			try
			{
				connection.Open();

				// Each step runs its own query on the shared open connection. Preferences come
				// last, so their settings are written only after all table exports succeed.
				GetInventoryFromHBDataFile(connection);
				GetCatalogsFromHBDataFile(connection);
				GetCatalogAssociationsFromHBDataFile(connection);
				GetWantsFromHBDataFile(connection);
				GetClientsFromHBDataFile(connection);
				GetInvoicesFromHBDataFile(connection);
				GetPreferencesFromHBDataFile(connection);

				connection.Close();
			}
			catch (OleDbException ex)
			{
				log.Error(String.Format("Exception Reading from the Homebase 2.3 Database file {0} using connection string {1}", filename, connectionString), ex);
				
				// All six temp files are removed so that a partial export is not left behind.
				// File.Delete does not throw when a file is absent.
				File.Delete(Constants.TEMP_HOMEBASE_BOOKSFILE);
				File.Delete(Constants.TEMP_HOMEBASE_CATALOGSFILE);
				File.Delete(Constants.TEMP_HOMEBASE_CATSFILE);
				File.Delete(Constants.TEMP_HOMEBASE_CLIENTSFILE);
				File.Delete(Constants.TEMP_HOMEBASE_WANTSFILE);
				File.Delete(Constants.TEMP_HOMEBASE_INVOICESFILE);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Dumps BOOKCAT as tab-separated text: first a line of column names, then one line per
		/// row. Every value is followed by a tab, so each line ends with a trailing tab.
		/// </summary>
		private static void GetCatalogAssociationsFromHBDataFile(OleDbConnection connection)
		{
			int numberOfColumns;
			OleDbCommand command = new OleDbCommand("select * from BOOKCAT", connection);
            OleDbDataReader reader = command.ExecuteReader();

			// Deleting first makes AppendText start from an empty file instead of adding to an
			// earlier export.
			File.Delete(Constants.TEMP_HOMEBASE_CATSFILE);
			StreamWriter tempCatsFile = File.AppendText(Constants.TEMP_HOMEBASE_CATSFILE);

			numberOfColumns = reader.FieldCount;

			for (int i = 0; i < numberOfColumns; i++)
			{
				tempCatsFile.Write(reader.GetName(i) + "\t");
			}

			tempCatsFile.WriteLine("");

			while (reader.Read())
			{
				numberOfColumns = reader.FieldCount;

				for (int i = 0; i < numberOfColumns; i++)
				{
					// Concatenating with "\t" turns DBNull into an empty field. Values containing
					// tabs or line breaks are written unchanged.
					tempCatsFile.Write(reader.GetValue(i) + "\t");
				}

				tempCatsFile.WriteLine("");
			}

			reader.Close();
			tempCatsFile.Close();
		}

		private static void GetCatalogsFromHBDataFile(OleDbConnection connection)
		{
			int numberOfColumns;
			// The brackets quote CATALOG as an identifier in the Jet SQL text.
			OleDbCommand command = new OleDbCommand("select * from [CATALOG]", connection);
			OleDbDataReader reader = command.ExecuteReader();
			StreamWriter tempCatalogsFile;

			File.Delete(Constants.TEMP_HOMEBASE_CATALOGSFILE);
			// After the delete, append mode creates a fresh file, written with explicit UTF-8
			// encoding.
			tempCatalogsFile = new StreamWriter(Constants.TEMP_HOMEBASE_CATALOGSFILE, true, System.Text.Encoding.UTF8);

			numberOfColumns = reader.FieldCount;

			for (int i = 0; i < numberOfColumns; i++)
			{
				tempCatalogsFile.Write(reader.GetName(i) + "\t");
			}

			tempCatalogsFile.WriteLine("");

			while (reader.Read())
			{
				numberOfColumns = reader.FieldCount;

				for (int i = 0; i < numberOfColumns; i++)
				{
					tempCatalogsFile.Write(reader.GetValue(i) + "\t");
				}

				tempCatalogsFile.WriteLine("");
			}

			reader.Close();
			tempCatalogsFile.Close();
		}

		/// <summary>
		/// Builds a map from UserId, converted to text, to UserName so it can be looked up by the
		/// invoice SalesPerson text. GetInt32 and GetString require an integer and a non-null
		/// string. A repeated UserId makes Dictionary.Add throw ArgumentException, which
		/// readHBDataFile does not catch.
		/// </summary>
		private static Dictionary<String, String> GetUsersByIdFromDB(OleDbConnection connection)
		{
			Dictionary<String, String> users = new Dictionary<string, string>();

			OleDbCommand command = new OleDbCommand(
				"select UserId, UserName from USERID", connection);
			OleDbDataReader reader = command.ExecuteReader();
			
			while (reader.Read())
			{
				int id = reader.GetInt32(0);
				string userName = reader.GetString(1);
				users.Add(id.ToString(), userName);
			}
			
			return users;
		}


		private static void GetInvoicesFromHBDataFile(OleDbConnection connection)
		{
			// The user map is loaded before the INVOICE query and used only to resolve
			// SalesPerson.
			Dictionary<String, String> users = GetUsersByIdFromDB(connection);

			OleDbCommand command = new OleDbCommand("select * from INVOICE", connection);
			File.Delete(Constants.TEMP_HOMEBASE_INVOICESFILE);

			OleDbDataReader reader = command.ExecuteReader();

			DataTable table = new DataTable("INVOICE");
			// DataTable.Load pulls every row into memory, so the reader can be closed before the
			// rows are processed.
			table.Load(reader);
			reader.Close();

			List<InvoiceRecord> invoices = new List<InvoiceRecord>();
		
			foreach (DataRow row in table.Rows)
			{
				InvoiceRecord manifestItem = new InvoiceRecord();
				manifestItem.InvoiceID = row["InvoiceId"].ToString();
				manifestItem.ClientID = row["ClientId"].ToString();
				manifestItem.InvoiceDate = GetDateTimeOrMin("InvoiceDate", row);
				manifestItem.TotalAmt = GetDecimalOrZero("Totalamt", row);
				manifestItem.PaymentType = row["PaymentType"].ToString();
				
				string shipTo = row["ShipTo"].ToString(); 
				string salesPerson = row["SalesPerson"].ToString();
				if (StringEval.HasValue(shipTo))
				{
					// Only the platform newline sequence is replaced. On Windows "12 Main
					// St\r\nTown" becomes "12 Main St[*]Town", while a lone "\n" is kept.
					manifestItem.ShipTo = shipTo.Replace(Environment.NewLine, "[*]");
				}
				if (StringEval.HasValue(salesPerson) && users.ContainsKey(salesPerson))
				{
					// When SalesPerson names an id missing from USERID, SalesPerson is left
					// unset.
					manifestItem.SalesPerson = users[salesPerson];
				}
				
				manifestItem.SubTotal = GetDecimalOrZero("Subtotal", row);
				manifestItem.Discount = GetDecimalOrZero("Discount", row);
				manifestItem.Shipping = GetDecimalOrZero("Shipping", row);
				manifestItem.ItemTotal = GetDecimalOrZero("BookTotal", row);
				manifestItem.TaxTotal = GetDecimalOrZero("TaxTotal", row);
				manifestItem.Tax1Amt = GetDecimalOrZero("Tax1amt", row);
				manifestItem.Tax2Amt = GetDecimalOrZero("Tax2amt", row);
				manifestItem.Tax3Amt = GetDecimalOrZero("Tax3amt", row);
				// GetBoolOrFalse needs the column to hold a boxed bool; a missing value becomes
				// false.
				manifestItem.PriceIncludesTax = GetBoolOrFalse("IncludeTaxes", row);
				manifestItem.Tax1Exempt = row["Tax1Exempt"].ToString();
				manifestItem.Tax2Exempt = row["Tax2Exempt"].ToString();
				manifestItem.Tax3Exempt = row["Tax3Exempt"].ToString();

				manifestItem.Notes = row["Notes"].ToString();
				manifestItem.DateAdded = GetDateTimeOrMin("DateAdded", row);
				manifestItem.DateUpdated = GetDateTimeOrMin("DateUpdated", row);
				manifestItem.UpdatedBy = row["UpdatedBy"].ToString();
				invoices.Add(manifestItem);
			}

			InvoicesInventory invoicesData = new InvoicesInventory();
			invoicesData.AllInvoices = invoices.ToArray();

			System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(InvoicesInventory));
			// This StreamWriter constructor overwrites the file, so the earlier delete only
			// matters when the export fails before this point.
			TextWriter invoicesFile = new StreamWriter(Constants.TEMP_HOMEBASE_INVOICESFILE);
			x.Serialize(invoicesFile, invoicesData);
			invoicesFile.Close();
		}

		/// <summary>
		/// Null or DBNull returns 0. Otherwise the value is unboxed, which needs the boxed type to
		/// be exactly decimal; a boxed double such as 1.5 throws InvalidCastException instead of
		/// converting.
		/// </summary>
		private static decimal GetDecimalOrZero(string field, DataRow dataRow)
		{
			if (dataRow[field] == null || dataRow[field] == DBNull.Value)
			{
				return 0;
			}

			return (decimal) dataRow[field];
		}

		/// <summary>
		/// Same pattern for int: a boxed Int16 or Int64 value throws rather than widening or
		/// narrowing.
		/// </summary>
		private static int GetIntegerOrZero(string field, DataRow dataRow)
		{
			if (dataRow[field] == null || dataRow[field] == DBNull.Value)
			{
				return 0;
			}

			return (int)dataRow[field];
		}

		/// <summary>
		/// DateTime.MinValue stands in for a missing date in the exported records.
		/// </summary>
		private static DateTime GetDateTimeOrMin(string field, DataRow dataRow)
		{
			if (dataRow[field] == null || dataRow[field] == DBNull.Value) 
			{
				return DateTime.MinValue;
			}

			return (DateTime) dataRow[field];
		}

		private static bool GetBoolOrFalse(string field, DataRow dataRow)
		{
			if (dataRow[field] == null || dataRow[field] == DBNull.Value) 
			{
				return false;
			}

			return (bool) dataRow[field];
		}

		/// <summary>
		/// A missing key or null returns an empty string. A DBNull value passes the check, and its
		/// ToString also gives an empty string.
		/// </summary>
		private static string GetStringOrEmpty(IDictionary<String, Object> allPreferences, string column)
		{
			if (allPreferences.ContainsKey(column) && allPreferences[column] != null)
			{
				return allPreferences[column].ToString();
			}
			else return string.Empty;
		}

		private static double GetDouble(IDictionary<String, Object> allPreferences, string column)
		{
			if (allPreferences.ContainsKey(column) && allPreferences[column] != null)
			{
				return Convert.ToDouble(allPreferences[column]);
			}
			else return 0;
		}

		/// <summary>
		/// Convert.ToBoolean accepts bools, numbers and "True"/"False" strings. A missing key or
		/// null returns false.
		/// </summary>
		private static bool GeBoolean(IDictionary<String, Object> allPreferences, string column)
		{
			if (allPreferences.ContainsKey(column) && allPreferences[column] != null)
			{
				return Convert.ToBoolean(allPreferences[column]);
			}
			else return false;
		}


		/// <summary>
		/// Flattens the Store table into one column-name-to-value map. With a second row, Add
		/// throws on the repeated column names. With no rows, every setting falls back to its
		/// default: empty names, 0 amounts and false.
		/// </summary>
		private static void GetPreferencesFromHBDataFile(OleDbConnection connection)
		{
			OleDbCommand command = new OleDbCommand("select * from Store", connection);
			OleDbDataReader reader = command.ExecuteReader();
			Dictionary<String, Object> allPreferences = new Dictionary<string, Object>();

			while (reader.Read())
			{
				for (int i = 0; i < reader.FieldCount; i++) //number of columns
				{
					allPreferences.Add(reader.GetName(i), reader.GetValue(i));
				}
			}

			string taxName1 = GetStringOrEmpty(allPreferences, "TaxName1");
			string taxName2 = GetStringOrEmpty(allPreferences, "TaxName2");
			string taxName3 = GetStringOrEmpty(allPreferences, "TaxName3");

			double taxAmt1 = GetDouble(allPreferences, "Taxamt1");
			double taxAmt2 = GetDouble(allPreferences, "Taxamt2");
			double taxAmt3 = GetDouble(allPreferences, "Taxamt3");

			bool isPriceIncludeTax = GeBoolean(allPreferences, "IncludeTaxes");
			
			HomeBaseApp.Model.Settings.SetStringSetting("taxes.tax1.name", taxName1);
			// Each stored amount is divided by 100 before saving, so a Taxamt1 of 13 is saved as
			// 0.13.
			HomeBaseApp.Model.Settings.SetDoubleSetting("taxes.tax1.amount", taxAmt1 / 100);

			HomeBaseApp.Model.Settings.SetStringSetting("taxes.tax2.name", taxName2);
			HomeBaseApp.Model.Settings.SetDoubleSetting("taxes.tax2.amount", taxAmt2 / 100);

			HomeBaseApp.Model.Settings.SetStringSetting("taxes.tax3.name", taxName3);
			HomeBaseApp.Model.Settings.SetDoubleSetting("taxes.tax3.amount", taxAmt3 / 100);

			HomeBaseApp.Model.Settings.SetBoolSetting("taxes.pricesincludetax", isPriceIncludeTax);
		}

		/// <summary>
		/// Exports CLIENT as XML. ContactName is stored as Company, Jurisdiction as Province, and
		/// Phone1/Phone2 and EMail1 as the main and alternate contacts.
		/// </summary>
		private static void GetClientsFromHBDataFile(OleDbConnection connection)
		{
			OleDbCommand command = new OleDbCommand("select * from CLIENT", connection);
		
			File.Delete(Constants.TEMP_HOMEBASE_CLIENTSFILE);

			OleDbDataReader reader = command.ExecuteReader();

			DataTable table = new DataTable("CLIENT");
			table.Load(reader);
			reader.Close();

			List<ClientRecord> clients = new List<ClientRecord>();
		
			foreach (DataRow row in table.Rows)
			{
				ClientRecord manifestItem = new ClientRecord();
				manifestItem.ClientID = row["ClientId"].ToString();
				manifestItem.ClientName= row["ClientName"].ToString();
				manifestItem.Company= row["ContactName"].ToString();
				manifestItem.Phone = row["Phone1"].ToString();
				manifestItem.AltPhone = row["Phone2"].ToString();
				manifestItem.Email = row["EMail1"].ToString();
				manifestItem.ClientType = row["ClientType"].ToString();
				manifestItem.Address = row["Address1"].ToString();
				manifestItem.Address2 = row["Address2"].ToString();
				manifestItem.City= row["City"].ToString();
				manifestItem.Province = row["Jurisdiction"].ToString();
				manifestItem.Country = row["Country"].ToString();
				manifestItem.PostalCode = row["PostalCode"].ToString();
				manifestItem.Notes = row["Notes"].ToString();
				manifestItem.DateAdded = GetDateTimeOrMin("DateAdded", row);
				manifestItem.DateUpdated = GetDateTimeOrMin("DateUpdated", row);
				manifestItem.UpdatedBy = row["UpdatedBy"].ToString();
				clients.Add(manifestItem);
			}

			ClientsInventory clientsData = new ClientsInventory();
			clientsData.AllClients = clients.ToArray();

			System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(ClientsInventory));
			TextWriter clientsFile = new StreamWriter(Constants.TEMP_HOMEBASE_CLIENTSFILE);
			x.Serialize(clientsFile, clientsData);
			clientsFile.Close();
		}

		/// <summary>
		/// Exports WANT as XML, mapping each row's columns to the matching WantRecord properties
		/// through the same null-handling helpers.
		/// </summary>
		private static void GetWantsFromHBDataFile(OleDbConnection connection)
		{
			OleDbCommand command = new OleDbCommand("select * from WANT", connection);
		
			File.Delete(Constants.TEMP_HOMEBASE_WANTSFILE);

			OleDbDataReader reader = command.ExecuteReader();

			DataTable table = new DataTable("WANT");
			table.Load(reader);
			reader.Close();

			List<WantRecord> wants = new List<WantRecord>();
		
			foreach (DataRow row in table.Rows)
			{
				WantRecord manifestItem = new WantRecord();
				manifestItem.WantID = row["WantId"].ToString();
				manifestItem.Author= row["Author"].ToString();
				manifestItem.Title= row["Title"].ToString();
				manifestItem.Publisher = row["Publisher"].ToString();
				manifestItem.ClientID = row["ClientId"].ToString();
				manifestItem.Status = row["Status"].ToString();
				// PublishedYear fills both YearMin and YearMax, so a single year such as 1950
				// becomes the range 1950–1950.
				manifestItem.YearMin = row["PublishedYear"].ToString();
				manifestItem.YearMax = row["PublishedYear"].ToString(); 
				manifestItem.FirstEdition = GetBoolOrFalse("FirstEdition", row);
				manifestItem.Signed = GetBoolOrFalse("Signed", row);
				manifestItem.DustJacket = GetBoolOrFalse("DustJacket", row);
				manifestItem.Comment = row["Comment"].ToString();
				manifestItem.MaxPrice = GetDecimalOrZero("MaxPrice", row);
				manifestItem.MinPrice = GetDecimalOrZero("MinPrice", row);
				manifestItem.Keywords = row["Keywords"].ToString();
				manifestItem.Binding = row["Binding"].ToString();
				manifestItem.DateAdded = GetDateTimeOrMin("DateAdded", row);
				manifestItem.DateUpdated = GetDateTimeOrMin("DateUpdated", row);
				manifestItem.UpdatedBy = row["UpdatedBy"].ToString();
				wants.Add(manifestItem);
			}

			WantsInventory wantsData = new WantsInventory();
			wantsData.AllWants = wants.ToArray();

			System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(WantsInventory));
			TextWriter wantsFile = new StreamWriter(Constants.TEMP_HOMEBASE_WANTSFILE);
			x.Serialize(wantsFile, wantsData);
			wantsFile.Close();
		}

		/// <summary>
		/// Exports BOOK as XML. BookNumber becomes BookID, while the numeric BookId is kept
		/// separately in HB23Bookid.
		/// </summary>
		private static void GetInventoryFromHBDataFile(OleDbConnection connection)
		{
			OleDbCommand command = new OleDbCommand("select * from BOOK", connection);
			File.Delete(Constants.TEMP_HOMEBASE_BOOKSFILE);
			OleDbDataReader reader = command.ExecuteReader();

			DataTable table = new DataTable("BOOK");
			table.Load(reader);
			reader.Close();

			List<ListingRecord> listings = new List<ListingRecord>();
		
			foreach (DataRow row in table.Rows)
			{
				ListingRecord manifestItem = new ListingRecord();
				manifestItem.BookID = row["BookNumber"].ToString();
				manifestItem.Author = row["Author"].ToString();
				manifestItem.Title = row["Title"].ToString();
				manifestItem.Illustrator = row["Illustrator"].ToString();
				manifestItem.PublisherName = row["Publisher"].ToString();
                manifestItem.Price = GetDecimalOrZero("AskingPrice", row);

				manifestItem.Status = row["Status"].ToString();
				// Only "For Sale", "Sold" and "On Hold", compared through
				// StringEval.IsEqualNoCase, are rewritten; any other status text is kept
				// unchanged.
				if (StringEval.IsEqualNoCase("For Sale", manifestItem.Status))
				{
					manifestItem.Status = "For sale";
				}
				else if (StringEval.IsEqualNoCase("Sold", manifestItem.Status))
				{
					manifestItem.Status = "Sold out";
				}
				else if (StringEval.IsEqualNoCase("On Hold", manifestItem.Status))
				{
					manifestItem.Status = "On hold";
				}
				manifestItem.BookCondition = row["BookCondition"].ToString();
				manifestItem.Size = row["Size"].ToString();
				manifestItem.JacketCondition = row["JacketCondition"].ToString();
				manifestItem.Binding = row["Binding"].ToString();
				manifestItem.ProductType= row["BookType"].ToString();
				manifestItem.ISBN = row["ISBN"].ToString();
				// PublishPlace is stored as City, Inscription as SignatureType, Notes as
				// Description and PurchasePrice as PrivatePrice.
				manifestItem.City= row["PublishPlace"].ToString();
				manifestItem.Year = row["PublishYear"].ToString();
				manifestItem.Edition = row["Edition"].ToString();
				manifestItem.SignatureType = row["Inscription"].ToString();
				manifestItem.Keywords = row["Keywords"].ToString();
				manifestItem.Description= row["Notes"].ToString();
				manifestItem.PrivateNote = row["PrivateComment"].ToString();
				manifestItem.PrivatePrice = GetDecimalOrZero("PurchasePrice", row);
				manifestItem.PhysicalLocation = row["Location"].ToString();
				manifestItem.DateAdded = GetDateTimeOrMin("DateAdded", row);
				manifestItem.DateUpdated = GetDateTimeOrMin("DateUpdated", row);
				manifestItem.UpdatedBy = row["UpdatedBy"].ToString();
				// Both ids go through the int unboxing helper, so the columns must hold Int32
				// values; a missing value becomes 0.
				manifestItem.InvoiceID = GetIntegerOrZero("InvoiceId", row);
				manifestItem.HB23Bookid = GetIntegerOrZero("BookId", row);
				listings.Add(manifestItem);
			}

			ListingsInventory listingData = new ListingsInventory();
			listingData.AllListings = listings.ToArray();

			System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(ListingsInventory));
			// Overwrites the books temp file with the serialized ListingsInventory.
			TextWriter listingsFile = new StreamWriter(Constants.TEMP_HOMEBASE_BOOKSFILE);
			x.Serialize(listingsFile, listingData);
			listingsFile.Close();
		}
	}
}
