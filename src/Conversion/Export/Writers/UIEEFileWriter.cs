/*
 * Writes listings in UIEE layout by handing a UIEERecordConverter to VerticalFileWriter, with no
 * header or footer of its own.
 */
using HomeBase.DataModel.Xpo;
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Formats;
using Common.Logging;

namespace HomeBase.Conversion.Export.Writers
{
  public class UIEEFileWriter : VerticalFileWriter<Listing, UIEERecord>
  {
    public UIEEFileWriter()
      :base(new UIEERecordConverter())
    {
    }
  }
}
