using System;

namespace HomeBase.Conversion.Export.Attributes
{
  /// <summary>
  /// The column title or tag a record property is written under.
  /// </summary>
  [AttributeUsage( AttributeTargets.Property )]
  public class FieldNameAttribute : Attribute
  {
    private readonly string _fieldName;

    public FieldNameAttribute( string fieldName )
    {
      _fieldName = fieldName;
    }

    public string FieldName
    {
      get { return _fieldName; }
    }
  }
}
