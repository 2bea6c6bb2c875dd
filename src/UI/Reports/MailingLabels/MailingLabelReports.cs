/*
 * Builds an address-label report at run time as a single table in the detail band. Rows fill left
 * to right with one cell per client, and a new row starts each time the count across is reached.
 * The label type affects only that count and the report name.
 */
using DevExpress.Xpo;
using DevExpress.XtraReports.UI;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.UI.Reports.MailingLabels
{
    /// <summary>
    /// Address labels for the given clients, several labels across a row as on the chosen Avery
    /// sheet (Avery 5161: 2 across, 5163: 2, 5259: 3, 5261: 2, 5262: 2).
    /// </summary>
    public class MailingLabelReport : XtraReport, IMailingLabelReport
    {
        /// <summary>
        /// Labels per table row: 3 only for the type tested in the constructor, 2 for every other
        /// type.
        /// </summary>
        private readonly int _labelsAcross;

        public MailingLabelReport(MailingLabelType labelType)
        {
            // The name is the prefix followed by the enum member's name.
            Name = "MailingLabels" + labelType;
            _labelsAcross = labelType == MailingLabelType.Avery5259 ? 3 : 2;
        }

        public void InitializeReport(XPCollection<Client> allClients)
        {
            DetailBand detail = new DetailBand();
            XRTable table = new XRTable();
            XRTableRow row = null;
            int column = 0;
            // The column wraps at the count across. With 5 clients and 2 across, column runs
            // 0,1,0,1,0, which gives rows of 2, 2 and 1 cells; the last row is left short.
            foreach (Client client in allClients)
            {
                if (column == 0)
                {
                    row = new XRTableRow();
                    table.Rows.AddRange(new[] { row });
                }
                row.Cells.AddRange(new[] { new XRTableCell { Text = client.FullMailingAddress } });
                column = (column + 1) % _labelsAcross;
            }
            // The table and band are added only after all rows are built, so this method is meant
            // to be called once per report.
            detail.Controls.AddRange(new XRControl[] { table });
            Bands.AddRange(new Band[] { detail });
        }
    }
}
