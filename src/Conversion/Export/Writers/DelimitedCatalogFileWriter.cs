/*
 * Exports lookup list items as delimited rows through CatalogDelimitedRecordConverter. Both
 * constructors are private, so instances come only from the four static methods below.
 */
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public class DelimitedCatalogFileWriter : HorizontalFileWriter<LookupListItem, CatalogDelimitedRecord>
  {
    private DelimitedCatalogFileWriter( string delimiter )
      : base( delimiter, new CatalogDelimitedRecordConverter() )
    {
    }

    private DelimitedCatalogFileWriter( string delimiter, string fieldWrapper )
      : base( delimiter, fieldWrapper, new CatalogDelimitedRecordConverter() )
    {
    }

    public static DelimitedCatalogFileWriter CreateCommaSeperatedFileWriter()
    {
      // Only comma output wraps fields in double quotes, because the base writer strips the
      // delimiter from unwrapped values for every delimiter except comma.
      return new DelimitedCatalogFileWriter( DelimitedFileWriterConstants.DELIMITER_COMMA, DelimitedFileWriterConstants.FIELD_QUOTE );
    }

    public static DelimitedCatalogFileWriter CreateTabSeperatedFileWriter()
    {
      // Tab, tilde and pipe writers pass no wrap, so that character is deleted from each value.
      return new DelimitedCatalogFileWriter( DelimitedFileWriterConstants.DELIMITER_TAB );
    }

    public static DelimitedCatalogFileWriter CreateTildeSeperatedFileWriter()
    {
      return new DelimitedCatalogFileWriter( DelimitedFileWriterConstants.DELIMITER_TILDE );
    }

    public static DelimitedCatalogFileWriter CreatePipeSeperatedFileWriter()
    {
      return new DelimitedCatalogFileWriter( DelimitedFileWriterConstants.DELIMITER_PIPE );
    }
  }
}
