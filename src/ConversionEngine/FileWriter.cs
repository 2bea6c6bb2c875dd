/*
 * Appends BookRecords to a delimited text file, laid out according to outputSettings from the
 * Writer base class. setOutputFile supplies the target path, and setRecordType picks an export
 * type whose enum field names set the column order. writeHeader appends one header line for
 * horizontal output. writeRecords appends each record, normalises the Price decimal separator to
 * the current culture, and raises exportStatusChanged with an integer percentage. It then logs the
 * count and registers it with the application's export statistics. Every write appends to the
 * file; nothing here truncates it.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;

using HomeBase.Data;
using HomeBase.Utilities;
using DevExpress.Xpo;

namespace HomeBase.ConversionEngine
{
    public class FileWriter : Writer
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FileWriter));

        /// <summary>
        /// Receives whole percentages, capped at 100 and raised only when the value rises.
        /// </summary>
        public event StatusHandler exportStatusChanged;

        protected bool preview;

        /// <summary>
        /// recordsWritten grows across every writeRecords call on this instance and is only zeroed
        /// in the constructor; lastStatusUsed keeps the highest percentage reported so far.
        /// </summary>
        private bool outFileSet;
        private String outFile;
        private int recordsWritten;
        private double status;
        private double lastStatusUsed;

        private ExportType fileExportType;

        public FileWriter()
        {
            recordsWritten = 0;
            outFileSet = false;

            // Listings is used until setRecordType names another type.
            fileExportType = ExportType.Listings;
        }

        public void setPreview(bool p)
        {
            preview = p;
        }

        public void setOutputFile(string file)
        {
            outFile = file;
            outFileSet = true;
        }

        public bool outputFileIsSet()
        {
            return outFileSet;
        }

        /// <summary>
        /// An unrecognised name leaves the current export type unchanged.
        /// </summary>
        public void setRecordType(string type)
        {
            switch (type)
            {
                case "Listing":
                    fileExportType = ExportType.Listings;
                    break;
                case "Want":
                    fileExportType = ExportType.Wants;
                    break;
                case "Client":
                    fileExportType = ExportType.Clients;
                    break;
                case "Invoice":
                    fileExportType = ExportType.Invoices;
                    break;
                case "Catalog":
                    fileExportType = ExportType.CatalogNames;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Listings take their column names from outputSettings.Headers, and the other types take
        /// the names of their field enum. Every name is followed by the delimiter, so the line ends
        /// with one, as in "A,B,". Vertical output writes no header. It returns true either way.
        /// </summary>
        protected override bool writeHeader()
        {

            if (this.outputSettings.RecordOrientation.Equals("H"))
            {
                // write headers
                String[] headers = new String[0];
                switch (fileExportType)
                {
                    case ExportType.Listings:
                        headers = this.outputSettings.Headers.ToArray();
                        break;
                    case ExportType.Wants:
                        WantFields wf = WantFields.WantID;
                        headers = Enum.GetNames(wf.GetType());
                        break;
                    case ExportType.Clients:
                        ClientFields clientFields = ClientFields.ClientID;
                        headers = Enum.GetNames(clientFields.GetType());
                        break;
                    case ExportType.CatalogNames:
                        CatalogFields catalogFields = CatalogFields.CatalogId;
                        headers = Enum.GetNames(catalogFields.GetType());
                        break;
                    case ExportType.Invoices:
                        InvoiceFields invoiceFields = InvoiceFields.InvoiceID;
                        headers = Enum.GetNames(invoiceFields.GetType());
                        break;
                }
                
                StreamWriter writer; 
                // AppendText creates the file if it does not exist and otherwise adds to its end.
                using (writer = File.AppendText(this.outFile))
                {
                    foreach (string col in headers)
                    {
                        writer.Write(col + this.outputSettings.Delimiter);
                    }
                    writer.WriteLine();
                }
                
            }
            
            
            return true;

        }

        /// <summary>
        /// No trailer is written.
        /// </summary>
        protected override bool writeTrailer()
        {
           return false;
        }


        /// <summary>
        /// Writes each record in turn, opening the file once per record, in either horizontal or
        /// vertical layout and with or without record start and end delimiters. Progress is
        /// reported after each record. The method then logs the cumulative count and registers it
        /// with the export statistics.
        /// </summary>
        protected override void writeRecords(List<BookRecord> records)
        {
            // The culture's currency decimal separator decides which way Price values are
            // rewritten.
            String decPointSymbol = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;

            String[] tempFieldArr = new string[0];
            // The names of the chosen enum give the fixed field order that every record is written
            // in.
            switch (fileExportType)
            {
                case ExportType.Listings:
                    BookFields listingFields = BookFields.BelravelListingId;
                    tempFieldArr = Enum.GetNames(listingFields.GetType());
                    break;
                case ExportType.Wants:
                    WantFields wf = WantFields.WantID;
                    tempFieldArr = Enum.GetNames(wf.GetType());
                    break;
                case ExportType.Clients:
                    ClientFields clientFields = ClientFields.ClientID;
                    tempFieldArr = Enum.GetNames(clientFields.GetType());
                    break;
                case ExportType.CatalogNames:
                    CatalogFields catalogFields = CatalogFields.CatalogId;
                    tempFieldArr = Enum.GetNames(catalogFields.GetType());
                    break;
                case ExportType.Invoices:
                    InvoiceFields invoiceFields = InvoiceFields.InvoiceID;
                    tempFieldArr = Enum.GetNames(invoiceFields.GetType());
                    break;
            }

            List<String> sourceFieldsOrder = new List<string>(tempFieldArr);


            String[] sourceFields = sourceFieldsOrder.ToArray();

            log.DebugFormat("Writing {0} records", records.Count);

            foreach (BookRecord record in records)
            {
                // Counted before the layout checks, so records with no fields are counted even
                // though they write no columns.
                this.recordsWritten++;

                // Only the Price field is rewritten; for example, "12.50" becomes "12,50" under a
                // comma culture. Other separators leave the price untouched.
                if (decPointSymbol.Equals(","))
                {
                    String priceVal = record.getValue(BookFields.Price.ToString());
                    if (priceVal != null)
                    {
                        priceVal = priceVal.Replace(".", ",");
                        record.setValue(BookFields.Price.ToString(), priceVal);
                    }
                }
                else if (decPointSymbol.Equals("."))
                {
                    String priceVal = record.getValue(BookFields.Price.ToString());
                    if (priceVal != null)
                    {
                        priceVal = priceVal.Replace(",", ".");
                        record.setValue(BookFields.Price.ToString(), priceVal);
                    }
                }

                // Opening and closing this writer creates the file if it is missing; AppendText
                // then reopens it for the actual writing.
                StreamWriter recordWriter = new StreamWriter(outFile, true, Encoding.Default);
                recordWriter.Close();
                using (recordWriter = File.AppendText(outFile))
                {
                    if (this.outputSettings.UseRecDelimiters)
                    {

                        // Every field in the enum order yields one column, either its value
                        // followed by the delimiter or a bare delimiter. The column count is
                        // therefore fixed: start "<", fields a, missing, b and end ">" give
                        // "<a,,b,>".
                        if (this.outputSettings.RecordOrientation.Equals("H"))
                        {
                            if (record.getLength() > 0)
                            {
                                recordWriter.Write(this.outputSettings.RecStartDelimiter);

                                foreach (String s in sourceFields)
                                {
                                    // Fields with no entry in the output settings still produce an
                                    // empty column in this branch.
                                    String fVal = this.outputSettings.getValue(s);

                                    if ((fVal != null) && (record.getValue(s) != null))
                                    {
                                        recordWriter.Write(record.getValue(s) + this.outputSettings.Delimiter);
                                    }
                                    else
                                    {
                                        recordWriter.Write(this.outputSettings.Delimiter);
                                    }

                                }

                                recordWriter.WriteLine(this.outputSettings.RecEndDelimiter);
                            }
                        }
                        else if (this.outputSettings.RecordOrientation.Equals("V"))
                        {

                            // The start delimiter gets its own line, then one "label, delimiter,
                            // value" line per field, then the end delimiter. A field missing from
                            // either the settings or the record is left out entirely.
                            if (record.getLength() > 0)
                            {
                                recordWriter.WriteLine(this.outputSettings.RecStartDelimiter);

                                foreach (String s in sourceFields)
                                {
                                    //Values are in the order of the listing Db fields
                                    String fVal = this.outputSettings.getValue(s);

                                    if (fVal != null)
                                    {
                                        if (record.getValue(s) != null)
                                        {
                                            // The settings value is written as the label in front
                                            // of the record's value.
                                            recordWriter.Write(fVal + this.outputSettings.Delimiter + record.getValue(s) + Environment.NewLine);
                                        }
                                    }
                                }

                                recordWriter.WriteLine(this.outputSettings.RecEndDelimiter);
                            }
                        }

                    }
                    else
                    {

                        // Fields whose setting has no value according to StringEval.HasValue are
                        // left out entirely, while a configured field with no value in the record
                        // gives an empty column.
                        if (this.outputSettings.RecordOrientation.Equals("H"))
                        {
                            if (record.getLength() > 0)
                            {
                                foreach (String s in sourceFields)
                                {
                                    String fVal = this.outputSettings.getValue(s);

                                    if (StringEval.HasValue(fVal))
                                    {
                                        if (StringEval.HasValue(record.getValue(s)))
                                        {
                                            recordWriter.Write(record.getValue(s) + this.outputSettings.Delimiter);
                                        }
                                        else
                                        {
                                            recordWriter.Write(this.outputSettings.Delimiter);
                                        }

                                    }

                                }
                                //new line per record
                                recordWriter.WriteLine();
                            }
                        }
                        else if (this.outputSettings.RecordOrientation.Equals("V"))
                        {

                            if (record.getLength() > 0)
                            {
                                foreach (String s in sourceFields)
                                {
                                    String fVal = this.outputSettings.getValue(s);

                                    if (fVal != null)
                                    {
                                        if (record.getValue(s) != null)
                                        {
                                            // These lines end with "\n" rather than
                                            // Environment.NewLine.
                                            recordWriter.Write(fVal + this.outputSettings.Delimiter + record.getValue(s) + "\n");
                                        }
                                    }

                                }

                            }

                            // Written outside the length check, so every record, including an
                            // empty one, is followed by a blank line.
                            recordWriter.WriteLine();

                        }

                    }
                } 
                // Percent of the current list, truncated; for example, the 3rd of 12 gives 25.
                // Because recordsWritten carries over from earlier calls it can exceed
                // records.Count, so the value is capped at 100 below.
                if (records.Count != 0)
                {
                    double rw = recordsWritten;
                    double rc = records.Count;

                    double result = rw / rc;
                    status = ((int)(result * 100));
                    // Reports only when the percentage rises above the last value sent, which also
                    // holds across calls.
                    if (status > lastStatusUsed)
                    {
                        lastStatusUsed = status;
                        if (exportStatusChanged != null)
                        {
                            if (status > 100)
                            {
                                exportStatusChanged(this, 100);
                            }
                            else
                            {
                                exportStatusChanged(this, (int)status);
                            }
                        }
                    }
                }
            }

            // An empty list still reports completion, so listeners are not left waiting.
            if (records.Count == 0)
            {
                //send 100% complete status for this file
                if (exportStatusChanged != null)
                {
                    exportStatusChanged(this, 100);
                }
            }

            // Lower-case type name, used only in the log messages.
            String objectType = "";
            switch (fileExportType)
            {
                case ExportType.Listings:
                    objectType = "listing";
                    break;
                case ExportType.Wants:
                    objectType = "want";
                    break;
                case ExportType.Clients:
                    objectType = "client";
                    break;
                case ExportType.CatalogNames:
                    objectType = "catalogue";
                    break;
                case ExportType.Invoices:
                    objectType = "invoice";
                    break;
            }

            log.InfoFormat("Exporting {0}'s to a file named: {1}", objectType, outFile);


            // Registers the cumulative count for this writer, not just this call's records.
            RegisterExport(recordsWritten);
            log.InfoFormat("Exported {0} {1}(s).", recordsWritten, objectType);
        }

        /// <summary>
        /// Maps the export type to its BusinessObject (Listing when none matches) and adds the
        /// count to the application-wide export statistics.
        /// </summary>
        private void RegisterExport(int numberOfObjects)
        {
            HomeBase.DataModel.Xpo.BusinessObject objType = HomeBase.DataModel.Xpo.BusinessObject.Listing;
            switch (fileExportType)
            {
                case ExportType.Listings:
                    objType = HomeBase.DataModel.Xpo.BusinessObject.Listing;
                    break;
                case ExportType.Wants:
                    objType = HomeBase.DataModel.Xpo.BusinessObject.Want;
                    break;
                case ExportType.Clients:
                    objType = HomeBase.DataModel.Xpo.BusinessObject.Client;
                    break;
                case ExportType.CatalogNames:
                    objType = HomeBase.DataModel.Xpo.BusinessObject.Catalog;
                    break;
                case ExportType.Invoices:
                    objType = HomeBase.DataModel.Xpo.BusinessObject.Invoice;
                    break;
            }

            HomeBaseApp.Model.ExportStatistics.RegisterExportedObjects(objType, numberOfObjects);
        }
    }
}
