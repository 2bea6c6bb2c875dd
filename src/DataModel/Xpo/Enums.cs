/*
 * Shared enumerations for the data model: validation severity, export file formats, business
 * object kinds, metadata field types and filter matching modes.
 */
using System;
using DevExpress.Data.Filtering;

namespace HomeBase.DataModel.Xpo
{
    public enum MetaModelValidationLevel
    {
        NotChecked,
        Info,
        Warn,
        Error,
        Critical
    }
    /// <summary>
    /// Values are explicit, so reordering members does not renumber them.
    /// </summary>
    public enum ExportFileFormat
    {
        Homebase23 = 0,
        Homebase3 = 1,
        TabDelimited = 2,
        CommaDelimited = 3,
        PipeDelimited = 4,
        TildeDelimited = 5,
        AmazonBookLoader = 6,
        UIEE = 7
    }
    public enum BusinessObject
    {
        Listing = 0,
        Client = 1,
        Want = 2,
        Invoice = 3,
        Catalog = 4
    }

    public enum MetaFieldTypes
    {
        Unknown,
        String,
        ISBN,
        Int32,
        Int64,
        Currency,
        Double,
        Decimal,
        Percent,
        DateTime,
        Boolean,
        Lookup,
        LookupMulti,
        User,
        Enum,
        Client
    }
    /// <summary>
    /// StartsWith is zero and so is the default value of this enum.
    /// </summary>
    public enum FieldFilteringModels
    	{
		StartsWith,
		Contains
    	}
}
