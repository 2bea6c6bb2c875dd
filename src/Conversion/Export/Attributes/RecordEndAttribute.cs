using System;

namespace HomeBase.Conversion.Export.Attributes
{
  /// <summary>
  /// The tag written after each record of a tagged file.
  /// </summary>
  [AttributeUsage( AttributeTargets.Class )]
  public class RecordEndAttribute : Attribute
  {
    private readonly string _recordEnd;

    public RecordEndAttribute( string recordEnd )
    {
      _recordEnd = recordEnd;
    }

    public string RecordEnd
    {
      get { return _recordEnd; }
    }
  }
}
