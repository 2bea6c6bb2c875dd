/*
 * Lists the persistent types Invoice and InvoiceListing in one static Type array.
 */
using System;
using DevExpress.Xpo.Metadata;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    public class Invoice_Xpo_Types
    {
        public static Type[] typeList = { typeof(Invoice), typeof(InvoiceListing) };
    }
}
