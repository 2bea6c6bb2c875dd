/*
 * Ordered severities for field validation, from NoError through Critical; values follow
 * declaration order, zero to four.
 */
using DevExpress.Xpo;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using DevExpress.Data.Filtering;
using HomeBase.DataModel;
using Common.Logging;


namespace HomeBase.DataModel.FieldValidation
{
    public enum ValidationLevel
    {
        NoError,
        Info,
        Warn,
        Error,
        Critical
    }
}
