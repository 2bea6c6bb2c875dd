using System;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.Filter;

namespace HomeBase.UI.Clients
{
    /// <summary>
    /// Filter panel of the clients tab.
    /// </summary>
    public class ClientsFilterControl : MetaFilterControl
    {
        protected override Type FilteredType { get { return typeof(Client); } }
    }
}
