using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace HomeBase.UI.Shell
{
	/// <summary>
	/// Borderless start-up window showing the splash picture and the product name while the main
	/// window loads.
	/// </summary>
	public class SplashForm : XtraForm
	{
		public SplashForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
			BackColor = Color.White;
			ClientSize = new Size(480, 300);
			Image splash = null;
			try
			{
				splash = Properties.Resources.HB_Splash;
			}
			catch (System.Exception)
			{
				// The picture is optional; the caption is enough.
			}
			if (splash != null)
			{
				ClientSize = splash.Size;
				Controls.Add(new PictureBox { Image = splash, Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom });
			}
			else
			{
				Controls.Add(new Label
				{
					Text = ResourceFiles.UserInterface.AboutHomeBase_HomeBase3 + "\n" + Application.ProductVersion,
					Dock = DockStyle.Fill,
					TextAlign = ContentAlignment.MiddleCenter,
					Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold)
				});
			}
		}
	}
}
