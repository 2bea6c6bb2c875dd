using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.Shell
{
	/// <summary>
	/// Shows the product name, version and copyright.
	/// </summary>
	public class AboutHomeBaseForm : XtraForm
	{
		public AboutHomeBaseForm()
		{
			Text = UserInterface.MainForm_Menu_AboutHomeBase;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 160);
			Label title = new Label { Name = "titleLabel", Text = UserInterface.AboutHomeBase_HomeBase3, Location = new Point(12, 12), Size = new Size(336, 30), Font = new Font(Font.FontFamily, 14F, FontStyle.Bold) };
			// The version number is read from Application.ProductVersion at run time, not from the
			// resource file, so it follows the built assembly.
			Label version = new Label { Name = "versionLabel", Text = string.Format("{0} {1}", UserInterface.AboutHomeBase_Version, Application.ProductVersion), Location = new Point(12, 50), Size = new Size(336, 20) };
			Label copyright = new Label { Name = "copyrightLabel", Text = UserInterface.AboutHomeBase_Copyright, Location = new Point(12, 75), Size = new Size(336, 40) };
			Button ok = new Button { Name = "okButton", Text = UserInterface.General_OK, DialogResult = DialogResult.OK, Location = new Point(273, 125), Size = new Size(75, 25) };
			Controls.AddRange(new Control[] { title, version, copyright, ok });
			// OK serves as both accept and cancel button, so Enter and Esc each close the dialog
			// with DialogResult.OK.
			AcceptButton = ok;
			CancelButton = ok;
		}
	}
}
