/*
 * Contract for a filter panel exposing its clear button and the editor control for each field.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace HomeBase.UI.Filter
{
    public interface IFilterControl
    {
        SimpleButton ClearButton { get; }
        Control GetControlForFilterField(string fieldName);
    }
}
