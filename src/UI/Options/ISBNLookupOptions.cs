/*
 * Options panel where the user picks which book fields an ISBN lookup may fill in, and whether
 * existing values are kept. Nothing is read from settings until LoadOptions runs. LoadOptions
 * gives each field checkbox a field key in its Tag, a caption and a stored checked state. After
 * that, every toggle saves a per-field bool setting, keyed by
 * SettingsService.MakeStickyISBNLookupSetting. The protect checkbox reads and writes its own key,
 * "isbnlookup.overwriteprotect".
 */
using DevExpress.XtraEditors;
using System;
using HomeBase;
using HomeBase.Utilities;
using HomeBase.DomainModel;

namespace HomeBase.UI.Options {
	public class ISBNLookupOptions : XtraUserControl {
		private DevExpress.XtraLayout.LayoutControl layoutControl2;
		private DevExpress.XtraEditors.CheckEdit includeISBNCheck;
		private DevExpress.XtraEditors.CheckEdit includePublisherNameCheck;
		private DevExpress.XtraEditors.CheckEdit includeKeywordsCheck;
		private DevExpress.XtraEditors.CheckEdit includeLanguageCheck;
		private DevExpress.XtraEditors.CheckEdit includeTitleCheck;
		private DevExpress.XtraEditors.CheckEdit includePageCountCheck;
		private DevExpress.XtraEditors.CheckEdit includeAuthorCheck;
		private DevExpress.XtraEditors.CheckEdit includeVolumeCheck;
		private DevExpress.XtraEditors.CheckEdit includePublisherYearCheck;
		private DevExpress.XtraEditors.CheckEdit includePublisherPlaceCheck;
		private DevExpress.XtraEditors.CheckEdit includeEditionCheck;
		private DevExpress.XtraEditors.CheckEdit includeIllustratorCheck;
		private DevExpress.XtraEditors.CheckEdit includeBindingCheck;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem isbnLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem titleLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem authorLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem publisherLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem publisherYearLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem publisherCityLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem keywordsLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem languageLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem pageCountLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem volumeLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem bindingLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem editionLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem illustratorLayoutItem;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		/// <summary>
		/// The designer starts this checked, which matches the default LoadOptions applies when
		/// nothing is stored.
		/// </summary>
		private CheckEdit checkEditDontOverwrite;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
			this.checkEditDontOverwrite = new DevExpress.XtraEditors.CheckEdit();
			this.includeISBNCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includePublisherNameCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includeKeywordsCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includeLanguageCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includeTitleCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includePageCountCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includeAuthorCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includeVolumeCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includePublisherYearCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includePublisherPlaceCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includeEditionCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includeIllustratorCheck = new DevExpress.XtraEditors.CheckEdit();
			this.includeBindingCheck = new DevExpress.XtraEditors.CheckEdit();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.isbnLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.titleLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.authorLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.publisherLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.publisherYearLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.publisherCityLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.keywordsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.languageLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.pageCountLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.volumeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.bindingLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.editionLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.illustratorLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
			this.layoutControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDontOverwrite.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeISBNCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includePublisherNameCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeKeywordsCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeLanguageCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeTitleCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includePageCountCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeAuthorCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeVolumeCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includePublisherYearCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includePublisherPlaceCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeEditionCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeIllustratorCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeBindingCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.isbnLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.titleLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.authorLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.publisherLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.publisherYearLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.publisherCityLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.keywordsLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.languageLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pageCountLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.volumeLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editionLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.illustratorLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl2
			// 
			this.layoutControl2.AllowCustomizationMenu = false;
			this.layoutControl2.Controls.Add(this.checkEditDontOverwrite);
			this.layoutControl2.Controls.Add(this.includeISBNCheck);
			this.layoutControl2.Controls.Add(this.includePublisherNameCheck);
			this.layoutControl2.Controls.Add(this.includeKeywordsCheck);
			this.layoutControl2.Controls.Add(this.includeLanguageCheck);
			this.layoutControl2.Controls.Add(this.includeTitleCheck);
			this.layoutControl2.Controls.Add(this.includePageCountCheck);
			this.layoutControl2.Controls.Add(this.includeAuthorCheck);
			this.layoutControl2.Controls.Add(this.includeVolumeCheck);
			this.layoutControl2.Controls.Add(this.includePublisherYearCheck);
			this.layoutControl2.Controls.Add(this.includePublisherPlaceCheck);
			this.layoutControl2.Controls.Add(this.includeEditionCheck);
			this.layoutControl2.Controls.Add(this.includeBindingCheck);
			this.layoutControl2.Controls.Add(this.includeIllustratorCheck);
			this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl2.Location = new System.Drawing.Point(0, 0);
			this.layoutControl2.Name = "layoutControl2";
			this.layoutControl2.Root = this.layoutControlGroup3;
			this.layoutControl2.Size = new System.Drawing.Size(687, 302);
			this.layoutControl2.TabIndex = 2;
			this.layoutControl2.Text = "layoutControl2";
			// 
			// checkEditDontOverwrite
			// 
			this.checkEditDontOverwrite.EditValue = true;
			this.checkEditDontOverwrite.Location = new System.Drawing.Point(7, 241);
			this.checkEditDontOverwrite.Name = "checkEditDontOverwrite";
			this.checkEditDontOverwrite.Properties.Caption = ResourceFiles.UserInterface.Options_ISBNLookup_ProtectExistingValues;
			this.checkEditDontOverwrite.Size = new System.Drawing.Size(674, 19);
			this.checkEditDontOverwrite.StyleController = this.layoutControl2;
			this.checkEditDontOverwrite.TabIndex = 4;
			this.checkEditDontOverwrite.CheckedChanged += new System.EventHandler( this.OnProtectExistingValuesChecked );
			// 
			// includeISBNCheck
			// 
			this.includeISBNCheck.Location = new System.Drawing.Point(10, 28);
			this.includeISBNCheck.Name = "includeISBNCheck";
			this.includeISBNCheck.Properties.Caption = "ISBN:";
			this.includeISBNCheck.Size = new System.Drawing.Size(317, 19);
			this.includeISBNCheck.StyleController = this.layoutControl2;
			this.includeISBNCheck.TabIndex = 7;
			this.includeISBNCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includePublisherNameCheck
			// 
			this.includePublisherNameCheck.Location = new System.Drawing.Point(10, 118);
			this.includePublisherNameCheck.Name = "includePublisherNameCheck";
			this.includePublisherNameCheck.Properties.Caption = "Publisher Name:";
			this.includePublisherNameCheck.Size = new System.Drawing.Size(317, 19);
			this.includePublisherNameCheck.StyleController = this.layoutControl2;
			this.includePublisherNameCheck.TabIndex = 10;
			this.includePublisherNameCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includeKeywordsCheck
			// 
			this.includeKeywordsCheck.Location = new System.Drawing.Point(356, 178);
			this.includeKeywordsCheck.Name = "includeKeywordsCheck";
			this.includeKeywordsCheck.Properties.Caption = "Keywords:";
			this.includeKeywordsCheck.Size = new System.Drawing.Size(322, 19);
			this.includeKeywordsCheck.StyleController = this.layoutControl2;
			this.includeKeywordsCheck.TabIndex = 23;
			this.includeKeywordsCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includeLanguageCheck
			// 
			this.includeLanguageCheck.Location = new System.Drawing.Point(356, 148);
			this.includeLanguageCheck.Name = "includeLanguageCheck";
			this.includeLanguageCheck.Properties.Caption = "Book Language:";
			this.includeLanguageCheck.Size = new System.Drawing.Size(322, 19);
			this.includeLanguageCheck.StyleController = this.layoutControl2;
			this.includeLanguageCheck.TabIndex = 22;
			this.includeLanguageCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includeTitleCheck
			// 
			this.includeTitleCheck.Location = new System.Drawing.Point(10, 58);
			this.includeTitleCheck.Name = "includeTitleCheck";
			this.includeTitleCheck.Properties.Caption = "Title:";
			this.includeTitleCheck.Size = new System.Drawing.Size(317, 19);
			this.includeTitleCheck.StyleController = this.layoutControl2;
			this.includeTitleCheck.TabIndex = 8;
			this.includeTitleCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includePageCountCheck
			// 
			this.includePageCountCheck.Location = new System.Drawing.Point(356, 118);
			this.includePageCountCheck.Name = "includePageCountCheck";
			this.includePageCountCheck.Properties.Caption = "Page Count:";
			this.includePageCountCheck.Size = new System.Drawing.Size(322, 19);
			this.includePageCountCheck.StyleController = this.layoutControl2;
			this.includePageCountCheck.TabIndex = 21;
			this.includePageCountCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includeAuthorCheck
			// 
			this.includeAuthorCheck.Location = new System.Drawing.Point(10, 88);
			this.includeAuthorCheck.Name = "includeAuthorCheck";
			this.includeAuthorCheck.Properties.Caption = "Author:";
			this.includeAuthorCheck.Size = new System.Drawing.Size(317, 19);
			this.includeAuthorCheck.StyleController = this.layoutControl2;
			this.includeAuthorCheck.TabIndex = 9;
			this.includeAuthorCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includeVolumeCheck
			// 
			this.includeVolumeCheck.Location = new System.Drawing.Point(356, 88);
			this.includeVolumeCheck.Name = "includeVolumeCheck";
			this.includeVolumeCheck.Properties.Caption = "Volume:";
			this.includeVolumeCheck.Size = new System.Drawing.Size(322, 19);
			this.includeVolumeCheck.StyleController = this.layoutControl2;
			this.includeVolumeCheck.TabIndex = 20;
			this.includeVolumeCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includePublisherYearCheck
			// 
			this.includePublisherYearCheck.Location = new System.Drawing.Point(10, 148);
			this.includePublisherYearCheck.Name = "includePublisherYearCheck";
			this.includePublisherYearCheck.Properties.Caption = "Publisher Year:";
			this.includePublisherYearCheck.Size = new System.Drawing.Size(317, 19);
			this.includePublisherYearCheck.StyleController = this.layoutControl2;
			this.includePublisherYearCheck.TabIndex = 11;
			this.includePublisherYearCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includePublisherPlaceCheck
			// 
			this.includePublisherPlaceCheck.Location = new System.Drawing.Point(10, 178);
			this.includePublisherPlaceCheck.Name = "includePublisherPlaceCheck";
			this.includePublisherPlaceCheck.Properties.Caption = "Publisher Place:";
			this.includePublisherPlaceCheck.Size = new System.Drawing.Size(317, 19);
			this.includePublisherPlaceCheck.StyleController = this.layoutControl2;
			this.includePublisherPlaceCheck.TabIndex = 12;
			this.includePublisherPlaceCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includeEditionCheck
			// 
			this.includeEditionCheck.Location = new System.Drawing.Point(356, 28);
			this.includeEditionCheck.Name = "includeEditionCheck";
			this.includeEditionCheck.Properties.Caption = "Edition:";
			this.includeEditionCheck.Size = new System.Drawing.Size(322, 19);
			this.includeEditionCheck.StyleController = this.layoutControl2;
			this.includeEditionCheck.TabIndex = 18;
			this.includeEditionCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includeIllustratorCheck
			// 
			this.includeIllustratorCheck.Location = new System.Drawing.Point(10, 208);
			this.includeIllustratorCheck.Name = "includeIllustratorCheck";
			this.includeIllustratorCheck.Properties.Caption = "Illustrator:";
			this.includeIllustratorCheck.Size = new System.Drawing.Size(317, 19);
			this.includeIllustratorCheck.StyleController = this.layoutControl2;
			this.includeIllustratorCheck.TabIndex = 16;
			this.includeIllustratorCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// includeBindingCheck
			// 
			this.includeBindingCheck.Location = new System.Drawing.Point(356, 58);
			this.includeBindingCheck.Name = "includeBindingCheck";
			this.includeBindingCheck.Properties.Caption = "Binding:";
			this.includeBindingCheck.Size = new System.Drawing.Size(322, 19);
			this.includeBindingCheck.StyleController = this.layoutControl2;
			this.includeBindingCheck.TabIndex = 17;
			this.includeBindingCheck.CheckedChanged += new System.EventHandler(this.OnFieldCheckedChanged);
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlItem1});
			this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Size = new System.Drawing.Size(687, 302);
			this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup3.Text = "layoutControlGroup3";
			this.layoutControlGroup3.TextVisible = false;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = ResourceFiles.UserInterface.Options_ISBNLookup_FieldsToPopulate;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.isbnLayoutItem,
            this.titleLayoutItem,
            this.authorLayoutItem,
            this.publisherLayoutItem,
            this.publisherYearLayoutItem,
            this.publisherCityLayoutItem,
            this.keywordsLayoutItem,
            this.languageLayoutItem,
            this.pageCountLayoutItem,
            this.volumeLayoutItem,
            this.bindingLayoutItem,
            this.editionLayoutItem,
            this.emptySpaceItem3,
            this.illustratorLayoutItem});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(685, 234);
			this.layoutControlGroup1.Text = ResourceFiles.UserInterface.Options_ISBNLookup_FieldsToPopulate;
			// 
			// isbnLayoutItem
			// 
			this.isbnLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.isbnLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.isbnLayoutItem.Control = this.includeISBNCheck;
			this.isbnLayoutItem.CustomizationFormText = "layoutControlItem5";
			this.isbnLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.isbnLayoutItem.Name = "isbnLayoutItem";
			this.isbnLayoutItem.Size = new System.Drawing.Size(328, 30);
			this.isbnLayoutItem.Text = "isbnLayoutItem";
			this.isbnLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.isbnLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.isbnLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.isbnLayoutItem.TextToControlDistance = 0;
			this.isbnLayoutItem.TextVisible = false;
			// 
			// titleLayoutItem
			// 
			this.titleLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.titleLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.titleLayoutItem.Control = this.includeTitleCheck;
			this.titleLayoutItem.CustomizationFormText = "layoutControlItem10";
			this.titleLayoutItem.Location = new System.Drawing.Point(0, 30);
			this.titleLayoutItem.Name = "titleLayoutItem";
			this.titleLayoutItem.Size = new System.Drawing.Size(328, 30);
			this.titleLayoutItem.Text = "N/A";
			this.titleLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.titleLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.titleLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.titleLayoutItem.TextToControlDistance = 0;
			this.titleLayoutItem.TextVisible = false;
			// 
			// authorLayoutItem
			// 
			this.authorLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.authorLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.authorLayoutItem.Control = this.includeAuthorCheck;
			this.authorLayoutItem.CustomizationFormText = "layoutControlItem11";
			this.authorLayoutItem.Location = new System.Drawing.Point(0, 60);
			this.authorLayoutItem.Name = "authorLayoutItem";
			this.authorLayoutItem.Size = new System.Drawing.Size(328, 30);
			this.authorLayoutItem.Text = "N/A";
			this.authorLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.authorLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.authorLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.authorLayoutItem.TextToControlDistance = 0;
			this.authorLayoutItem.TextVisible = false;
			// 
			// publisherLayoutItem
			// 
			this.publisherLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.publisherLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.publisherLayoutItem.Control = this.includePublisherNameCheck;
			this.publisherLayoutItem.CustomizationFormText = "layoutControlItem12";
			this.publisherLayoutItem.Location = new System.Drawing.Point(0, 90);
			this.publisherLayoutItem.Name = "publisherLayoutItem";
			this.publisherLayoutItem.Size = new System.Drawing.Size(328, 30);
			this.publisherLayoutItem.Text = "N/A";
			this.publisherLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.publisherLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.publisherLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.publisherLayoutItem.TextToControlDistance = 0;
			this.publisherLayoutItem.TextVisible = false;
			// 
			// publisherYearLayoutItem
			// 
			this.publisherYearLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.publisherYearLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.publisherYearLayoutItem.Control = this.includePublisherYearCheck;
			this.publisherYearLayoutItem.CustomizationFormText = "layoutControlItem13";
			this.publisherYearLayoutItem.Location = new System.Drawing.Point(0, 120);
			this.publisherYearLayoutItem.Name = "publisherYearLayoutItem";
			this.publisherYearLayoutItem.Size = new System.Drawing.Size(328, 30);
			this.publisherYearLayoutItem.Text = "N/A";
			this.publisherYearLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.publisherYearLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.publisherYearLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.publisherYearLayoutItem.TextToControlDistance = 0;
			this.publisherYearLayoutItem.TextVisible = false;
			// 
			// publisherCityLayoutItem
			// 
			this.publisherCityLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.publisherCityLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.publisherCityLayoutItem.Control = this.includePublisherPlaceCheck;
			this.publisherCityLayoutItem.CustomizationFormText = "layoutControlItem14";
			this.publisherCityLayoutItem.Location = new System.Drawing.Point(0, 150);
			this.publisherCityLayoutItem.Name = "publisherCityLayoutItem";
			this.publisherCityLayoutItem.Size = new System.Drawing.Size(328, 30);
			this.publisherCityLayoutItem.Text = "N/A";
			this.publisherCityLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.publisherCityLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.publisherCityLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.publisherCityLayoutItem.TextToControlDistance = 0;
			this.publisherCityLayoutItem.TextVisible = false;
			// 
			// keywordsLayoutItem
			// 
			this.keywordsLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.keywordsLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.keywordsLayoutItem.Control = this.includeKeywordsCheck;
			this.keywordsLayoutItem.CustomizationFormText = "layoutControlItem23";
			this.keywordsLayoutItem.Location = new System.Drawing.Point(346, 150);
			this.keywordsLayoutItem.Name = "keywordsLayoutItem";
			this.keywordsLayoutItem.Size = new System.Drawing.Size(333, 60);
			this.keywordsLayoutItem.Text = "N/A";
			this.keywordsLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.keywordsLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.keywordsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.keywordsLayoutItem.TextToControlDistance = 0;
			this.keywordsLayoutItem.TextVisible = false;
			// 
			// languageLayoutItem
			// 
			this.languageLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.languageLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.languageLayoutItem.Control = this.includeLanguageCheck;
			this.languageLayoutItem.CustomizationFormText = "layoutControlItem22";
			this.languageLayoutItem.Location = new System.Drawing.Point(346, 120);
			this.languageLayoutItem.Name = "languageLayoutItem";
			this.languageLayoutItem.Size = new System.Drawing.Size(333, 30);
			this.languageLayoutItem.Text = "N/A";
			this.languageLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.languageLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.languageLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.languageLayoutItem.TextToControlDistance = 0;
			this.languageLayoutItem.TextVisible = false;
			// 
			// pageCountLayoutItem
			// 
			this.pageCountLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.pageCountLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.pageCountLayoutItem.Control = this.includePageCountCheck;
			this.pageCountLayoutItem.CustomizationFormText = "layoutControlItem21";
			this.pageCountLayoutItem.Location = new System.Drawing.Point(346, 90);
			this.pageCountLayoutItem.Name = "pageCountLayoutItem";
			this.pageCountLayoutItem.Size = new System.Drawing.Size(333, 30);
			this.pageCountLayoutItem.Text = "N/A";
			this.pageCountLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.pageCountLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.pageCountLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.pageCountLayoutItem.TextToControlDistance = 0;
			this.pageCountLayoutItem.TextVisible = false;
			// 
			// volumeLayoutItem
			// 
			this.volumeLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.volumeLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.volumeLayoutItem.Control = this.includeVolumeCheck;
			this.volumeLayoutItem.CustomizationFormText = "layoutControlItem20";
			this.volumeLayoutItem.Location = new System.Drawing.Point(346, 60);
			this.volumeLayoutItem.Name = "volumeLayoutItem";
			this.volumeLayoutItem.Size = new System.Drawing.Size(333, 30);
			this.volumeLayoutItem.Text = "N/A";
			this.volumeLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.volumeLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.volumeLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.volumeLayoutItem.TextToControlDistance = 0;
			this.volumeLayoutItem.TextVisible = false;
			// 
			// bindingLayoutItem
			// 
			this.bindingLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.bindingLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.bindingLayoutItem.Control = this.includeBindingCheck;
			this.bindingLayoutItem.CustomizationFormText = "layoutControlItem18";
			this.bindingLayoutItem.Location = new System.Drawing.Point(346, 30);
			this.bindingLayoutItem.Name = "bindingLayoutItem";
			this.bindingLayoutItem.Size = new System.Drawing.Size(333, 30);
			this.bindingLayoutItem.Text = "N/A";
			this.bindingLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.bindingLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.bindingLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.bindingLayoutItem.TextToControlDistance = 0;
			this.bindingLayoutItem.TextVisible = false;
			// 
			// editionLayoutItem
			// 
			this.editionLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.editionLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.editionLayoutItem.Control = this.includeEditionCheck;
			this.editionLayoutItem.CustomizationFormText = "layoutControlItem19";
			this.editionLayoutItem.Location = new System.Drawing.Point(346, 0);
			this.editionLayoutItem.Name = "editionLayoutItem";
			this.editionLayoutItem.Size = new System.Drawing.Size(333, 30);
			this.editionLayoutItem.Text = "N/A";
			this.editionLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.editionLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.editionLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.editionLayoutItem.TextToControlDistance = 0;
			this.editionLayoutItem.TextVisible = false;
			// 
			// illustratorLayoutItem
			// 
			this.illustratorLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.illustratorLayoutItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.illustratorLayoutItem.Control = this.includeIllustratorCheck;
			this.illustratorLayoutItem.CustomizationFormText = "layoutControlItem17";
			this.illustratorLayoutItem.Location = new System.Drawing.Point(0, 180);
			this.illustratorLayoutItem.Name = "illustratorLayoutItem";
			this.illustratorLayoutItem.Size = new System.Drawing.Size(328, 30);
			this.illustratorLayoutItem.Text = "N/A";
			this.illustratorLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.illustratorLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
			this.illustratorLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.illustratorLayoutItem.TextToControlDistance = 0;
			this.illustratorLayoutItem.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new System.Drawing.Point(328, 0);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(18, 210);
			this.emptySpaceItem3.Text = "emptySpaceItem3";
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.checkEditDontOverwrite;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 234);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(685, 66);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// ISBNLookupOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl2);
			this.Name = "ISBNLookupOptions";
			this.Size = new System.Drawing.Size(687, 302);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
			this.layoutControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditDontOverwrite.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeISBNCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includePublisherNameCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeKeywordsCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeLanguageCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeTitleCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includePageCountCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeAuthorCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeVolumeCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includePublisherYearCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includePublisherPlaceCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeEditionCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeIllustratorCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeBindingCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.isbnLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.titleLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.authorLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.publisherLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.publisherYearLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.publisherCityLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.keywordsLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.languageLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pageCountLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.volumeLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editionLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.illustratorLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// InitializeComponent must run first, because InitializeLocalizedText writes into the
		/// controls it creates.
		/// </summary>
		public ISBNLookupOptions() {
			InitializeComponent();
			// Assign the localized text...
			InitializeLocalizedText();
		}

		/// <summary>
		/// Resets the two resource-based captions at run time, after the designer assignments.
		/// </summary>
		private void InitializeLocalizedText() {
			this.checkEditDontOverwrite.Properties.Caption = ResourceFiles.UserInterface.Options_ISBNLookup_ProtectExistingValues;
			this.layoutControlGroup1.CustomizationFormText = this.layoutControlGroup1.Text = ResourceFiles.UserInterface.Options_ISBNLookup_FieldsToPopulate;
		}

		/// <summary>
		/// All thirteen field checkboxes share this handler, and the Tag tells it which field
		/// changed.
		/// </summary>
		private void OnFieldCheckedChanged( object sender, EventArgs args ) {
			if (sender is CheckEdit) {
				CheckEdit checkbox = (CheckEdit)sender;

				// The Tag is null until InitializeCheckBox runs, so any check change before
				// LoadOptions saves nothing. An empty Tag is also ignored.
				if (checkbox.Tag != null && checkbox.Tag.ToString().HasValue()) {
					string fieldName = checkbox.Tag.ToString();
					// Save.
					string setting = SettingsService.MakeStickyISBNLookupSetting( fieldName );
					HomeBaseApp.Model.Settings.SetBoolSetting( setting, checkbox.Checked );

				}
			}
		}

		/// <summary>
		/// The field checkboxes are loaded before the protect checkbox, but the two groups use
		/// separate keys, so the order does not change the result.
		/// </summary>
		public void LoadOptions() {
			InitializeFieldCheckBoxes();

			// "Don't Overwrite Existing Values" checkbox, default ON.
			this.checkEditDontOverwrite.Checked = HomeBaseApp.Model.Settings.GetBoolValueOrDefault("isbnlookup.overwriteprotect", true);
		}

		/// <summary>
		/// If no value is stored for the field, this returns true, so a field is checked and
		/// populated by default.
		/// </summary>
		private bool GetFieldCheckedSetting(string fieldName) {
			string setting = SettingsService.MakeStickyISBNLookupSetting( fieldName );
			bool checkedSetting = HomeBaseApp.Model.Settings.GetBoolValueOrDefault( setting, true );
			return checkedSetting;
		}

		/// <summary>
		/// The Tag is set before Checked on purpose. When Checked changes, for example from
		/// unchecked to a stored true, OnFieldCheckedChanged already sees the field key and saves
		/// the value under the same key it was read from.
		/// </summary>
		private void InitializeCheckBox(CheckEdit checkBox, string fieldName, string displayText) {
			checkBox.Tag = fieldName;
			checkBox.Text = displayText;
			checkBox.Checked = GetFieldCheckedSetting( fieldName );
		}

		private void InitializeFieldCheckBoxes() {
			// Each Tag string is the key both read and written for that field. Renaming one makes
			// it read a different key, which starts unchecked-by-nothing and so reports true until
			// the user saves a choice.
			InitializeCheckBox( this.includeISBNCheck, "PrimaryIdent", ResourceFiles.FieldNames.ISBN );
			InitializeCheckBox( this.includePublisherNameCheck, "MfgName", ResourceFiles.FieldNames.ISBNLookup_PublisherName );
			InitializeCheckBox( this.includeKeywordsCheck, "Keywords", ResourceFiles.FieldNames.Keywords );
			InitializeCheckBox( this.includeLanguageCheck, "Language", ResourceFiles.FieldNames.Language );
			InitializeCheckBox( this.includeTitleCheck, "PrimaryName", ResourceFiles.FieldNames.Title );
			InitializeCheckBox( this.includePageCountCheck, "PageCount", ResourceFiles.FieldNames.ISBNLookup_PageCount );
			InitializeCheckBox( this.includeAuthorCheck, "PrimaryCreator", ResourceFiles.FieldNames.Author );
			InitializeCheckBox( this.includeVolumeCheck, "Volume", ResourceFiles.FieldNames.Volume );
			InitializeCheckBox( this.includePublisherYearCheck, "MfgYear", ResourceFiles.FieldNames.ISBNLookup_PublisherYear );
			InitializeCheckBox( this.includePublisherPlaceCheck, "MfgPlace", ResourceFiles.FieldNames.ISBNLookup_PublisherPlace );
			InitializeCheckBox( this.includeEditionCheck, "Edition", ResourceFiles.FieldNames.Edition );
			InitializeCheckBox( this.includeIllustratorCheck, "Illustrator", ResourceFiles.FieldNames.Illustrator );
			InitializeCheckBox( this.includeBindingCheck, "BindingType", ResourceFiles.FieldNames.Binding );
		}

		/// <summary>
		/// This key must match the literal that LoadOptions reads, or the saved choice would not
		/// load back.
		/// </summary>
		private void OnProtectExistingValuesChecked( object sender, EventArgs e ) {
			HomeBaseApp.Model.Settings.SetBoolSetting("isbnlookup.overwriteprotect", this.checkEditDontOverwrite.Checked);
		}
	}
}
