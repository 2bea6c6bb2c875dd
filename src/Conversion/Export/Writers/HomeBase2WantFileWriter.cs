/*
 * Writes wants as a pipe-delimited vertical file. VerticalFileWriter handles the records,
 * converted by a HomeBase2WantRecordConverter, and this class supplies the header and trailer
 * blocks. The tags and values match the listing writer line for line. The trailer reports the add
 * and delete totals that the converter holds when the footer is written.
 */
using System.IO;
using System.Windows.Forms;
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public class HomeBase2WantFileWriter : VerticalFileWriter<Want, HomeBase2WantRecord>
  {
    public HomeBase2WantFileWriter()
      : base (new HomeBase2WantRecordConverter())
      {
      }

    /// <summary>
    /// The header carries the product tag, the current date and time, the application version, the
    /// logged-in user's full name, a fixed PROD system tag and the target path. HDRS and HDRE
    /// bracket it.
    /// </summary>
    protected override void WriteHeader(TextWriter writer, string fileLocation)
    {
      writer.WriteLine(string.Format("{0}|{1}", "HDRS", string.Empty));
      writer.WriteLine(string.Format("{0}|{1}", "PRCT", "HBV3.0"));
      writer.WriteLine(string.Format("{0}|{1}", "DATE", System.DateTime.Now.ToString("G")));
      writer.WriteLine(string.Format("{0}|{1}", "TIME", System.DateTime.Now.ToString("T")));
      writer.WriteLine(string.Format("{0}|{1}", "HVER", Application.ProductVersion));
      writer.WriteLine(string.Format("{0}|{1}", "USER", HomeBaseApp.Model.SecurityService.CurrentUser.FullName));
      writer.WriteLine(string.Format("{0}|{1}", "COMM", string.Empty));
      writer.WriteLine(string.Format("{0}|{1}", "SYST", "PROD"));
      writer.WriteLine(string.Format("{0}|{1}", "FNAM", fileLocation));
      writer.WriteLine(string.Format("{0}|{1}", "HPFM", string.Empty));
      writer.WriteLine(string.Format("{0}|{1}", "HDRE", string.Empty));
    }

    protected override void WriteFooter(TextWriter writer, string fileLocation)
    {
      // The footer can read TotalAdds and TotalDeletes only because the constructor handed this
      // exact converter type to the base. A different converter there breaks this cast at runtime.
      HomeBase2WantRecordConverter converter = (HomeBase2WantRecordConverter)RecordConverter;
      writer.WriteLine(string.Format("{0}|{1}", "TRLS", string.Empty));
      writer.WriteLine(string.Format("{0}|{1}", "PRCT", "HBV3.0"));
      writer.WriteLine(string.Format("{0}|{1}", "DATE", System.DateTime.Now.ToString("G")));
      writer.WriteLine(string.Format("{0}|{1}", "TIME", System.DateTime.Now.ToString("T")));
      writer.WriteLine(string.Format("{0}|{1}", "HVER", Application.ProductVersion));
      writer.WriteLine(string.Format("{0}|{1}", "USER", HomeBaseApp.Model.SecurityService.CurrentUser.FullName));
      writer.WriteLine(string.Format("{0}|{1}", "COMM", string.Empty));
      writer.WriteLine(string.Format("{0}|{1}", "SYST", "PROD"));
      writer.WriteLine(string.Format("{0}|{1}", "FNAM", fileLocation));
      writer.WriteLine(string.Format("{0}|{1}", "HPFM", string.Empty));
      writer.WriteLine(string.Format("{0}|{1}", "TADD", converter.TotalAdds));
      writer.WriteLine(string.Format("{0}|{1}", "TDEL", converter.TotalDeletes));
      // TCNT is computed here rather than read from the converter, so it always equals TADD plus
      // TDEL, e.g. 5 and 2 give 7.
      writer.WriteLine(string.Format("{0}|{1}", "TCNT", converter.TotalAdds + converter.TotalDeletes));
      writer.WriteLine(string.Format("{0}|{1}", "TRLE", string.Empty));
    }
  }
}
