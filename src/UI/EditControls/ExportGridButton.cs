/*
 * Exports the rows of an assigned grid view to HTML, XML, Excel or text from a drop-down menu
 * button. Each menu item shows a save dialog that suggests a name built from ExportName and
 * today's date. If a name is chosen, the grid is written through the matching export provider, and
 * the user is then offered the choice to open the file with its associated application.
 * AssociatedGridView must be set before any export, and the control must sit on a form because the
 * export refreshes that form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HomeBase.Utilities;
using DevExpress.XtraExport;
using DevExpress.XtraGrid.Export;
using System.Diagnostics;

namespace HomeBase.UI.EditControls
{
	/// <summary>
	/// User control for exporting grid contents.  Also includes button
	/// </summary>
	public class ExportGridButton : DevExpress.XtraEditors.XtraUserControl
	{
		// private members
		private DevExpress.XtraGrid.Views.Grid.GridView _associatedGridView;
		/// <summary>
		/// Prefix of the suggested file name; when it is null, string.Format inserts nothing and
		/// the suggestion starts with a hyphen.
		/// </summary>
		private string _exportName;
		private DevExpress.XtraEditors.DropDownButton dropDownButton1;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		/// <summary>
		/// Attached to dropDownButton1 as its DropDownControl; holds the four export items.
		/// </summary>
		private DevExpress.XtraBars.PopupMenu exportMenu;
		private DevExpress.XtraBars.BarLargeButtonItem exportHTMLMenuItem;
		private DevExpress.XtraBars.BarLargeButtonItem exportXMLMenuItem;
		private DevExpress.XtraBars.BarLargeButtonItem exportXLSMenuItem;
		private DevExpress.XtraBars.BarLargeButtonItem exportTXTMenuItem;
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Constructor
		/// </summary>
		public ExportGridButton()
		{
			// The designer code already assigns these texts, and InitializeLocalizedText assigns
			// them again afterwards.
			InitializeComponent();

			InitializeLocalizedText();
		}

		private void InitializeLocalizedText()
		{
			this.dropDownButton1.Text = ResourceFiles.UserInterface.ExportGridButon_ExportGrid;
			this.exportHTMLMenuItem.Caption = ResourceFiles.UserInterface.ExportGridButon_Menu_ExportToHTML;
			this.exportXMLMenuItem.Caption = ResourceFiles.UserInterface.ExportGridButon_Menu_ExportToXML;
			this.exportXLSMenuItem.Caption = ResourceFiles.UserInterface.ExportGridButon_Menu_ExportToXLS;
			this.exportTXTMenuItem.Caption = ResourceFiles.UserInterface.ExportGridButon_Menu_ExportToTXT;
		}


		/// <summary>
		/// ExportTo dereferences this without a null check, so it must be assigned before a menu
		/// item is clicked.
		/// </summary>
		public DevExpress.XtraGrid.Views.Grid.GridView AssociatedGridView
		{
			get { return _associatedGridView; }
			set { _associatedGridView = value; }
		}
		public string ExportName
		{
			get { return _exportName; }
			set { _exportName = value; }
		}
		public string ExportButtonText
		{
			get { return this.dropDownButton1.Text; }
			set { this.dropDownButton1.Text = value; }
		}

		#region UI Event handlers
		private void OnExportHTMLClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			string fileName = ShowSaveFileDialog(ResourceFiles.UserInterface.ExportGridButon_HTMLDocument, ResourceFiles.UserInterface.ExportGridButon_HTMLDocument_Filter);

			// ShowSaveFileDialog returns an empty string on cancel, so nothing is exported or
			// opened.
			if (StringEval.HasValue(fileName))
			{
				ExportTo(new ExportHtmlProvider(fileName));
				OpenFile(fileName);
			}
		}

		private void OnExportXMLClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			string fileName = ShowSaveFileDialog(ResourceFiles.UserInterface.ExportGridButon_XMLDocument, ResourceFiles.UserInterface.ExportGridButon_XMLDocument_Filter);

			if (StringEval.HasValue(fileName))
			{
				ExportTo(new ExportXmlProvider(fileName));
				OpenFile(fileName);
			}
		}

		private void OnExportXLSClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			string fileName = ShowSaveFileDialog(ResourceFiles.UserInterface.ExportGridButon_MicrosoftExcelDocument, ResourceFiles.UserInterface.ExportGridButon_MicrosoftExcel_Filter);

			if (StringEval.HasValue(fileName))
			{
				ExportTo(new ExportXlsProvider(fileName));
				OpenFile(fileName);
			}
		}

		private void OnExportTXTClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			string fileName = ShowSaveFileDialog(ResourceFiles.UserInterface.ExportGridButon_TextDocument, ResourceFiles.UserInterface.ExportGridButon_TextDocument_FIlter);

			if (StringEval.HasValue(fileName))
			{
				ExportTo(new ExportTxtProvider(fileName));
				OpenFile(fileName);
			}
		}

		/// <summary>
		/// A Yes answer starts the file through the "Open" verb so its associated application
		/// handles it; any failure to start shows an error box and is not rethrown.
		/// </summary>
		private void OpenFile(string fileName)
		{
			if (DevExpress.XtraEditors.XtraMessageBox.Show(ResourceFiles.UserInterface.ExportGridButon_OpenFile, ResourceFiles.UserInterface.ExportGridButon_ExportTo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					Process process = new Process();
					process.StartInfo.FileName = fileName;
					process.StartInfo.Verb = "Open";
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					process.Start();
				}
				catch
				{
					DevExpress.XtraEditors.XtraMessageBox.Show(this, ResourceFiles.UserInterface.ExportGridButon_CannotFindSuitableApplication, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		#endregion

		private void ExportTo(IExportProvider provider)
		{
			using (WaitCursorHB wait = new WaitCursorHB())
			{
				// Repaints the form before the export runs on this thread; FindForm returns null
				// when the control is not on a form.
				this.FindForm().Refresh();

				BaseExportLink link = AssociatedGridView.CreateExportLink(provider);
				// Only a GridViewExportLink is configured and written; other link types export
				// nothing here.
				if (link is GridViewExportLink)
				{
					GridViewExportLink gridLink = (GridViewExportLink)link;
					gridLink.ExpandAll			= false;
					gridLink.ExportAll			= true;
					gridLink.ExportTo( true );
					// The provider is disposed after ExportTo returns, before OpenFile runs.
					provider.Dispose();
				}
			}
		}

		private string ShowSaveFileDialog(string title, string filter)
		{
			SaveFileDialog dialog = new SaveFileDialog();

			// setup default title
			string exportFileName = string.Format("{0}-{1}", ExportName, DateTime.Now.ToString("M-d-yyyy"));
			// The date part uses M-d-yyyy, so month and day have no leading zeros, giving names
			// such as Orders-M-d-yyyy.
			dialog.Title = string.Format(ResourceFiles.UserInterface.ExportGridButon_ExportToTitle, title);
			dialog.FileName = exportFileName;
			dialog.Filter = filter;

			// On OK the chosen path replaces the suggestion; any other result returns an empty
			// string, which callers treat as cancel.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				exportFileName = dialog.FileName;
				dialog.Dispose();
				return exportFileName;
			}
			else
				return "";
		}

		/// <summary>
		/// Clicking the main part of the button opens the same menu as the arrow.
		/// </summary>
		private void dropDownButton1_Click(object sender, EventArgs e)
		{
			this.dropDownButton1.ShowDropDown();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container owns exportMenu and barManager, so disposing it releases both.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
			this.exportMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.exportHTMLMenuItem = new DevExpress.XtraBars.BarLargeButtonItem();
			this.exportXMLMenuItem = new DevExpress.XtraBars.BarLargeButtonItem();
			this.exportXLSMenuItem = new DevExpress.XtraBars.BarLargeButtonItem();
			this.exportTXTMenuItem = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.exportMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			this.SuspendLayout();
			// 
			// dropDownButton1
			// 
			this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dropDownButton1.DropDownControl = this.exportMenu;
			this.dropDownButton1.Location = new System.Drawing.Point(0, 0);
			this.dropDownButton1.Name = "dropDownButton1";
			this.dropDownButton1.Size = new System.Drawing.Size(122, 22);
			this.dropDownButton1.TabIndex = 0;
			this.dropDownButton1.Text = ResourceFiles.UserInterface.ExportGridButon_ExportGrid;
			this.dropDownButton1.Click += new System.EventHandler(this.dropDownButton1_Click);
			// 
			// exportMenu
			// 
			this.exportMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.exportHTMLMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportXMLMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportXLSMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportTXTMenuItem)});
			this.exportMenu.Manager = this.barManager;
			this.exportMenu.Name = "exportMenu";
			// 
			// exportHTMLMenuItem
			// 
			this.exportHTMLMenuItem.Caption = ResourceFiles.UserInterface.ExportGridButon_Menu_ExportToHTML;
			this.exportHTMLMenuItem.Id = 0;
			this.exportHTMLMenuItem.Name = "exportHTMLMenuItem";
			this.exportHTMLMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportHTMLClicked);
			// 
			// exportXMLMenuItem
			// 
			this.exportXMLMenuItem.Caption = ResourceFiles.UserInterface.ExportGridButon_Menu_ExportToXML;
			this.exportXMLMenuItem.Id = 1;
			this.exportXMLMenuItem.Name = "exportXMLMenuItem";
			this.exportXMLMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportXMLClicked);
			// 
			// exportXLSMenuItem
			// 
			this.exportXLSMenuItem.Caption = ResourceFiles.UserInterface.ExportGridButon_Menu_ExportToXLS;
			this.exportXLSMenuItem.Id = 2;
			this.exportXLSMenuItem.Name = "exportXLSMenuItem";
			this.exportXLSMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportXLSClicked);
			// 
			// exportTXTMenuItem
			// 
			this.exportTXTMenuItem.Caption = ResourceFiles.UserInterface.ExportGridButon_Menu_ExportToTXT;
			this.exportTXTMenuItem.Id = 3;
			this.exportTXTMenuItem.Name = "exportTXTMenuItem";
			this.exportTXTMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportTXTClicked);
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowMoveBarOnToolbar = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.exportHTMLMenuItem,
            this.exportXMLMenuItem,
            this.exportXLSMenuItem,
            this.exportTXTMenuItem});
			this.barManager.MaxItemId = 4;
			// 
			// ExportGridButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dropDownButton1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ExportGridButton";
			this.Size = new System.Drawing.Size(122, 22);
			((System.ComponentModel.ISupportInitialize)(this.exportMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
