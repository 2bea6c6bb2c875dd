using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Reports;

namespace HomeBase.UI.Clients
{
    /// <summary>
    /// Detail editor for one or several clients.
    /// </summary>
    public class ClientsEditForm : MetaEditForm
    {
        protected override Type EditedType { get { return typeof(Client); } }

        protected override DetailEditHelper GetCurrentEditHelper()
        {
            return new ClientsDetailEditHelper();
        }

        protected override string GetEditObjectType()
        {
            return ResourceFiles.UserInterface.General_Client;
        }

        protected override string GetFormTitleText()
        {
            return FormatTitle("ClientId", ResourceFiles.UserInterface.Clients_ClientsInMultiEdit,
                ResourceFiles.UserInterface.Clients_AddClient, ResourceFiles.UserInterface.Clients_EditClient);
        }

        protected override void PrintCurrentItem(XPObject objectToPrint)
        {
            ClientEditScreenReport report = new ClientEditScreenReport();
            report.InitializeReport(new List<XPObject> { objectToPrint });
            report.ShowPreviewDialog();
        }
    }
}
