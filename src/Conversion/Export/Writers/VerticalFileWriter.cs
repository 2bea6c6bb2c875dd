/*
 * Writes each export record as a block of lines, one "name|value" line per field, optionally
 * framed by start and end markers taken from class attributes on the record type. Fields come from
 * all public properties found by reflection and are labelled by their FieldNameAttribute; list
 * values produce one line per item. ExportRecords runs header, records and footer in that order,
 * and header and footer are empty hooks for subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Common.Logging;
using HomeBase.Conversion.Export.Attributes;
using HomeBase.Conversion.Export.Converters;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Export.Writers
{
  public abstract class VerticalFileWriter<T, U> : AbstractFileWriter<T, U> where T : XPOBase where U : IExportRecord
  {
    private static readonly ILog log = LogManager.GetLogger( typeof( VerticalFileWriter<T, U> ) );

    public VerticalFileWriter( AbstractRecordConverter<T, U> recordConverter )
      : base( recordConverter )
    {
    }

    public override void ExportRecords( ICollection<T> listingsToExport, string fileLocation )
    {
      List<U> recordsToExport = RecordConverter.ConvertRecordsForExport( listingsToExport );
      try
      {
        TextWriter writer = CreateStreamWriter( fileLocation );
        WriteHeader( writer, fileLocation );
        WriteRecords( recordsToExport, writer );
        // Runs after all records, inside the try, so a failure in the footer is also logged.
        WriteFooter( writer, fileLocation );
        writer.Close();
      }
      catch (Exception ex)
      {
        log.Error( "Export of records failed for file: " + fileLocation, ex );
        throw;
      }
    }

    /// <summary>
    /// Returns the text of the first matching RecordStartAttribute or RecordEndAttribute, or an
    /// empty string when the type has none; any other attribute type also gives an empty string.
    /// </summary>
    private static string GetClassAttribute( Type typeOfAttribute, ICustomAttributeProvider exportRecordType )
    {
      object[] attributes = exportRecordType.GetCustomAttributes( typeOfAttribute, true );
      if (attributes != null && attributes.Length > 0)
      {
        object attribute = attributes[0];
        if (attribute is RecordStartAttribute)
        {
          return ((RecordStartAttribute)attribute).RecordStart;
        }
        if (attribute is RecordEndAttribute)
        {
          return ((RecordEndAttribute)attribute).RecordEnd;
        }
      }
      return string.Empty;
    }

    protected override void WriteRecords( ICollection<U> recordsToExport, TextWriter writer )
    {
      Type exportType = typeof( U );
      int recordsWritten = 0;

      // The markers are read once before the loop, since they are the same for every record.
      string defaultHeader = GetClassAttribute( typeof( RecordStartAttribute ), exportType );
      string defaultFooter = GetClassAttribute( typeof( RecordEndAttribute ), exportType );

      foreach (U record in recordsToExport)
      {
        if (StringEval.HasValue( defaultHeader ))
        {
          // The marker line ends with a bare pipe, so a marker of START is written as START|.
          writer.WriteLine( "{0}|", defaultHeader );
        }
        // Reflection does not promise property order, so field lines follow whatever order
        // GetProperties returns.
        foreach (PropertyInfo field in exportType.GetProperties())
        {
          object value = field.GetValue( record, null );

          object[] fieldAttribArray = field.GetCustomAttributes( typeof( FieldNameAttribute ), true );
          // Indexing [0] requires FieldNameAttribute on every public property; a property without
          // one throws here.
          FieldNameAttribute attributeOfField = fieldAttribArray[0] as FieldNameAttribute;

          if (attributeOfField != null)
          {
            // A List<string> field writes one line per item under the same name, for example
            // Subject|A and then Subject|B.
            if (value is List<string>)
            {
              WriteMultiLineValue( writer, attributeOfField.FieldName, (List<string>)value );
            }
            else
            {
              string strValue = StringUtil.GetStringOrNull( value );
              WriteLine( strValue, writer, attributeOfField.FieldName );
            }
          }
        }
        if (StringEval.HasValue( defaultFooter ))
        {
          writer.WriteLine( "{0}|", defaultFooter );
        }
        else
        {
          // Without an end marker, a blank line separates records.
          writer.WriteLine();
        }
        recordsWritten++;
        CalculateAndUpdateProgress( recordsToExport.Count, recordsWritten );
      }
    }

    private static void WriteMultiLineValue( TextWriter writer, string fieldName, IEnumerable<string> values )
    {
      foreach (string value in values)
      {
        WriteLine( value, writer, fieldName );
      }
    }

    private static void WriteLine( string oneValue, TextWriter writer, string fieldName )
    {
      // Values that StringEval.HasValue rejects write no line at all. Line breaks are removed so a
      // value cannot spill onto the next line and break the name|value layout.
      if (StringEval.HasValue( oneValue ))
      {
        writer.WriteLine( "{0}|{1}", fieldName, StringUtil.RemoveLineBreaks( oneValue ) );
      }
    }

    /// <summary>
    /// Empty hooks: subclasses override them to add text before the first record and after the
    /// last.
    /// </summary>
    protected virtual void WriteHeader( TextWriter writer, string fileLocation )
    {
    }

    protected virtual void WriteFooter( TextWriter writer, string fileLocation )
    {
    }
  }
}
