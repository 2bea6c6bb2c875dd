/*
 * Writes export records as one line per record: a header line of field names, then each record's
 * values, read by reflection in the order listed by the record type's HorizontalHeaderAttribute.
 * When a wrap string is set, each field is wrapped in it. When no wrap is set, the delimiter is
 * stripped from values unless it is a comma. Progress is reported after each line through the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Common.Logging;
using HomeBase.Conversion.Export.Attributes;
using HomeBase.Conversion.Export.Converters;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Export.Writers
{
  public abstract class HorizontalFileWriter<T, U> : AbstractFileWriter<T, U> where T : XPOBase where U : IExportRecord
  {
    private static readonly ILog log = LogManager.GetLogger( typeof( HorizontalFileWriter<T, U> ) );

    private readonly string fieldDelimiter;
    private readonly string fieldValueWrap;
    /// <summary>
    /// Property names in output order; the constructor replaces this empty list with the
    /// attribute's list, or with a new empty one when the type has no HorizontalHeaderAttribute.
    /// </summary>
    private readonly List<string> fieldHeaders = new List<string>();

    public HorizontalFileWriter( string fieldDelimiter, AbstractRecordConverter<T, U> recordConverter )
      : base( recordConverter )
    {
      this.fieldDelimiter = fieldDelimiter;
      fieldHeaders = GetHeaderFields( typeof( U ) );
    }

    /// <summary>
    /// This runs the other constructor first, so headers are read before the wrap is set; without
    /// this chain fieldValueWrap stays null and values are written unwrapped.
    /// </summary>
    public HorizontalFileWriter( string fieldDelimiter, string fieldValueWrap, AbstractRecordConverter<T, U> recordConverter ) : this( fieldDelimiter, recordConverter )
    {
      this.fieldValueWrap = fieldValueWrap;
    }

    public override void ExportRecords( ICollection<T> listingsToExport, string fileLocation )
    {
      // A converter or write failure reaches the caller; a write failure is logged first.
      List<U> recordsToExport = RecordConverter.ConvertRecordsForExport( listingsToExport );
      try
      {
        TextWriter writer = CreateStreamWriter( fileLocation );
        WriteHeader( writer, fileLocation );
        WriteRecords( recordsToExport, writer );
        writer.Close();
      }
      catch (Exception ex)
      {
        log.Error( "Export of Listings failed for file: " + fileLocation, ex );
        throw;
      }
    }

    protected override void WriteRecords( ICollection<U> recordsToExport, TextWriter writer )
    {
      Type exportType = typeof( U );
      int recordsWritten = 0;

      foreach (U record in recordsToExport)
      {
        StringBuilder sb = new StringBuilder();
        foreach (string field in fieldHeaders)
        {
          // A header name without a matching public property leaves fieldInfo null, so GetValue
          // throws and the export fails.
          PropertyInfo fieldInfo = exportType.GetProperty( field );
          object value = fieldInfo.GetValue( record, null );

          if (StringEval.HasValue( fieldValueWrap ))
          {
            string fieldValue = ((value == null) ? string.Empty : value.ToString());
            if (StringEval.IsEqual( fieldValueWrap, "\"" ))
            {
              // Embedded quotes are doubled: a value of ab"c is written as "ab""c".
              fieldValue = fieldValue.Replace( "\"", String.Format( "{0}{0}", "\"" ) );
            }
            sb.AppendFormat( "{0}{1}{0}{2}", fieldValueWrap, fieldValue, fieldDelimiter );
          }
          else
          {
            string fieldValue = ((value == null) ? string.Empty : value.ToString());
            // With no wrap, a tab, pipe or tilde inside a value is removed (with a pipe delimiter,
            // a|b becomes ab), while commas are left in place.
            if (!StringEval.IsEqual( fieldDelimiter, "," ))
            {
              if (fieldValue.Contains( fieldDelimiter ))
                fieldValue = fieldValue.Replace( fieldDelimiter, string.Empty );
            }
            // Every field, including the last, is followed by the delimiter, so each line ends
            // with one.
            sb.AppendFormat( "{0}{1}", fieldValue, fieldDelimiter );
          }
        }
        writer.WriteLine( sb.ToString() );
        recordsWritten++;
        CalculateAndUpdateProgress( recordsToExport.Count, recordsWritten );
      }
    }

    protected virtual void WriteHeader( TextWriter writer, string fileLocation )
    {
      Type exportType = typeof( U );
      StringBuilder sb = new StringBuilder();
      foreach (string field in fieldHeaders)
      {
        PropertyInfo fieldInfo = exportType.GetProperty( field );
        object[] fieldAttribArray = fieldInfo.GetCustomAttributes( typeof( FieldNameAttribute ), true );

        // Index 0 assumes every listed property carries FieldNameAttribute; if it has none, the
        // array is empty and this throws.
        FieldNameAttribute attributeOfField = fieldAttribArray[0] as FieldNameAttribute;

        if (attributeOfField != null)
          sb.AppendFormat( "{0}{1}", attributeOfField.FieldName, fieldDelimiter );
      }
      writer.WriteLine( sb.ToString() );
    }

    private static List<string> GetHeaderFields( ICustomAttributeProvider exportRecordType )
    {
      object[] attributes = exportRecordType.GetCustomAttributes( typeof( HorizontalHeaderAttribute ), true );

      if (attributes != null && attributes.Length > 0)
      {
        object attribute = attributes[0];
        if (attribute is HorizontalHeaderAttribute)
        {
          return ((HorizontalHeaderAttribute)attribute).HeaderFields;
        }
      }

      return new List<string>();
    }
  }
}
