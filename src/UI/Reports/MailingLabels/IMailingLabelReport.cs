/*
 * Contract for a mailing label report built from a collection of clients and shown in a preview
 * dialog.
 */
using HomeBase.DataModel.Xpo;
using DevExpress.Xpo;

namespace HomeBase.UI.Reports.MailingLabels {

    public interface IMailingLabelReport {

	    void InitializeReport(XPCollection<Client> allClients);
	    
	    void ShowPreviewDialog();
    }
}
