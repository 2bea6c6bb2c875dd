using System;

namespace HomeBase.Conversion.Export.Attributes
{
  /// <summary>
  /// The tag written before each record of a tagged file.
  /// </summary>
  [AttributeUsage( AttributeTargets.Class )]
  public class RecordStartAttribute : Attribute
  {
    private readonly string _recordStart;

    public RecordStartAttribute( string recordStart )
    {
      _recordStart = recordStart;
    }

    public string RecordStart
    {
      get { return _recordStart; }
    }
  }
}
