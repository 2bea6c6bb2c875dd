/*
 * Exports clients as delimited rows through ClientDelimitedRecordConverter; instances can only be
 * made by the static factory methods, since the constructors are private.
 */
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public class DelimitedClientFileWriter : HorizontalFileWriter<Client, ClientDelimitedRecord>
  {
    /// <summary>
    /// The single-argument form leaves the field wrap unset, so values are written bare with the
    /// delimiter removed from them.
    /// </summary>
    private DelimitedClientFileWriter( string delimiter )
      : base( delimiter, new ClientDelimitedRecordConverter() )
    {
    }

    private DelimitedClientFileWriter( string delimiter, string fieldWrapper )
      : base( delimiter, fieldWrapper, new ClientDelimitedRecordConverter() )
    {
    }

    public static DelimitedClientFileWriter CreateCommaSeperatedFileWriter()
    {
      // Comma plus double-quote wrap: a value containing a comma stays in one field because it is
      // quoted.
      return new DelimitedClientFileWriter( DelimitedFileWriterConstants.DELIMITER_COMMA, DelimitedFileWriterConstants.FIELD_QUOTE );
    }

    public static DelimitedClientFileWriter CreateTabSeperatedFileWriter()
    {
      return new DelimitedClientFileWriter( DelimitedFileWriterConstants.DELIMITER_TAB );
    }

    public static DelimitedClientFileWriter CreateTildeSeperatedFileWriter()
    {
      return new DelimitedClientFileWriter( DelimitedFileWriterConstants.DELIMITER_TILDE );
    }

    public static DelimitedClientFileWriter CreatePipeSeperatedFileWriter()
    {
      return new DelimitedClientFileWriter( DelimitedFileWriterConstants.DELIMITER_PIPE );
    }
  }
}
