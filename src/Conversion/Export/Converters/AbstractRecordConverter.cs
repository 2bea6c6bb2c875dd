using System.Collections.Generic;
using System.Globalization;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Converters
{
    /// <summary>
    /// Turns entities of type T into export records of type U, one record per entity, in order.
    /// </summary>
    public abstract class AbstractRecordConverter<T, U> where T : XPOBase where U : IExportRecord
    {
        public List<U> ConvertRecordsForExport(ICollection<T> itemsToExport)
        {
            List<U> records = new List<U>();
            foreach (T item in itemsToExport)
            {
                records.Add(ConvertRecord(item));
            }
            return records;
        }

        protected abstract U ConvertRecord(T exportableItem);

        /// <summary>
        /// Export files always use a dot as decimal separator, whatever the machine's culture.
        /// </summary>
        protected string FixDecimalSeperator(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, ".");
        }
    }
}
