/*
 * Delegate raised with the filter field adapter whose value changed.
 */
using HomeBase.DataModel.Xpo;

namespace HomeBase.DataModel.MetaData
{
    public delegate void FilterValueChangedHandler(FilterFieldAdapter sender);
}
