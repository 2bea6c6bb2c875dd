/*
 * Delimiter and wrap strings for the delimited writers' factories; HorizontalFileWriter compares
 * against "," and "\"" literally, not against these constants.
 */
namespace HomeBase.Conversion.Export.Writers
{
  public class DelimitedFileWriterConstants
  {
    public const string DELIMITER_COMMA = ",";
    public const string DELIMITER_TAB = "\t";
    public const string DELIMITER_TILDE = "~";
    public const string DELIMITER_PIPE = "|";

    public const string FIELD_QUOTE = "\"";
  }
}
