/*
 * Exports listings as one XML document. A helper turns the listings into a BookListingInventory
 * object graph, and XmlSerializer writes that graph to the file in UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common.Logging;
using HomeBase.Conversion.BookInventoryFormat;
using HomeBase.DataModel.Xpo;
using System.Xml;
using System.Xml.Serialization;

namespace HomeBase.Conversion.Export.Writers
{
  public class HomeBase3XmlFileWriter : ExportWriter<Listing>
  {
    private static readonly ILog log = LogManager.GetLogger(typeof(HomeBase3XmlFileWriter));

    public event ExportStatusChanged ExportStatusChangedEvent;

    /// <summary>
    /// Failures are logged and rethrown, so the caller learns that the file was not produced.
    /// </summary>
    public void ExportRecords(ICollection<Listing> exportRecords, string fileLocation)
    {
      try
      {
        ExportBookInventoryFormatHelper helper = new ExportBookInventoryFormatHelper();
        // Adding the event to the helper combines the handlers subscribed at this moment. Handlers
        // added to this writer afterwards do not reach the helper.
        helper.ExportStatusChanged += ExportStatusChangedEvent;
        XmlSerializer serializer = new XmlSerializer(typeof(BookListingInventory));
        BookListingInventory inventory = helper.ExportListings(exportRecords);

        // The parameterless UTF8Encoding writes no byte-order mark. XmlTextWriter creates the file
        // or overwrites an existing one.
        XmlTextWriter writer = new XmlTextWriter(fileLocation, new UTF8Encoding());
        serializer.Serialize(writer, inventory);
        writer.Close();
      }
      catch (Exception e)
      {
        log.Error("Export to XML failed", e);
        throw;
      }
    }
  }
}
