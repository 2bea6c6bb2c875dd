using System.Collections;
using System.Collections.Generic;

namespace HomeBase.ConversionEngine
{
    public class SourceFormatSettings : FormatSettings 
    {

        /**
         * Apply output rules to record as if it was a simple mapping; therefore, results
         * needs to be combined with original record to preserve any columns not part of 
         * output mappings
         */
        public BookRecord applyRulesToRecord(BookRecord record)
        {
            BookRecord newRecord = new BookRecord();
            IEnumerator iter = rules.GetEnumerator();

            while (iter.MoveNext())
            {
                (iter.Current as CERule).apply(record, newRecord);
            }
            // Catalogs are added after the rules, so a rule cannot remove them.
            newRecord.Catalogs.AddRange(record.Catalogs);
            return newRecord;
        }

        public bool hasHeaderRow() {
            return useHeaderRow;
        }
    }
}
