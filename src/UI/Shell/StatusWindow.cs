using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace HomeBase.UI.Shell
{
	/// <summary>
	/// Modal status dialog with a title, a message and a progress bar. Long jobs update it while it
	/// is shown; once SetStatusComplete is called the user closes it with the OK button. Calls from
	/// other threads are marshalled to the window's thread.
	/// </summary>
	public class StatusWindow : XtraForm
	{
		protected readonly ProgressBar progressBar;
		private readonly Label messageLabel;
		private readonly Button okButton;

		public StatusWindow()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 130);
			messageLabel = new Label { Name = "messageLabel", Location = new Point(12, 12), Size = new Size(396, 48) };
			progressBar = new ProgressBar { Name = "progressBar", Location = new Point(12, 64), Size = new Size(396, 20), Minimum = 0, Maximum = 100 };
			okButton = new Button { Name = "okButton", Text = ResourceFiles.UserInterface.General_OK, Location = new Point(333, 94), Size = new Size(75, 25), Visible = false, DialogResult = DialogResult.OK };
			Controls.AddRange(new Control[] { messageLabel, progressBar, okButton });
			AcceptButton = okButton;
		}

		public void SetTitle(string title)
		{
			RunOnWindowThread(() => { Size client = ClientSize; Text = title; ClientSize = client; });
		}

		public void SetText(string text)
		{
			RunOnWindowThread(() => messageLabel.Text = text);
		}

		public void UpdateProgress(int percent, string message)
		{
			RunOnWindowThread(() =>
			{
				progressBar.Value = Math.Max(0, Math.Min(100, percent));
				if (message != null) messageLabel.Text = message;
			});
		}

		/// <summary>
		/// Fills the bar and offers the OK button so the user can close the window.
		/// </summary>
		public void SetStatusComplete()
		{
			RunOnWindowThread(() =>
			{
				progressBar.Style = ProgressBarStyle.Blocks;
				progressBar.Value = 100;
				okButton.Visible = true;
				ControlBox = true;
			});
		}

		protected void RunOnWindowThread(MethodInvoker action)
		{
			if (IsHandleCreated && InvokeRequired)
			{
				Invoke(action);
			}
			else
			{
				action();
			}
		}
	}

	/// <summary>
	/// Progress dialog shown by BackgroundProgressWorker while its job runs.
	/// </summary>
	public class ProgressWindow : StatusWindow
	{
	}

	/// <summary>
	/// Dialog with a running marquee bar, shown by BackgroundMarqueeWorker while a job of unknown
	/// length runs.
	/// </summary>
	public class MarqueeWindow : StatusWindow
	{
		public MarqueeWindow()
		{
			progressBar.Style = ProgressBarStyle.Marquee;
		}
	}
}
