/*
 * Holds the export wizard's choices (filter type, changed-since date, catalog ids, file format and
 * progress worker) and runs one export per object type. Each export method selects records from
 * the model by FilterType and asks ExportWriterFactory for a writer for the chosen format. It
 * forwards that writer's status events to the worker as progress, then adds the selected count to
 * ExportStatistics. setFormatFile should run before any export, because otherwise the format stays
 * at the enum's default value. When the factory returns null, nothing is written and nothing is
 * counted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HomeBase.Conversion.BookInventoryFormat;
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Writers;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using Common.Logging;

namespace HomeBase.Conversion.ExportWizard
{
  public class ExportSetup
  {
    private string location;
    private readonly List<int> _catalogIdList;
    /// <summary>
    /// If never set, this stays DateTime.MinValue, so a ByDate export then passes the same date as
    /// an All export.
    /// </summary>
    private DateTime changedSinceDate;
		private ExportFilterType _exportFilterType;
    private ExportFileFormat _exportFileFormat;
    /// <summary>
    /// May be null, in which case status events are dropped in OnExportWriterStatusChanged.
    /// </summary>
    private BackgroundWorkerHB currentWorkerThread;

    private static readonly ILog log = LogManager.GetLogger(typeof(ExportSetup));
    
    public ExportSetup()
    {
      _catalogIdList = new List<int>();
			// Starting at All means the date and catalog list are ignored until FilterType is
			// changed.
			_exportFilterType = ExportFilterType.All;
      EnsureTempDirectoryExists();
    }

    private static void EnsureTempDirectoryExists()
    {
      if (!Directory.Exists(Constants.DIR_TEMPDATA))
      {
        Directory.CreateDirectory(Constants.DIR_TEMPDATA);
      }
    }

    public DateTime ChangedSinceDate
    {
      get {
        return changedSinceDate;
      }
      set {
        changedSinceDate = value;
      }
    }

		public ExportFilterType FilterType
		{
			get {
				return _exportFilterType;
			}
			set {
				_exportFilterType = value;
			}
		}
    
    /// <summary>
    /// Only the format is kept, and the item's display text is discarded.
    /// </summary>
    public void setFormatFile(ExportFormatItem fileFormat)
    {
      _exportFileFormat = fileFormat.ExportFormat;
    }

    /// <summary>
    /// Duplicates are not filtered out, and the list is passed as is to GetListingsForExport.
    /// </summary>
    public void AddCatalog(int catalogId)
    {
      _catalogIdList.Add(catalogId);
    }

    public void ClearCatalogs()
    {
      _catalogIdList.Clear();
    }

    public void SetExportWorkerThread(BackgroundWorkerHB workerThread)
    {
      currentWorkerThread = workerThread;
    }

    public void exportBooksToFile(string aLocation)
    {
      log.Debug("Exporting Listings");
      location = aLocation;
      ICollection<Listing> exportRecords;
      // Listings are the only type with three branches. Any filter value other than All or ByDate
      // selects by the catalog ids instead of a date.
      if (FilterType == ExportFilterType.All) 
      {
        exportRecords = HomeBaseApp.Model.Listings.GetItemsForExport(DateTime.MinValue);
      }
      else if (FilterType == ExportFilterType.ByDate) 
      {
        exportRecords = HomeBaseApp.Model.Listings.GetItemsForExport(changedSinceDate);
      }
      else 
      {
        exportRecords = HomeBaseApp.Model.Listings.GetListingsForExport(_catalogIdList);
      }
      // The factory can return null for a format without a listing writer. In that case the method
      // returns without writing or counting anything.
      ExportWriter<Listing> exportWriter = ExportWriterFactory.CreateListingsExportWriter(_exportFileFormat);
      if (exportWriter != null)
      {
        // The handler is attached only for the duration of this export and removed afterwards. If
        // ExportRecords throws, the statistics and the removal below it are skipped.
        exportWriter.ExportStatusChangedEvent += OnExportWriterStatusChanged;
        exportWriter.ExportRecords(exportRecords, location);
        // The registered count is the number of records selected, not a count reported by the
        // writer.
        HomeBaseApp.Model.ExportStatistics.RegisterExportedObjects(BusinessObject.Listing, exportRecords.Count);
        exportWriter.ExportStatusChangedEvent -= OnExportWriterStatusChanged;
      }
    }

    private void OnExportWriterStatusChanged(object sender, int status)
    {
      if(currentWorkerThread != null) {
        currentWorkerThread.ReportProgress(status);
      }
    }
    public void exportWantsToFile(string aLocation)
    {
      log.Debug("Exporting Wants");
      location = aLocation;
      // Wants, clients and invoices delete an existing target file before exporting, while
      // listings and catalogs leave that to the writer.
      if (File.Exists(location)) {
        File.Delete(location);
      }
      ICollection<Want> exportRecords;
      if (FilterType == ExportFilterType.All) 
      {
        exportRecords = HomeBaseApp.Model.Wants.GetItemsForExport(DateTime.MinValue);
      }
      else 
      {
        exportRecords = HomeBaseApp.Model.Wants.GetItemsForExport(changedSinceDate);
      }
      ExportWriter<Want> exportWriter = ExportWriterFactory.CreateWantsExportWriter(_exportFileFormat);
      if (exportWriter != null)
      {
        exportWriter.ExportStatusChangedEvent += OnExportWriterStatusChanged;
        exportWriter.ExportRecords(exportRecords, location);
        HomeBaseApp.Model.ExportStatistics.RegisterExportedObjects(BusinessObject.Want, exportRecords.Count);
        exportWriter.ExportStatusChangedEvent -= OnExportWriterStatusChanged;
      }
    }

    public void exportCatalogsToFile(string aLocation)
    {
      log.Debug("Exporting Catalogs");
      location = aLocation;
      // Catalogs come from the model's lookup lists as LookupListItem records. Like wants, any
      // filter value other than All selects by date.
      ICollection<LookupListItem> exportRecords;
      if (FilterType == ExportFilterType.All) 
      {
        exportRecords = HomeBaseApp.Model.Lists.GetCatalogsForExport(DateTime.MinValue);
      }
      else 
      {
        exportRecords = HomeBaseApp.Model.Lists.GetCatalogsForExport(changedSinceDate);
      }
      ExportWriter<LookupListItem> exportWriter = ExportWriterFactory.CreateCatalogsExportWriter(_exportFileFormat);
      if (exportWriter != null)
      {
        exportWriter.ExportStatusChangedEvent += OnExportWriterStatusChanged;
        exportWriter.ExportRecords(exportRecords, location);
        HomeBaseApp.Model.ExportStatistics.RegisterExportedObjects(BusinessObject.Catalog, exportRecords.Count);
        exportWriter.ExportStatusChangedEvent -= OnExportWriterStatusChanged;
      }
    }

    public void exportClientsToFile(string aLocation)
    {
      log.Debug("Exporting Clients");
      location = aLocation;
      if (File.Exists(location)) {
        File.Delete(location);
      }
      // Clients follow the same delete, select, write and register sequence as wants, counted
      // under BusinessObject.Client.
      ICollection<Client> exportRecords;
      if (FilterType == ExportFilterType.All) 
      {
        exportRecords = HomeBaseApp.Model.Clients.GetItemsForExport(DateTime.MinValue);
      }
      else 
      {
        exportRecords = HomeBaseApp.Model.Clients.GetItemsForExport(changedSinceDate);
      }
      ExportWriter<Client> exportWriter = ExportWriterFactory.CreateClientsExportWriter(_exportFileFormat);
      if (exportWriter != null)
      {
        exportWriter.ExportStatusChangedEvent += OnExportWriterStatusChanged;
        exportWriter.ExportRecords(exportRecords, location);
        HomeBaseApp.Model.ExportStatistics.RegisterExportedObjects(BusinessObject.Client, exportRecords.Count);
        exportWriter.ExportStatusChangedEvent -= OnExportWriterStatusChanged;
      }
    }

    public void exportInvoicesToFile(string aLocation)
    {
      log.Debug("Exporting Invoices");
      location = aLocation;
      if (File.Exists(location)) {
        File.Delete(location);
      }
      // Invoices use the same sequence as wants and clients, counted under BusinessObject.Invoice.
      ICollection<Invoice> exportRecords;
      if (FilterType == ExportFilterType.All) 
      {
        exportRecords = HomeBaseApp.Model.Invoices.GetItemsForExport(DateTime.MinValue);
      }
      else 
      {
        exportRecords = HomeBaseApp.Model.Invoices.GetItemsForExport(changedSinceDate);
      }
      ExportWriter<Invoice> exportWriter = ExportWriterFactory.CreateInvoicesExportWriter(_exportFileFormat);
      if (exportWriter != null)
      {
        exportWriter.ExportStatusChangedEvent += OnExportWriterStatusChanged;
        exportWriter.ExportRecords(exportRecords, location);
        HomeBaseApp.Model.ExportStatistics.RegisterExportedObjects(BusinessObject.Invoice, exportRecords.Count);
        exportWriter.ExportStatusChangedEvent -= OnExportWriterStatusChanged;
      }
    }
  }

}
