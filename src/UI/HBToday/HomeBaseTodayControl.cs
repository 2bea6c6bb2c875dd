using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace HomeBase.UI.HBToday
{
	/// <summary>
	/// Start page of the main window. A local HTML file is shown as read-only text (tags removed);
	/// a web address is shown as a link that opens in the browser. Load errors propagate to the
	/// caller, which logs them.
	/// </summary>
	public class HomeBaseTodayControl : XtraUserControl
	{
		private readonly TextBox pageText;
		private readonly LinkLabel pageLink;

		public HomeBaseTodayControl()
		{
			pageText = new TextBox { Name = "pageText", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, BackColor = System.Drawing.SystemColors.Window };
			pageLink = new LinkLabel { Name = "pageLink", Dock = DockStyle.Top, Height = 24, Visible = false };
			pageLink.LinkClicked += (s, e) => System.Diagnostics.Process.Start(pageLink.Text);
			Controls.Add(pageText);
			Controls.Add(pageLink);
		}

		public void LoadFile(string fileOrUrl)
		{
			if (string.IsNullOrEmpty(fileOrUrl))
			{
				throw new ArgumentException("No start page given.");
			}
			Uri uri;
			if (Uri.TryCreate(fileOrUrl, UriKind.Absolute, out uri) && !uri.IsFile)
			{
				pageLink.Text = fileOrUrl;
				pageLink.Visible = true;
				pageText.Text = string.Empty;
				return;
			}
			string path = uri != null && uri.IsFile ? uri.LocalPath : fileOrUrl;
			pageLink.Visible = false;
			pageText.Text = HtmlToText(File.ReadAllText(path));
		}

		private static string HtmlToText(string html)
		{
			string text = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<(br|/p|/div|/h\d|/li|/tr)[^>]*>", "\r\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, "<[^>]+>", string.Empty);
			text = Regex.Replace(text, @"[ \t]+", " ");
			text = Regex.Replace(text, @"(\r?\n\s*){3,}", "\r\n\r\n");
			return WebUtility.HtmlDecode(text).Trim();
		}
	}
}
