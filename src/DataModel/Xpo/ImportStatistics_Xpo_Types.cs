/*
 * Lists in typeList the persistent types for import statistics, including their log message type.
 */
using System;
using DevExpress.Xpo;

namespace HomeBase.DataModel.Xpo
{
    public class ImportStatistics_Xpo_Types
    {
        public static Type[] typeList = new Type[] { 
        typeof(ImportStatistics),
        typeof(ImportLogMessage)};

        public ImportStatistics_Xpo_Types()
        {

        }
    }
}
