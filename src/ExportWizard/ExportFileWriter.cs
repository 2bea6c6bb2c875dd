/*
 * Writes book records to a delimited text file in either a horizontal layout (one line per record,
 * one column per header) or a vertical layout (one "tag, delimiter, value" line per field).
 * Callers set the output file and settings, call writeHeader, queue records with writeRecord,
 * flush them with writeRecords, then call writeFooter. Every write opens the file in append mode,
 * so earlier content stays and the order of these calls is the order in the file. writeRecords
 * reports progress through exportStatusChanged and records the export count in the application's
 * export statistics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using HomeBase.ConversionEngine;
using System.IO;
using System.Windows.Forms;
using System.Text;
using log4net;
using HomeBase.Utilities;
using HomeBase.DataModel.Xpo; 

namespace HomeBase.ExportWizard
{
    public class ExportFileWriter
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ExportFileWriter));

        private StatusHandler statusHandler;
        /// <summary>
        /// Subscribers receive a percentage from 0 to 100; the Synchronized attribute makes add and
        /// remove lock on this instance, so concurrent subscriptions are not lost.
        /// </summary>
        public event StatusHandler exportStatusChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { statusHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { statusHandler -= value; }
        }
        /// <summary>
        /// These counters feed only the vertical footer's TADD, TDEL and TCNT lines; callers raise
        /// them through IncrementAdds and IncrementDeletes, so they need not match the number of
        /// records written.
        /// </summary>
        int _totalAdds = 0;
        int _totalDeletes = 0;

        protected bool preview;
        private bool outFileSet;
        private string outFile;
        /// <summary>
        /// Counts every queued record that writeRecords walks over, including records that produce
        /// no output, and is never reset, so a second writeRecords call continues from the previous
        /// total.
        /// </summary>
        private int recordsWritten;
        /// <summary>
        /// Records queued by writeRecord; nothing reaches the file until writeRecords runs.
        /// </summary>
        private readonly ArrayList records;
        private double status;
        /// <summary>
        /// Highest percentage already reported, so each progress value is raised at most once and
        /// only when it grows.
        /// </summary>
        private double lastStatusUsed;
        private ExportType fileExportType;
        private ExportFileFormat _fileFormat;
        private SourceFormatSettings _outputSettings = new SourceFormatSettings();

        /// <summary>
        /// Defaults to listings in the Homebase23 format until setRecordType or FileFormat changes
        /// them.
        /// </summary>
        public ExportFileWriter()
        {
            this.recordsWritten = 0;
            this.outFileSet = false;
            this.records = new ArrayList();
            fileExportType = ExportType.Listings;
            _fileFormat = ExportFileFormat.Homebase23;
        }

        public void IncrementAdds()
        {
            _totalAdds ++;
        }

        public void IncrementDeletes()
        {
            _totalDeletes ++;
        }

        public ExportFileFormat FileFormat
        {
            get { return _fileFormat; }
            set { _fileFormat = value; }
        }

        public SourceFormatSettings OutputSettings
        {
            get { return _outputSettings; }
            set { _outputSettings = value; }
        }

        public void setPreview(bool p)
        {
            preview = p;
        }

        public void setOutputFile(string file)
        {
            this.outFile = file;
            this.outFileSet = true;
        }

        public bool outputFileIsSet()
        {
            return this.outFileSet;
        }

        /// <summary>
        /// An unrecognised type string matches no case and leaves the previous export type in
        /// place.
        /// </summary>
        public void setRecordType(string type)
        {
            switch (type)
            {
                case ("Listing"):
                    fileExportType = ExportType.Listings;
                    break;
                case ("Want"):
                    fileExportType = ExportType.Wants;
                    break;
                case ("Client"):
                    fileExportType = ExportType.Clients;
                    break;
                case ("Invoice"):
                    fileExportType = ExportType.Invoices; 
                    break;
                case ("Catalog"):
                    fileExportType = ExportType.CatalogNames;
                    break;
            }
        }

        /// <summary>
        /// Only "H" selects the horizontal header; any other orientation, including one that is
        /// neither "H" nor "V", gets the vertical header.
        /// </summary>
        public bool writeHeader()
        {
            if (_outputSettings.RecordOrientation.Equals("H"))
            {
                WriteHorizontalHeader();
            }
            else
            {
                WriteVerticalHeader();
            }
            return true;
        }

        /// <summary>
        /// Only the vertical orientation has a trailer; a horizontal file ends after its last
        /// record.
        /// </summary>
        public bool writeFooter()
        {
            if (_outputSettings.RecordOrientation.Equals("V"))
            {
                WriteVerticalFooter();
            }
            return true;
        }

        private void WriteHorizontalHeader()
        {
            string[] headers = _outputSettings.Headers.ToArray();
            if (headers != null && headers.Length > 0)
            {

                // AppendText creates the file if it does not exist and otherwise adds to its end.
                using (StreamWriter writer = File.AppendText(outFile))
                {
                    foreach (string header in headers)
                    {
                        // Every header is followed by the delimiter, so headers A and B with ","
                        // produce "A,B," and the line ends with a trailing delimiter.
                        writer.Write(header + _outputSettings.Delimiter);
                    }
                    writer.WriteLine();
                }
            }
        }

        private void WriteVerticalHeader()
        {
            // The vertical header block is written only for Homebase23; other formats start
            // directly with the records.
            if (  FileFormat == ExportFileFormat.Homebase23 )
            {
                using (StreamWriter writer = File.AppendText(outFile))
                {
                    // Each line is tag, delimiter, value; with delimiter "|" the first line is
                    // "HDRS|" because its value is empty.
                    writer.WriteLine(String.Format("{0}{1}{2}", "HDRS", _outputSettings.Delimiter, string.Empty));
                    writer.WriteLine(String.Format("{0}{1}{2}", "PRCT", _outputSettings.Delimiter, "HBV3.0"));
                    writer.WriteLine(String.Format("{0}{1}{2}", "DATE", _outputSettings.Delimiter, DateTime.Now.ToString("G")));
                    writer.WriteLine(String.Format("{0}{1}{2}", "TIME", _outputSettings.Delimiter, DateTime.Now.ToString("T")));
                    writer.WriteLine(String.Format("{0}{1}{2}", "HVER", _outputSettings.Delimiter, Application.ProductVersion));
                    writer.WriteLine(String.Format("{0}{1}{2}", "USER", _outputSettings.Delimiter, string.Empty));
                    writer.WriteLine(String.Format("{0}{1}{2}", "COMM", _outputSettings.Delimiter, string.Empty));
                    writer.WriteLine(String.Format("{0}{1}{2}", "SYST", _outputSettings.Delimiter, "PROD"));
                    // FNAM carries the output path exactly as it was passed to setOutputFile.
                    writer.WriteLine(String.Format("{0}{1}{2}", "FNAM", _outputSettings.Delimiter, outFile));
                    writer.WriteLine(String.Format("{0}{1}{2}", "HPFM", _outputSettings.Delimiter, string.Empty));
                    writer.WriteLine(String.Format("{0}{1}{2}", "HDRE", _outputSettings.Delimiter, string.Empty)); 
                }
            }
        }

        private void WriteVerticalFooter()
        {
            if ( FileFormat == ExportFileFormat.Homebase23 )
            {
                using (StreamWriter writer = File.AppendText(outFile))
                {
                    writer.WriteLine(String.Format("{0}{1}{2}", "TRLS", _outputSettings.Delimiter, string.Empty));
                    writer.WriteLine(String.Format("{0}{1}{2}", "PRCT", _outputSettings.Delimiter, "HBV3.0"));
                    writer.WriteLine(String.Format("{0}{1}{2}", "DATE", _outputSettings.Delimiter, DateTime.Now.ToString("G")));
                    writer.WriteLine(String.Format("{0}{1}{2}", "TIME", _outputSettings.Delimiter, DateTime.Now.ToString("T")));
                    writer.WriteLine(String.Format("{0}{1}{2}", "HVER", _outputSettings.Delimiter, Application.ProductVersion));
                    writer.WriteLine(String.Format("{0}{1}{2}", "USER", _outputSettings.Delimiter, string.Empty));
                    writer.WriteLine(String.Format("{0}{1}{2}", "COMM", _outputSettings.Delimiter, string.Empty));
                    writer.WriteLine(String.Format("{0}{1}{2}", "SYST", _outputSettings.Delimiter, "PROD"));
                    writer.WriteLine(String.Format("{0}{1}{2}", "FNAM", _outputSettings.Delimiter, outFile));
                    writer.WriteLine(String.Format("{0}{1}{2}", "HPFM", _outputSettings.Delimiter, string.Empty));
                    // With 5 adds and 2 deletes the trailer shows TADD 5, TDEL 2 and TCNT 7, the
                    // sum of the two counters.
                    writer.WriteLine(String.Format("{0}{1}{2}", "TADD", _outputSettings.Delimiter, _totalAdds));
                    writer.WriteLine(String.Format("{0}{1}{2}", "TDEL", _outputSettings.Delimiter, _totalDeletes));
                    writer.WriteLine(String.Format("{0}{1}{2}", "TCNT", _outputSettings.Delimiter, _totalAdds + _totalDeletes));
                    writer.WriteLine(String.Format("{0}{1}{2}", "TRLE", _outputSettings.Delimiter, string.Empty));
                }
            }
        }

        /// <summary>
        /// Only queues the record; it always returns true because no file access happens here.
        /// </summary>
        public bool writeRecord(BookRecord b)
        {
            records.Add(b);
            return true;
        }


        public void writeRecords()
        {
            // When no headers are configured, numbered column names from CreateHeaders are used as
            // the keys looked up in each record.
            string[] headers = _outputSettings.Headers.ToArray();
            if (headers.Length == 0) 
            {
                headers = CreateHeaders();
            }

            log.DebugFormat("Writing {0} records", records.Count);
            
            foreach (BookRecord b in records)
            {
                recordsWritten++;

                StreamWriter writer = null; 
                writer = new StreamWriter(outFile, true, Encoding.Default);
                writer.Close();

                // The file is reopened for each record, so every record is flushed to disk before
                // progress is reported.
                using (writer = File.AppendText(outFile))
                {
                    // A record whose orientation is neither "H" nor "V" writes nothing, although
                    // it has already been counted.
                    if (_outputSettings.RecordOrientation.Equals("H"))
                    {
                        WriteHorizontalRecord(b, writer, headers);
                    }
                    else if (_outputSettings.RecordOrientation.Equals("V"))
                    {
                        WriteVerticalRecord(b, writer, headers);
                    }
                }

                // Progress is truncated to a whole percent: with 3 records it reports 33, 66 and
                // 100; with 250 records the first record gives 0.4, which truncates to 0 and is
                // not reported, and the third gives 1.
                if (records.Count != 0)
                {
                    double recordsDone = (double) recordsWritten;
                    double totalRecords = (double) records.Count;
                    double uPart = recordsDone / totalRecords;
                    status = (int)(uPart * 100);
                    if (status > lastStatusUsed)
                    {
                        lastStatusUsed = status;
                        if (statusHandler != null)
                        {
                            // The value is capped at 100 before it is passed to subscribers.
                            if (status > 100)
                                statusHandler(this, 100);
                            else
                                statusHandler(this, (int)status);
                        }
                    }
                }
            }
            // With an empty queue the loop never reports, so subscribers are told 100 directly to
            // mark completion.
            if (records.Count == 0 && statusHandler != null) statusHandler(this, 100);
            
            string type = "";
            // The lowercase type name is used only in log messages; an unmatched export type
            // leaves it empty.
            switch (fileExportType)
            {
                case ExportType.Listings:
                    type = "listing";
                    break;
                case ExportType.Wants:
                    type = "want";
                    break;
                case ExportType.Clients:
                    type = "client";
                    break;
                case ExportType.CatalogNames:
                    type = "catalogue";
                    break;
                case ExportType.Invoices: 
                    type = "invoice";
                    break;
            }
            
            log.InfoFormat("Exporting {0}'s to a file named: {1}", type, outFile);

            // Statistics receive recordsWritten, which includes empty records that wrote no
            // output.
            RegisterExport(recordsWritten);

            log.InfoFormat("Exported {0} {1}(s).", recordsWritten, type);
        }

        private void WriteVerticalRecord(BookRecord b, StreamWriter writer, string[] headers)
        {
            // A record with no fields produces no lines at all, not even a blank separator.
            if (b.getLength() > 0)
            {
                if (_outputSettings.UseRecDelimiters)
                {
                    writer.WriteLine(_outputSettings.RecStartDelimiter);
                }
                foreach (string header in headers)
                {
                    // Fields without a value are skipped, so each vertical record lists only its
                    // populated headers, each as "header, delimiter, value" on its own line.
                    if (b.getValue(header).HasValue())
                    {
                        writer.Write(string.Format("{0}{1}{2}{3}", header, _outputSettings.Delimiter,
                                    b.getValue(header), Environment.NewLine));
                    }
                }

                // Homebase23 adds one BCAT line per catalog on the record after its regular
                // fields.
                if (_fileFormat == ExportFileFormat.Homebase23)
                {
                    foreach (String catalog in b.Catalogs)
                    {
                        writer.Write(string.Format("{0}{1}{2}{3}", "BCAT", _outputSettings.Delimiter, catalog,
                                     Environment.NewLine));  
                    }
                }

                // Without record delimiters a blank line marks where one vertical record ends and
                // the next begins.
                if (_outputSettings.UseRecDelimiters)
                {
                    writer.WriteLine(_outputSettings.RecEndDelimiter);
                }
                else
                {
                    writer.WriteLine(); //Write a blank line signing off the record
                }

                
            }
        }

        private void WriteHorizontalRecord(BookRecord b, StreamWriter writer, string[] headers)
        {
            if (b.getLength() > 0)
            {
                if (_outputSettings.UseRecDelimiters)
                {
                    writer.Write(_outputSettings.RecStartDelimiter);
                }
                // Empty fields still write the delimiter so columns stay aligned: headers A, B, C
                // with only B set to "x" and delimiter "," give ",x,,".
                foreach (string header in headers)
                {
                    if (b.getValue(header).HasValue())
                    {
                        writer.Write(b.getValue(header) + _outputSettings.Delimiter);
                    }
                    else
                    {
                        writer.Write(_outputSettings.Delimiter);
                    }
                }
                if (_outputSettings.UseRecDelimiters)
                {
                    writer.WriteLine(_outputSettings.RecEndDelimiter);
                }
                else
                {
                    writer.WriteLine();
                }
            }
        }



        private string[] CreateHeaders()
        {
            List<string> headers = new List<string>();
            // ColumnCount must parse as an integer or int.Parse throws; "3" yields the header
            // names "0", "1" and "2".
            int columnCount = int.Parse(_outputSettings.ColumnCount); 
            for (int i= 0; i < columnCount; i++)
            { 
                headers.Add(i.ToString());
            }
            return headers.ToArray();
        }

        private void RegisterExport(int numberOfObjects)
        {
            // Listing is the fallback if the export type matches none of the cases below.
            BusinessObject type = BusinessObject.Listing;

            switch (fileExportType)
            {
                case ExportType.Listings:
                    type = BusinessObject.Listing;
                    break;
                case ExportType.Wants:
                    type = BusinessObject.Want;
                    break;
                case ExportType.Clients:
                    type = BusinessObject.Client;
                    break;
                case ExportType.CatalogNames:
                    type = BusinessObject.Catalog;
                    break;
                case ExportType.Invoices: 
                    type = BusinessObject.Invoice;
                    break;
            }


            HomeBaseApp.Model.ExportStatistics.RegisterExportedObjects(type, numberOfObjects);
        }

    }
}
