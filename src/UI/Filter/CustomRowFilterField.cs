/*
 * Special filter field identifiers with explicit negative values, Catalog as -10 and Category as
 * -4; the default value zero matches neither member.
 */
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using HomeBase.Utilities;

namespace HomeBase.UI.Filter
{
    public enum CustomRowFilterField
    {
        Catalog = -10,
        Category = -4
    }
}
