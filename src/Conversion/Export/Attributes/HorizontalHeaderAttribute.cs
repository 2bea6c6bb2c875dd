using System;
using System.Collections.Generic;

namespace HomeBase.Conversion.Export.Attributes
{
  /// <summary>
  /// The property names of a record in the column order of a delimited file.
  /// </summary>
  [AttributeUsage( AttributeTargets.Class )]
  public class HorizontalHeaderAttribute : Attribute
  {
    private readonly List<string> _headerFields;

    public HorizontalHeaderAttribute( params string[] headerFields )
    {
      _headerFields = new List<string>( headerFields );
    }

    public List<string> HeaderFields
    {
      get { return _headerFields; }
    }
  }
}
