/*
 * Exports wants as delimited rows through WantDelimitedRecordConverter; creation goes through the
 * four static factories only, as both constructors are private.
 */
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public class DelimitedWantFileWriter : HorizontalFileWriter<Want, WantDelimitedRecord>
  {
    private DelimitedWantFileWriter( string delimiter )
      : base( delimiter, new WantDelimitedRecordConverter() )
    {
    }

    private DelimitedWantFileWriter( string delimiter, string fieldWrapper )
      : base( delimiter, fieldWrapper, new WantDelimitedRecordConverter() )
    {
    }

    public static DelimitedWantFileWriter CreateCommaSeperatedFileWriter()
    {
      // This is the only factory that passes a field wrap; the others rely on stripping the
      // delimiter from values instead.
      return new DelimitedWantFileWriter( DelimitedFileWriterConstants.DELIMITER_COMMA, DelimitedFileWriterConstants.FIELD_QUOTE );
    }

    public static DelimitedWantFileWriter CreateTabSeperatedFileWriter()
    {
      // Each call builds a new converter and writer, so progress starts fresh.
      return new DelimitedWantFileWriter( DelimitedFileWriterConstants.DELIMITER_TAB );
    }

    public static DelimitedWantFileWriter CreateTildeSeperatedFileWriter()
    {
      // Tilde output: no quotes, and tildes are removed from values.
      return new DelimitedWantFileWriter( DelimitedFileWriterConstants.DELIMITER_TILDE );
    }

    public static DelimitedWantFileWriter CreatePipeSeperatedFileWriter()
    {
      return new DelimitedWantFileWriter( DelimitedFileWriterConstants.DELIMITER_PIPE );
    }
  }
}
