/*
 * Exports invoices as delimited rows via InvoiceDelimitedRecordConverter, with header and column
 * order taken from the HorizontalHeaderAttribute on InvoiceDelimitedRecord. The private
 * constructors leave the four static methods as the only way to create one.
 */
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public class DelimitedInvoiceFileWriter : HorizontalFileWriter<Invoice, InvoiceDelimitedRecord>
  {
    private DelimitedInvoiceFileWriter( string delimiter )
      : base( delimiter, new InvoiceDelimitedRecordConverter() )
    {
    }

    /// <summary>
    /// The two-argument form is used only by the comma factory.
    /// </summary>
    private DelimitedInvoiceFileWriter( string delimiter, string fieldWrapper )
      : base( delimiter, fieldWrapper, new InvoiceDelimitedRecordConverter() )
    {
    }

    public static DelimitedInvoiceFileWriter CreateCommaSeperatedFileWriter()
    {
      // Quote wrapping here also doubles any double quote inside a value.
      return new DelimitedInvoiceFileWriter( DelimitedFileWriterConstants.DELIMITER_COMMA, DelimitedFileWriterConstants.FIELD_QUOTE );
    }

    public static DelimitedInvoiceFileWriter CreateTabSeperatedFileWriter()
    {
      // No wrapping: a tab inside a value is removed before writing.
      return new DelimitedInvoiceFileWriter( DelimitedFileWriterConstants.DELIMITER_TAB );
    }

    public static DelimitedInvoiceFileWriter CreateTildeSeperatedFileWriter()
    {
      return new DelimitedInvoiceFileWriter( DelimitedFileWriterConstants.DELIMITER_TILDE );
    }

    public static DelimitedInvoiceFileWriter CreatePipeSeperatedFileWriter()
    {
      return new DelimitedInvoiceFileWriter( DelimitedFileWriterConstants.DELIMITER_PIPE );
    }
  }
}
