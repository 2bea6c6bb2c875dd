/*
 * Writes listings as tab-separated lines through AmazonRecordConverter with no field wrapping, so
 * tabs are removed from values.
 */
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public class AmazonBookLoaderFileWriter : HorizontalFileWriter<Listing, AmazonRecord>
  {
    public AmazonBookLoaderFileWriter()
      : base( "\t", new AmazonRecordConverter() )
    {
    }
  }
}
