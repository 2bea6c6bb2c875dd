namespace HomeBase.Conversion.Export
{
  /// <summary>
  /// Marker for the record classes the file writers export.
  /// </summary>
  public interface IExportRecord
  {
  }
}
