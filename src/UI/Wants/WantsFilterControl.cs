using System;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.Filter;

namespace HomeBase.UI.Wants
{
    /// <summary>
    /// Filter panel of the wants tab.
    /// </summary>
    public class WantsFilterControl : MetaFilterControl
    {
        protected override Type FilteredType { get { return typeof(Want); } }
    }
}
