/*
 * Pairs a label with an ExportFileFormat for the export wizard's format choices. Equality and
 * ordering use the label only, so two items with the same text count as equal even when their
 * formats differ.
 */
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.Conversion.ExportWizard
{
  public class ExportFormatItem : System.IComparable<ExportFormatItem>, System.IEquatable<ExportFormatItem>
  {
    private string _displayText;
    private ExportFileFormat _exportFormat;

    public ExportFormatItem(string displayText, ExportFileFormat exportFormat)
    {
      _displayText = displayText;
      _exportFormat = exportFormat;
    }

    public string DisplayText
    {
      get { return _displayText; }
      set { _displayText = value; }
    }

    public ExportFileFormat ExportFormat
    {
      get { return _exportFormat; }
      set { _exportFormat = value; }
    }

    #region IEquatable<ExportFormatItem> Members

    public bool Equals(ExportFormatItem other)
    {
      return StringEval.IsEqual(other.DisplayText, DisplayText);
    }

    /// <summary>
    /// Returning the label lets controls that render items through ToString show it directly.
    /// </summary>
    public override string ToString()
    {
      return DisplayText;
    }

    #endregion

    #region IComparable<ExportFormatItem> Members

    /// <summary>
    /// String.CompareTo compares using the current culture, so the sort order can vary with the
    /// culture setting.
    /// </summary>
    public int CompareTo(ExportFormatItem other)
    {
      return DisplayText.CompareTo(other.DisplayText);
    }

    #endregion
  }
}
