/*
 * Chooses a writer for one entity type from an ExportFileFormat, creating a new writer on every
 * call. Listings accept the most formats, wants add Homebase23 to the four delimited ones, and
 * catalogs, clients and invoices take only the delimited formats. Any other value returns null, so
 * callers must check the result before calling ExportRecords.
 */
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public class ExportWriterFactory
  {
    /// <summary>
    /// Eight formats map to listing writers: Homebase23, Homebase3, the four delimited kinds,
    /// AmazonBookLoader and UIEE. Each delimited kind goes to the matching
    /// DelimitedListingFileWriter factory.
    /// </summary>
    public static ExportWriter<Listing> CreateListingsExportWriter( ExportFileFormat exportFileFormat )
    {
      switch (exportFileFormat)
      {
        case ExportFileFormat.Homebase23:
          return new HomeBase2FileWriter();
        case ExportFileFormat.Homebase3:
          return new HomeBase3XmlFileWriter();
        case ExportFileFormat.TabDelimited:
          return DelimitedListingFileWriter.CreateTabSeperatedFileWriter();
        case ExportFileFormat.CommaDelimited:
          // Comma is the only delimited factory that also sets double-quote wrapping.
          return DelimitedListingFileWriter.CreateCommaSeperatedFileWriter();
        case ExportFileFormat.PipeDelimited:
          return DelimitedListingFileWriter.CreatePipeSeperatedFileWriter();
        case ExportFileFormat.TildeDelimited:
          return DelimitedListingFileWriter.CreateTildeSeperatedFileWriter();
        case ExportFileFormat.AmazonBookLoader:
          return new AmazonBookLoaderFileWriter();
        case ExportFileFormat.UIEE:
          return new UIEEFileWriter();
        default:
          // An unsupported format produces no writer and no exception, so a null result is the
          // only signal.
          return null;
      }
    }

    /// <summary>
    /// Wants accept five formats; Homebase3, AmazonBookLoader and UIEE fall to the default and
    /// yield null.
    /// </summary>
    public static ExportWriter<Want> CreateWantsExportWriter( ExportFileFormat exportFileFormat )
    {
      switch (exportFileFormat)
      {
        case ExportFileFormat.Homebase23:
          return new HomeBase2WantFileWriter();
        case ExportFileFormat.TabDelimited:
          return DelimitedWantFileWriter.CreateTabSeperatedFileWriter();
        case ExportFileFormat.CommaDelimited:
          return DelimitedWantFileWriter.CreateCommaSeperatedFileWriter();
        case ExportFileFormat.PipeDelimited:
          return DelimitedWantFileWriter.CreatePipeSeperatedFileWriter();
        case ExportFileFormat.TildeDelimited:
          return DelimitedWantFileWriter.CreateTildeSeperatedFileWriter();
        default:
          return null;
      }
    }

    /// <summary>
    /// Lookup list items support only tab, comma, pipe and tilde; each call gets a fresh writer
    /// whose progress count starts at zero.
    /// </summary>
    public static ExportWriter<LookupListItem> CreateCatalogsExportWriter( ExportFileFormat exportFileFormat )
    {
      switch (exportFileFormat)
      {
        case ExportFileFormat.TabDelimited:
          return DelimitedCatalogFileWriter.CreateTabSeperatedFileWriter();
        case ExportFileFormat.CommaDelimited:
          return DelimitedCatalogFileWriter.CreateCommaSeperatedFileWriter();
        case ExportFileFormat.PipeDelimited:
          return DelimitedCatalogFileWriter.CreatePipeSeperatedFileWriter();
        case ExportFileFormat.TildeDelimited:
          return DelimitedCatalogFileWriter.CreateTildeSeperatedFileWriter();
        default:
          return null;
      }
    }

    /// <summary>
    /// Clients accept the same four delimited formats as catalogs; every other value returns null.
    /// </summary>
    public static ExportWriter<Client> CreateClientsExportWriter( ExportFileFormat exportFileFormat )
    {
      switch (exportFileFormat)
      {
        case ExportFileFormat.TabDelimited:
          return DelimitedClientFileWriter.CreateTabSeperatedFileWriter();
        case ExportFileFormat.CommaDelimited:
          return DelimitedClientFileWriter.CreateCommaSeperatedFileWriter();
        case ExportFileFormat.PipeDelimited:
          return DelimitedClientFileWriter.CreatePipeSeperatedFileWriter();
        case ExportFileFormat.TildeDelimited:
          return DelimitedClientFileWriter.CreateTildeSeperatedFileWriter();
        default:
          return null;
      }
    }

    /// <summary>
    /// Invoices likewise map only the four delimited formats to the DelimitedInvoiceFileWriter
    /// factories.
    /// </summary>
    public static ExportWriter<Invoice> CreateInvoicesExportWriter( ExportFileFormat exportFileFormat )
    {
      switch (exportFileFormat)
      {
        case ExportFileFormat.TabDelimited:
          return DelimitedInvoiceFileWriter.CreateTabSeperatedFileWriter();
        case ExportFileFormat.CommaDelimited:
          return DelimitedInvoiceFileWriter.CreateCommaSeperatedFileWriter();
        case ExportFileFormat.PipeDelimited:
          return DelimitedInvoiceFileWriter.CreatePipeSeperatedFileWriter();
        case ExportFileFormat.TildeDelimited:
          return DelimitedInvoiceFileWriter.CreateTildeSeperatedFileWriter();
        default:
          return null;
      }
    }
  }
}
