/*
 * Writes listings as a pipe-delimited vertical file. VerticalFileWriter handles the record body,
 * and this class adds a header block and a trailer block. Every line it writes is a four-letter
 * tag, a pipe, and a value. The base class receives a HomeBase2RecordConverter, and the footer
 * reads the add and delete totals back from that same converter.
 */
using System.IO;
using System.Windows.Forms;
using HomeBase.Conversion.Export.Converters;
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers
{
  public class HomeBase2FileWriter : VerticalFileWriter<Listing, HomeBase2Record>
  {
    public HomeBase2FileWriter()
      : base (new HomeBase2RecordConverter())
      {
      }

    /// <summary>
    /// DATE uses the "G" pattern (short date plus long time) and TIME uses "T" (long time), both in
    /// the current culture. Each line reads DateTime.Now separately.
    /// </summary>
    protected override void WriteHeader(TextWriter writer, string fileLocation)
    {
      // With an empty value the line is just "HDRS|". HDRS opens the header block and HDRE closes
      // it.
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
      // The cast holds only because the constructor passes a HomeBase2RecordConverter to the base.
      // Giving the base another converter type makes this throw InvalidCastException.
      HomeBase2RecordConverter converter = (HomeBase2RecordConverter)RecordConverter;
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
      // TCNT is the sum of the two totals before it, e.g. 12 adds and 3 deletes give "TCNT|15".
      writer.WriteLine(string.Format("{0}|{1}", "TCNT", converter.TotalAdds + converter.TotalDeletes));
      writer.WriteLine(string.Format("{0}|{1}", "TRLE", string.Empty));
    }
  }
}
