/*
 * Lists in typeList the persistent types for export statistics, here ExportStatistics alone.
 */
using System;
using DevExpress.Xpo;

namespace HomeBase.DataModel.Xpo
{
    public class ExportStatistics_Xpo_Types
    {
        public static Type[] typeList = new Type[] { 
        typeof(ExportStatistics) };

        public ExportStatistics_Xpo_Types()
        {

        }
    }
}
