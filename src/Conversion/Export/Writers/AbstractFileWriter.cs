/*
 * Base for the export writers: it keeps the converter that turns data-model objects into export
 * records, opens the output file and reports percentage progress through ExportStatusChangedEvent.
 * Subclasses implement ExportRecords and WriteRecords, and the shown subclasses call
 * CalculateAndUpdateProgress after each record they write.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using HomeBase.Conversion.Export.Converters;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public abstract class AbstractFileWriter<T, U> : ExportWriter<T> where T : XPOBase where U : IExportRecord
  {
    private readonly AbstractRecordConverter<T, U> _recordConverter;
    /// <summary>
    /// Highest percentage sent so far; it is never reset, so a reused writer sends nothing until
    /// its new progress passes the earlier peak.
    /// </summary>
    private int lastReportedProgress = 0;

    public event ExportStatusChanged ExportStatusChangedEvent;

    protected AbstractRecordConverter<T, U> RecordConverter
    {
      get { return _recordConverter; }
    }

    public abstract void ExportRecords( ICollection<T> exportRecords, string fileLocation );

    protected abstract void WriteRecords( ICollection<U> recordsToExport, TextWriter writer );

    public AbstractFileWriter( AbstractRecordConverter<T, U> recordConverter )
    {
      _recordConverter = recordConverter;
    }

    private void UpdateImportStatus( int status )
    {
      if (ExportStatusChangedEvent != null)
        ExportStatusChangedEvent( this, status );
    }

    protected static TextWriter CreateStreamWriter( string fileLocation )
    {
      // Passing false overwrites any existing file rather than appending, and text is encoded as
      // ISO-8859-1.
      return new StreamWriter( fileLocation, false, Encoding.GetEncoding( "ISO-8859-1" ) );
    }
    protected void CalculateAndUpdateProgress( int totalRecords, int recordsWritten )
    {
      if (totalRecords != 0)
      {
        double d1 = (double)recordsWritten;
        double d2 = (double)totalRecords;
        double d3 = d1 / d2;
        // The cast truncates: 3 of 7 records gives 42.857, which is sent as 42.
        int progress = (int)(d3 * 100.0);

        if (progress > 100)
        {
          UpdateImportStatus( 100 );
        }

        if (progress > lastReportedProgress)
        {
          lastReportedProgress = progress;
          UpdateImportStatus( progress );
        }
      }
    }
  }
}
