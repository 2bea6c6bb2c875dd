/*
 * Exports listings as delimited rows through ListingDelimitedRecordConverter; the private
 * constructors restrict creation to the four static factories, which ExportWriterFactory uses for
 * the delimited listing formats.
 */
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public class DelimitedListingFileWriter : HorizontalFileWriter<Listing, ListingDelimitedRecord>
  {
    private DelimitedListingFileWriter( string delimiter )
      : base( delimiter, new ListingDelimitedRecordConverter() )
    {
    }

    private DelimitedListingFileWriter( string delimiter, string fieldWrapper )
      : base( delimiter, fieldWrapper, new ListingDelimitedRecordConverter() )
    {
    }

    public static DelimitedListingFileWriter CreateCommaSeperatedFileWriter()
    {
      // Each field is written as "value", and embedded quotes are doubled.
      return new DelimitedListingFileWriter( DelimitedFileWriterConstants.DELIMITER_COMMA, DelimitedFileWriterConstants.FIELD_QUOTE );
    }

    public static DelimitedListingFileWriter CreateTabSeperatedFileWriter()
    {
      return new DelimitedListingFileWriter( DelimitedFileWriterConstants.DELIMITER_TAB );
    }

    public static DelimitedListingFileWriter CreateTildeSeperatedFileWriter()
    {
      // Any tilde inside a listing value is dropped so it cannot be read as a column break.
      return new DelimitedListingFileWriter( DelimitedFileWriterConstants.DELIMITER_TILDE );
    }

    public static DelimitedListingFileWriter CreatePipeSeperatedFileWriter()
    {
      // Likewise, a pipe in a value is removed.
      return new DelimitedListingFileWriter( DelimitedFileWriterConstants.DELIMITER_PIPE );
    }
  }
}
