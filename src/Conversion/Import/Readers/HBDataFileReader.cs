using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers
{
    /// <summary>
    /// Reads a HomeBase 2.3 data file (Access, through the Jet OLE DB provider). BOOK rows become
    /// the listing records (in BookFields names) whose attribute values are offered for mapping.
    /// Every table the migration needs is also written as a tab-delimited temp file (header row of
    /// column names), which ImportFromHomeBase2DataFileHelper imports from; the store's tax
    /// preferences are copied into the settings.
    /// </summary>
    public class HBDataFileReader : AbstractFileReader
    {
        /// <summary>
        /// BOOK column -> BookFields name, as the HomeBase 2.3 table names them.
        /// </summary>
        public static readonly string[,] BOOK_COLUMNS = {
            { "BookNumber", "BookID" }, { "Author", "Author" }, { "Title", "Title" }, { "Illustrator", "Illustrator" },
            { "Publisher", "PublisherName" }, { "AskingPrice", "Price" }, { "Status", "Status" }, { "BookCondition", "BookCondition" },
            { "Size", "Size" }, { "JacketCondition", "JacketCondition" }, { "Binding", "BindingType" }, { "BookType", "ListingType" },
            { "ISBN", "ISBN" }, { "PublishPlace", "PublisherPlace" }, { "PublishYear", "PublisherYear" }, { "Edition", "Edition" },
            { "Inscription", "SignatureType" }, { "Keywords", "Keywords" }, { "Notes", "Description" }, { "PrivateComment", "PrivateNote" },
            { "PurchasePrice", "PrivatePrice" }, { "Location", "InventoryLocation" }, { "InvoiceId", "InvoiceID" }, { "BookId", "HB23Bookid" } };

        protected override void ReadFile(string file)
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + file;
            Directory.CreateDirectory(Constants.DIR_TEMPDATA);
            // Mono has no OleDb: its connection throws from the constructor and again from its
            // finalizer, which would end the program, so none is built there.
            if (Type.GetType("Mono.Runtime") != null) throw new NotSupportedException("The Jet OLE DB engine is not available under Mono.");
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                DataTable books = ReadTable(connection, "BOOK");
                UpdateStatus(30);
                WriteTempFile(books, Constants.TEMP_HOMEBASE_BOOKSFILE);
                WriteTempFile(ReadTable(connection, "CATALOG"), Constants.TEMP_HOMEBASE_CATALOGSFILE);
                WriteTempFile(ReadTable(connection, "BOOKCAT"), Constants.TEMP_HOMEBASE_CATSFILE);
                UpdateStatus(50);
                WriteTempFile(ReadTable(connection, "WANT"), Constants.TEMP_HOMEBASE_WANTSFILE);
                WriteTempFile(ReadTable(connection, "CLIENT"), Constants.TEMP_HOMEBASE_CLIENTSFILE);
                WriteTempFile(ResolveSalesPersons(ReadTable(connection, "INVOICE"), ReadTable(connection, "USERID")), Constants.TEMP_HOMEBASE_INVOICESFILE);
                UpdateStatus(70);
                CopyTaxPreferences(ReadTable(connection, "Store"));
                foreach (ImportRecord oneRecord in ToListingRecords(ReadTempFile(Constants.TEMP_HOMEBASE_BOOKSFILE)))
                    AddRecord(oneRecord);
            }
        }

        /// <summary>
        /// Renames the BOOK columns of the temp file rows to BookFields names; HomeBase 2.3
        /// statuses "Sold" and "On Hold" become "Sold out" and "On hold".
        /// </summary>
        public static List<ImportRecord> ToListingRecords(List<ImportRecord> bookRows)
        {
            List<ImportRecord> records = new List<ImportRecord>();
            foreach (ImportRecord row in bookRows)
            {
                ImportRecord oneRecord = new ImportRecord();
                for (int i = 0; i < BOOK_COLUMNS.GetLength(0); i++)
                    oneRecord[BOOK_COLUMNS[i, 1]] = row[BOOK_COLUMNS[i, 0]];
                string status = oneRecord[BookFields.Status.ToString()];
                if (StringEval.IsEqualNoCase(status, "Sold")) oneRecord[BookFields.Status.ToString()] = "Sold out";
                else if (StringEval.IsEqualNoCase(status, "On Hold")) oneRecord[BookFields.Status.ToString()] = "On hold";
                records.Add(oneRecord);
            }
            return records;
        }

        private static DataTable ReadTable(OleDbConnection connection, string tableName)
        {
            DataTable table = new DataTable(tableName);
            using (OleDbCommand command = new OleDbCommand("select * from [" + tableName + "]", connection))
            using (OleDbDataReader reader = command.ExecuteReader())
            {
                table.Load(reader);
            }
            return table;
        }

        /// <summary>
        /// INVOICE.SalesPerson holds a USERID id; the user name replaces it.
        /// </summary>
        private static DataTable ResolveSalesPersons(DataTable invoices, DataTable users)
        {
            if (!invoices.Columns.Contains("SalesPerson") || !users.Columns.Contains("UserId")) return invoices;
            Dictionary<string, string> names = new Dictionary<string, string>();
            foreach (DataRow user in users.Rows) names[user["UserId"].ToString()] = user["UserName"].ToString();
            invoices.Columns["SalesPerson"].ReadOnly = false;
            foreach (DataRow invoice in invoices.Rows)
            {
                string name;
                if (names.TryGetValue(invoice["SalesPerson"].ToString(), out name)) invoice["SalesPerson"] = name;
            }
            return invoices;
        }

        /// <summary>
        /// Tax rates are percentages in HomeBase 2.3 and fractions in the settings.
        /// </summary>
        private static void CopyTaxPreferences(DataTable store)
        {
            if (store.Rows.Count == 0) return;
            DataRow row = store.Rows[0];
            for (int i = 1; i <= 3; i++)
            {
                HomeBaseApp.Model.Settings.SetStringSetting("taxes.tax" + i + ".name", GetValue(row, "TaxName" + i));
                double rate;
                double.TryParse(GetValue(row, "Taxamt" + i), out rate);
                HomeBaseApp.Model.Settings.SetDoubleSetting("taxes.tax" + i + ".amount", rate / 100);
            }
            HomeBaseApp.Model.Settings.SetBoolSetting("taxes.pricesincludetax", StringEval.IsEqualNoCase(GetValue(row, "IncludeTaxes"), "true"));
        }

        private static string GetValue(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? row[column].ToString() : string.Empty;
        }

        /// <summary>
        /// Line breaks become "[*]" and tabs spaces, so each row stays one tab-delimited line.
        /// </summary>
        private static void WriteTempFile(DataTable table, string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                List<string> values = new List<string>();
                foreach (DataColumn column in table.Columns) values.Add(column.ColumnName);
                writer.WriteLine(string.Join("\t", values.ToArray()));
                foreach (DataRow row in table.Rows)
                {
                    values.Clear();
                    foreach (DataColumn column in table.Columns)
                    {
                        object value = row[column];
                        string text = value is DateTime ? ((DateTime)value).ToString("s") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                        values.Add(text.Replace("\r\n", "[*]").Replace("\n", "[*]").Replace("\r", "[*]").Replace("\t", " "));
                    }
                    writer.WriteLine(string.Join("\t", values.ToArray()));
                }
            }
        }

        /// <summary>
        /// Reads a temp file back: one record per row, keyed by column name. A missing file gives
        /// no records.
        /// </summary>
        public static List<ImportRecord> ReadTempFile(string fileName)
        {
            List<ImportRecord> records = new List<ImportRecord>();
            if (!File.Exists(fileName)) return records;
            using (StreamReader reader = new StreamReader(fileName, Encoding.UTF8))
            {
                string[] headers = (reader.ReadLine() ?? string.Empty).Split('\t');
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] values = line.Split('\t');
                    ImportRecord oneRecord = new ImportRecord();
                    for (int i = 0; i < headers.Length && i < values.Length; i++) oneRecord[headers[i]] = values[i].Trim();
                    records.Add(oneRecord);
                }
            }
            return records;
        }

        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
            AddBSAValue(BookConditions, oneRecord[BookFields.BookCondition.ToString()]);
            AddBSAValue(JacketConditions, oneRecord[BookFields.JacketCondition.ToString()]);
            AddBSAValue(Bindings, oneRecord[BookFields.BindingType.ToString()]);
            AddBSAValue(Editions, oneRecord[BookFields.Edition.ToString()]);
            AddBSAValue(LocationList, oneRecord[BookFields.InventoryLocation.ToString()]);
            AddBSAValue(SignedList, oneRecord[BookFields.SignatureType.ToString()]);
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            return oneRecord[BookFields.BookID.ToString()] != null || oneRecord[BookFields.Title.ToString()] != null || oneRecord[BookFields.Author.ToString()] != null;
        }

        protected override bool IsCatalogField(string key)
        {
            return false;
        }
    }
}
