/*
 * Login dialog that checks that a user name and password were typed, then asks the model's
 * security service for a Soltebex token with them. It sets DialogResult to OK only when the
 * service reports no error. Any other result keeps the dialog open, shows a message in the red
 * label and selects the password for retyping. Cancel or Esc close it without a login. Two links
 * open the registration and forgotten-password pages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.Shell
{
	/// <summary>
	/// Asks for the Soltebex user name and password and obtains a new service key with them. The
	/// dialog returns OK only when the key was obtained.
	/// </summary>
	public class SoltebexLoginForm : XtraForm
	{
		private readonly TextBox usernameEdit;
		private readonly TextBox passwordEdit;
		private readonly Label errorLabel;

		public SoltebexLoginForm()
		{
			Text = UserInterface.LoginForm_Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(380, 220);
			Label description = new Label { Name = "descriptionLabel", Text = UserInterface.LoginForm_Description, Location = new Point(12, 12), Size = new Size(356, 40) };
			Label userLabel = new Label { Name = "usernameLabel", Text = UserInterface.LoginForm_Username, Location = new Point(12, 62), Size = new Size(100, 20) };
			usernameEdit = new TextBox { Name = "usernameEdit", Location = new Point(118, 60), Size = new Size(250, 20) };
			Label passwordLabel = new Label { Name = "passwordLabel", Text = UserInterface.LoginForm_Password, Location = new Point(12, 92), Size = new Size(100, 20) };
			passwordEdit = new TextBox { Name = "passwordEdit", Location = new Point(118, 90), Size = new Size(250, 20), UseSystemPasswordChar = true };
			LinkLabel register = new LinkLabel { Name = "registerLink", Text = UserInterface.LoginForm_CreateNewAccount, Location = new Point(12, 122), Size = new Size(176, 20) };
			register.LinkClicked += (s, e) => OpenLink(UserInterface.LoginForm_RegisterLinkURL);
			LinkLabel forgot = new LinkLabel { Name = "forgotPasswordLink", Text = UserInterface.LoginForm_ForgotPassword, Location = new Point(192, 122), Size = new Size(176, 20) };
			forgot.LinkClicked += (s, e) => OpenLink(UserInterface.LoginForm_ForgotPasswordLinkUrl);
			errorLabel = new Label { Name = "errorLabel", ForeColor = Color.Firebrick, Location = new Point(12, 148), Size = new Size(356, 30) };
			Button login = new Button { Name = "loginButton", Text = UserInterface.LoginForm_Login, Location = new Point(212, 185), Size = new Size(75, 25) };
			login.Click += OnLoginClicked;
			Button cancel = new Button { Name = "cancelButton", Text = UserInterface.General_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(293, 185), Size = new Size(75, 25) };
			Controls.AddRange(new Control[] { description, userLabel, usernameEdit, passwordLabel, passwordEdit, register, forgot, errorLabel, login, cancel });
			AcceptButton = login;
			CancelButton = cancel;
		}

		private void OnLoginClicked(object sender, EventArgs e)
		{
			// The user name is trimmed both here and when it is sent, but the password is used
			// exactly as typed, so a password made only of spaces counts as given.
			if (usernameEdit.Text.Trim().Length == 0 || passwordEdit.Text.Length == 0)
			{
				errorLabel.Text = UserInterface.LoginForm_UsernameAndPasswordAreRequired;
				return;
			}
			// The token call runs synchronously on the UI thread. The finally block restores the
			// cursor even when the service throws, and such an exception then leaves this handler.
			Cursor = Cursors.WaitCursor;
			AuthenticationError result;
			try
			{
				result = HomeBaseApp.Model.SecurityService.GetTokenFromSolteBex(usernameEdit.Text.Trim(), passwordEdit.Text);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			// The login button has no DialogResult of its own, so the dialog closes only when this
			// line sets OK; a failed attempt leaves it open.
			if (result == AuthenticationError.NoError)
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				// Only AccessDenied gets its own message; every other error value shows the
				// generic unknown-error text.
				errorLabel.Text = result == AuthenticationError.AccessDenied ? ErrorMessages.AuthenticationError_AccessDenied : ErrorMessages.AuthenticationError_UnknownError;
				passwordEdit.SelectAll();
				passwordEdit.Focus();
			}
		}

		private static void OpenLink(string url)
		{
			try
			{
				// Process.Start on a URL hands it to the shell's default handler, normally the
				// browser.
				System.Diagnostics.Process.Start(url);
			}
			catch (Exception)
			{
				// No browser available: nothing to open.
			}
		}
	}
}
