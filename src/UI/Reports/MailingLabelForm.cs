/*
 * Shows a small fixed dialog that lists every MailingLabelType value. On OK it builds a label
 * report for the chosen type over the clients handed in earlier and shows its preview.
 * InitializeDialog must be called before OK is clicked, since the report is fed whatever
 * collection was stored there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.UI.Reports.MailingLabels;
using HomeBase.Utilities;

namespace HomeBase.UI.Reports
{
	/// <summary>
	/// Asks for the label sheet type and previews address labels for the given clients.
	/// </summary>
	public class MailingLabelForm : XtraForm
	{
		private readonly ComboBox labelTypeCombo;
		/// <summary>
		/// Set by InitializeDialog and null until then.
		/// </summary>
		private XPCollection<Client> _clients;

		public MailingLabelForm()
		{
			Text = UserInterface.MainForm_Menu_Reports_MailingLabels;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(340, 110);
			Label label = new Label { Text = UserInterface.MailingLabelForm_SelectMailingLabelType, Location = new Point(12, 12), Size = new Size(316, 20) };
			labelTypeCombo = new ComboBox { Name = "labelTypeCombo", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 36), Width = 316 };
			// The items are the enum values themselves, so SelectedItem casts straight back to
			// MailingLabelType in OnOkClicked.
			foreach (MailingLabelType type in Enum.GetValues(typeof(MailingLabelType)))
			{
				labelTypeCombo.Items.Add(type);
			}
			// Preselects the first type, so a type is already chosen when OK is clicked.
			labelTypeCombo.SelectedIndex = 0;
			Button ok = new Button { Name = "okButton", Text = UserInterface.General_OK, Location = new Point(172, 72), Size = new Size(75, 25) };
			ok.Click += OnOkClicked;
			Button cancel = new Button { Name = "cancelButton", Text = UserInterface.General_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(253, 72), Size = new Size(75, 25) };
			Controls.AddRange(new Control[] { label, labelTypeCombo, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public void InitializeDialog(XPCollection<Client> clients)
		{
			_clients = clients;
		}

		private void OnOkClicked(object sender, EventArgs e)
		{
			IMailingLabelReport report = new MailingLabelReport((MailingLabelType)labelTypeCombo.SelectedItem);
			report.InitializeReport(_clients);
			// DialogResult is set before the preview opens, and the preview is shown from inside
			// this click handler.
			DialogResult = DialogResult.OK;
			report.ShowPreviewDialog();
		}
	}
}
