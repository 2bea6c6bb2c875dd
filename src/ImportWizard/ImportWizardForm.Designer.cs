namespace HomeBase.ImportWizard {
  using System;
  using System.IO;
  using System.Drawing;
  using System.Data;
  using System.ComponentModel;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using DevExpress.XtraGrid;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Data;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraGrid.Views.Grid;  

  using HomeBase.ConversionEngine;

  public partial class ImportWizardForm : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// Page order comes from each page's NextPage and PreviousPage links, not from the order pages
    /// are added to the wizard's Controls.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWizardForm));
      this.wizard = new Divelements.WizardFramework.Wizard();
      this.introductionPage1 = new Divelements.WizardFramework.IntroductionPage();
      this.importFileTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
      this.dataOptionsPage = new Divelements.WizardFramework.WizardPage();
      this.label12 = new DevExpress.XtraEditors.LabelControl();
      this.label11 = new DevExpress.XtraEditors.LabelControl();
      this.customButton = new DevExpress.XtraEditors.CheckEdit();
      this.typicalButton = new DevExpress.XtraEditors.CheckEdit();
      this.label10 = new DevExpress.XtraEditors.LabelControl();
      this.IDsChoicePage = new Divelements.WizardFramework.WizardPage();
      this.label14 = new DevExpress.XtraEditors.LabelControl();
      this.newIDsButton = new DevExpress.XtraEditors.CheckEdit();
      this.fileIDsButton = new DevExpress.XtraEditors.CheckEdit();
      this.label13 = new DevExpress.XtraEditors.LabelControl();
      this.mergeorzapPage = new Divelements.WizardFramework.WizardPage();
      this.label16 = new DevExpress.XtraEditors.LabelControl();
      this.purgeNoButton = new DevExpress.XtraEditors.CheckEdit();
      this.purgeYesButton = new DevExpress.XtraEditors.CheckEdit();
      this.label15 = new DevExpress.XtraEditors.LabelControl();
      this.optionConfirmationPage = new Divelements.WizardFramework.WizardPage();
      this.dataOptionsGrid = new DevExpress.XtraGrid.GridControl();
      this.gridView18 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.label45 = new DevExpress.XtraEditors.LabelControl();
      this.label21 = new DevExpress.XtraEditors.LabelControl();
      this.optionConfImportPage = new Divelements.WizardFramework.WizardPage();
      this.dataOptionsImporting = new DevExpress.XtraGrid.GridControl();
      this.gridView19 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.importFileProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
      this.importingLabel = new DevExpress.XtraEditors.LabelControl();
      this.label22 = new DevExpress.XtraEditors.LabelControl();
      this.finishPage1 = new Divelements.WizardFramework.FinishPage();
      this.HBFileLocationPage = new Divelements.WizardFramework.WizardPage();
      this.HBDFileBrowseButton = new DevExpress.XtraEditors.SimpleButton();
      this.label8 = new DevExpress.XtraEditors.LabelControl();
      this.HBFileLocationText = new DevExpress.XtraEditors.TextEdit();
      this.formatPage2 = new Divelements.WizardFramework.WizardPage();
      this.resultLabel = new DevExpress.XtraEditors.LabelControl();
      this.label3 = new DevExpress.XtraEditors.LabelControl();
      this.fileReadProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
      this.CustomFormatPage3 = new Divelements.WizardFramework.WizardPage();
      this.customFormatGrid = new DevExpress.XtraGrid.GridControl();
      this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.numFieldsLabel = new DevExpress.XtraEditors.LabelControl();
      this.numFieldsUpDown = new DevExpress.XtraEditors.SpinEdit();
      this.fieldOrderLabel = new DevExpress.XtraEditors.LabelControl();
      this.CustomFormatPage4 = new Divelements.WizardFramework.WizardPage();
      this.customFormatReadProgress = new DevExpress.XtraEditors.ProgressBarControl();
      this.label44 = new DevExpress.XtraEditors.LabelControl();
      this.CustomFormatPage2 = new Divelements.WizardFramework.WizardPage();
      this.commaDelimButton = new DevExpress.XtraEditors.CheckEdit();
      this.tabDelimButton = new DevExpress.XtraEditors.CheckEdit();
      this.pipeDelimButton = new DevExpress.XtraEditors.CheckEdit();
      this.tildeDelimButton = new DevExpress.XtraEditors.CheckEdit();
      this.label42 = new DevExpress.XtraEditors.LabelControl();
      this.CustomFormatPage1 = new Divelements.WizardFramework.WizardPage();
      this.label41 = new DevExpress.XtraEditors.LabelControl();
      this.fieldHeadersYes = new DevExpress.XtraEditors.CheckEdit();
      this.fieldHeadersNo = new DevExpress.XtraEditors.CheckEdit();
      this.customFileOrientationPage = new Divelements.WizardFramework.WizardPage();
      this.endOtherTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.startOtherTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.endOtherCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.endBlankLineCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.verticalFileCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.horizontalFileCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.startOtherCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.startBlankLineCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.mapSignaturePage = new Divelements.WizardFramework.WizardPage();
      this.signatureMapGrid = new DevExpress.XtraGrid.GridControl();
      this.gridView17 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.label37 = new DevExpress.XtraEditors.LabelControl();
      this.label39 = new DevExpress.XtraEditors.LabelControl();
      this.mapPrintingPage = new Divelements.WizardFramework.WizardPage();
      this.printingMapGrid = new DevExpress.XtraGrid.GridControl();
      this.gridView16 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.label19 = new DevExpress.XtraEditors.LabelControl();
      this.label36 = new DevExpress.XtraEditors.LabelControl();
      this.mapEditionPage = new Divelements.WizardFramework.WizardPage();
      this.editionMapGrid = new DevExpress.XtraGrid.GridControl();
      this.gridView15 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.label33 = new DevExpress.XtraEditors.LabelControl();
      this.label35 = new DevExpress.XtraEditors.LabelControl();
      this.mapJacketConditionPage = new Divelements.WizardFramework.WizardPage();
      this.jacketConditionMapGrid = new DevExpress.XtraGrid.GridControl();
      this.gridView14 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.label30 = new DevExpress.XtraEditors.LabelControl();
      this.label32 = new DevExpress.XtraEditors.LabelControl();
      this.mapBookConditionPage = new Divelements.WizardFramework.WizardPage();
      this.bookConditionMapGrid = new DevExpress.XtraGrid.GridControl();
      this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.label27 = new DevExpress.XtraEditors.LabelControl();
      this.label29 = new DevExpress.XtraEditors.LabelControl();
      this.MapBindingPage = new Divelements.WizardFramework.WizardPage();
      this.bindingMapGrid = new DevExpress.XtraGrid.GridControl();
      this.gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.label26 = new DevExpress.XtraEditors.LabelControl();
      this.label24 = new DevExpress.XtraEditors.LabelControl();
      this.HBFileLocationPage2 = new Divelements.WizardFramework.WizardPage();
      this.label1 = new DevExpress.XtraEditors.LabelControl();
      this.fileReadHBProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
      this.HBDFileBrowseButton2 = new DevExpress.XtraEditors.SimpleButton();
      this.label18 = new DevExpress.XtraEditors.LabelControl();
      this.HBFileLocationText2 = new DevExpress.XtraEditors.TextEdit();
      this.importHBDataPage = new Divelements.WizardFramework.WizardPage();
      this.cancelHBImportButton = new DevExpress.XtraEditors.SimpleButton();
      this.importProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
      this.importHBFileLabel = new DevExpress.XtraEditors.LabelControl();
      this.filetoImportPage = new Divelements.WizardFramework.WizardPage();
      this.browseButton = new DevExpress.XtraEditors.SimpleButton();
      this.label6 = new DevExpress.XtraEditors.LabelControl();
      this.importFileTextBox = new DevExpress.XtraEditors.TextEdit();
      this.formattoImportPage = new Divelements.WizardFramework.WizardPage();
      this.customFormatButton = new DevExpress.XtraEditors.CheckEdit();
      this.knownFormatButton = new DevExpress.XtraEditors.CheckEdit();
      this.formatList = new DevExpress.XtraEditors.ListBoxControl();
      this.label4 = new DevExpress.XtraEditors.LabelControl();
      this.fileProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
      this.convertingLabel = new DevExpress.XtraEditors.LabelControl();
      this.dataOptionsView = new System.Data.DataView();
      this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.importConvertText = new DevExpress.XtraEditors.LabelControl();
      this.label7 = new DevExpress.XtraEditors.LabelControl();
      this.fileContentsPreview = new System.Windows.Forms.RichTextBox();
      this.importFileChooser = new System.Windows.Forms.OpenFileDialog();
      this.hbdataLocationChooser = new System.Windows.Forms.OpenFileDialog();
      this.hb3LocationChooser = new System.Windows.Forms.OpenFileDialog();
      ((System.Windows.Forms.Control)(this.wizard)).SuspendLayout();
      ((System.Windows.Forms.Control)(this.introductionPage1)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.importFileTypeRadioGroup.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.dataOptionsPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customButton.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.typicalButton.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.IDsChoicePage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.newIDsButton.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fileIDsButton.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.mergeorzapPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.purgeNoButton.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.purgeYesButton.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.optionConfirmationPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataOptionsGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView18)).BeginInit();
      ((System.Windows.Forms.Control)(this.optionConfImportPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataOptionsImporting)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView19)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.importFileProgressBar.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.HBFileLocationPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.HBFileLocationText.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.formatPage2)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fileReadProgressBar.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.CustomFormatPage3)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customFormatGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFieldsUpDown.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.CustomFormatPage4)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customFormatReadProgress.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.CustomFormatPage2)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.commaDelimButton.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabDelimButton.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pipeDelimButton.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tildeDelimButton.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.CustomFormatPage1)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fieldHeadersYes.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fieldHeadersNo.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.customFileOrientationPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.endOtherTextEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.startOtherTextEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.endOtherCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.endBlankLineCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.verticalFileCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.horizontalFileCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.startOtherCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.startBlankLineCheckEdit.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.mapSignaturePage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.signatureMapGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView17)).BeginInit();
      ((System.Windows.Forms.Control)(this.mapPrintingPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.printingMapGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView16)).BeginInit();
      ((System.Windows.Forms.Control)(this.mapEditionPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.editionMapGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView15)).BeginInit();
      ((System.Windows.Forms.Control)(this.mapJacketConditionPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.jacketConditionMapGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView14)).BeginInit();
      ((System.Windows.Forms.Control)(this.mapBookConditionPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bookConditionMapGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
      ((System.Windows.Forms.Control)(this.MapBindingPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingMapGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
      ((System.Windows.Forms.Control)(this.HBFileLocationPage2)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fileReadHBProgressBar.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HBFileLocationText2.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.importHBDataPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.importProgressBar.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.filetoImportPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.importFileTextBox.Properties)).BeginInit();
      ((System.Windows.Forms.Control)(this.formattoImportPage)).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customFormatButton.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.knownFormatButton.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.formatList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fileProgressBar.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataOptionsView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      this.SuspendLayout();
      // 
      // wizard
      // 
      this.wizard.BannerImage = ((System.Drawing.Image)(resources.GetObject("wizard.BannerImage")));
      this.wizard.Controls.Add(this.introductionPage1);
      this.wizard.Controls.Add(this.finishPage1);
      this.wizard.Controls.Add(this.customFileOrientationPage);
      this.wizard.Controls.Add(this.formatPage2);
      this.wizard.Controls.Add(this.optionConfirmationPage);
      this.wizard.Controls.Add(this.optionConfImportPage);
      this.wizard.Controls.Add(this.HBFileLocationPage);
      this.wizard.Controls.Add(this.HBFileLocationPage2);
      this.wizard.Controls.Add(this.mapSignaturePage);
      this.wizard.Controls.Add(this.mapPrintingPage);
      this.wizard.Controls.Add(this.CustomFormatPage2);
      this.wizard.Controls.Add(this.importHBDataPage);
      this.wizard.Controls.Add(this.filetoImportPage);
      this.wizard.Controls.Add(this.formattoImportPage);
      this.wizard.Controls.Add(this.dataOptionsPage);
      this.wizard.Controls.Add(this.CustomFormatPage3);
      this.wizard.Controls.Add(this.CustomFormatPage1);
      this.wizard.Controls.Add(this.CustomFormatPage4);
      this.wizard.Controls.Add(this.MapBindingPage);
      this.wizard.Controls.Add(this.mapBookConditionPage);
      this.wizard.Controls.Add(this.mapJacketConditionPage);
      this.wizard.Controls.Add(this.IDsChoicePage);
      this.wizard.Controls.Add(this.mergeorzapPage);
      this.wizard.Controls.Add(this.mapEditionPage);
      this.wizard.Location = new System.Drawing.Point(0, 0);
      this.wizard.MarginImage = ((System.Drawing.Image)(resources.GetObject("wizard.MarginImage")));
      this.wizard.MarginImageAppearance = Divelements.WizardFramework.MarginImageAppearance.TextureTile;
      this.wizard.Name = "wizard";
      this.wizard.OwnerForm = this;
      this.wizard.Size = new System.Drawing.Size(472, 361);
      this.wizard.TabIndex = 0;
      this.wizard.Cancel += new System.EventHandler(this.wizard1_Cancel);
      // 
      // introductionPage1
      // 
      this.introductionPage1.BackColor = System.Drawing.SystemColors.Window;
      this.introductionPage1.Controls.Add(this.importFileTypeRadioGroup);
      this.introductionPage1.IntroductionText = "";
      this.introductionPage1.Location = new System.Drawing.Point(175, 71);
      this.introductionPage1.Name = "introductionPage1";
      this.introductionPage1.NextPage = this.dataOptionsPage;
      this.introductionPage1.Size = new System.Drawing.Size(275, 232);
      this.introductionPage1.TabIndex = 1004;
      this.introductionPage1.Text = "Import Wizard";
      this.introductionPage1.AfterDisplay += new System.EventHandler(this.introductionPage1_AfterDisplay);
      this.introductionPage1.BeforeDisplay += new System.EventHandler(this.introductionPage1_BeforeDisplay);
      // 
      // importFileTypeRadioGroup
      // 
      this.importFileTypeRadioGroup.Location = new System.Drawing.Point(23, 28);
      this.importFileTypeRadioGroup.Name = "importFileTypeRadioGroup";
      this.importFileTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.importFileTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                                                                                                                      new DevExpress.XtraEditors.Controls.RadioGroupItem(ConversionEngine.ImportType.Listings, "Import Listings"),
                                                                                                                      new DevExpress.XtraEditors.Controls.RadioGroupItem(ConversionEngine.ImportType.Wants, "Import Wants"),
                                                                                                                      new DevExpress.XtraEditors.Controls.RadioGroupItem(ConversionEngine.ImportType.HomeBase23, "Migrate from Homebase 2")});
      this.importFileTypeRadioGroup.Size = new System.Drawing.Size(259, 96);
      this.importFileTypeRadioGroup.TabIndex = 4;
      this.importFileTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.OnImportFileTypeRadioChanged);
      // 
      // dataOptionsPage
      // 
      this.dataOptionsPage.Controls.Add(this.label12);
      this.dataOptionsPage.Controls.Add(this.label11);
      this.dataOptionsPage.Controls.Add(this.customButton);
      this.dataOptionsPage.Controls.Add(this.typicalButton);
      this.dataOptionsPage.Controls.Add(this.label10);
      this.dataOptionsPage.Description = "";
      this.dataOptionsPage.Location = new System.Drawing.Point(11, 71);
      this.dataOptionsPage.Name = "dataOptionsPage";
      this.dataOptionsPage.NextPage = this.IDsChoicePage;
      this.dataOptionsPage.PreviousPage = this.CustomFormatPage4;
      this.dataOptionsPage.Size = new System.Drawing.Size(450, 232);
      this.dataOptionsPage.TabIndex = 1020;
      this.dataOptionsPage.Text = "Data Migration Options";
      this.dataOptionsPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.dataOptionsPage_BeforeMoveNext);
      this.dataOptionsPage.BeforeDisplay += new System.EventHandler(this.dataOptionsPage_BeforeDisplay);
      // 
      // label12
      // 
      this.label12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.label12.Location = new System.Drawing.Point(80, 146);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(325, 26);
      this.label12.TabIndex = 4;
      this.label12.Text = "Customize the mapping of my data now. Choose what action to take with my bookids." +
        " Choose to merge or zap my existing listings.";
      // 
      // label11
      // 
      this.label11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.label11.Location = new System.Drawing.Point(80, 69);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(325, 26);
      this.label11.TabIndex = 3;
      this.label11.Text = "Map my data to the standard fields later. Use the bookids I have provided in my " +
        "file. Do not purge my existing books. ";
      // 
      // customButton
      // 
      this.customButton.Location = new System.Drawing.Point(48, 121);
      this.customButton.Name = "customButton";
      this.customButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_customLabel;
      this.customButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.customButton.Properties.RadioGroupIndex = 6;
      this.customButton.Size = new System.Drawing.Size(104, 19);
      this.customButton.TabIndex = 2;
      this.customButton.TabStop = false;
      this.customButton.CheckedChanged += new System.EventHandler(this.customButton_CheckedChanged);
      // 
      // typicalButton
      // 
      this.typicalButton.EditValue = true;
      this.typicalButton.Location = new System.Drawing.Point(48, 43);
      this.typicalButton.Name = "typicalButton";
      this.typicalButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_typicalButton_Text;
      this.typicalButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.typicalButton.Properties.RadioGroupIndex = 6;
      this.typicalButton.Size = new System.Drawing.Size(104, 19);
      this.typicalButton.TabIndex = 1;
      this.typicalButton.CheckedChanged += new System.EventHandler(this.typicalButton_CheckedChanged);
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point(8, 9);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(191, 13);
      this.label10.TabIndex = 0;
      this.label10.Text = "How would you like your data migrated?";
      // 
      // IDsChoicePage
      // 
      this.IDsChoicePage.Controls.Add(this.label14);
      this.IDsChoicePage.Controls.Add(this.newIDsButton);
      this.IDsChoicePage.Controls.Add(this.fileIDsButton);
      this.IDsChoicePage.Controls.Add(this.label13);
      this.IDsChoicePage.Description = "";
      this.IDsChoicePage.Location = new System.Drawing.Point(11, 71);
      this.IDsChoicePage.Name = "IDsChoicePage";
      this.IDsChoicePage.NextPage = this.mergeorzapPage;
      this.IDsChoicePage.PreviousPage = this.dataOptionsPage;
      this.IDsChoicePage.Size = new System.Drawing.Size(450, 232);
      this.IDsChoicePage.TabIndex = 1021;
      this.IDsChoicePage.Text = "Custom Data Migration Options";
      this.IDsChoicePage.BeforeDisplay += new System.EventHandler(this.IDsChoicePage_BeforeDisplay);
      // 
      // label14
      // 
      this.label14.Location = new System.Drawing.Point(104, 78);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(213, 13);
      this.label14.TabIndex = 3;
      this.label14.Text = "Note: Duplicate numbers will be overwritten.";
      // 
      // newIDsButton
      // 
      this.newIDsButton.EditValue = true;
      this.newIDsButton.Location = new System.Drawing.Point(64, 112);
      this.newIDsButton.Name = "newIDsButton";
      this.newIDsButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_newIDsButton_Text;
      this.newIDsButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.newIDsButton.Properties.RadioGroupIndex = 7;
      this.newIDsButton.Size = new System.Drawing.Size(224, 19);
      this.newIDsButton.TabIndex = 2;
      this.newIDsButton.CheckedChanged += new System.EventHandler(this.newIDsButton_CheckedChanged);
      // 
      // fileIDsButton
      // 
      this.fileIDsButton.Location = new System.Drawing.Point(64, 52);
      this.fileIDsButton.Name = "fileIDsButton";
      this.fileIDsButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_fileIDsButton_Text;
      this.fileIDsButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.fileIDsButton.Properties.RadioGroupIndex = 7;
      this.fileIDsButton.Size = new System.Drawing.Size(216, 19);
      this.fileIDsButton.TabIndex = 1;
      this.fileIDsButton.TabStop = false;
      this.fileIDsButton.CheckedChanged += new System.EventHandler(this.fileIDsButton_CheckedChanged);
      // 
      // label13
      // 
      this.label13.Location = new System.Drawing.Point(24, 17);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(86, 13);
      this.label13.TabIndex = 0;
      this.label13.Text = "Book ID Numbers:";
      // 
      // mergeorzapPage
      // 
      this.mergeorzapPage.Controls.Add(this.label16);
      this.mergeorzapPage.Controls.Add(this.purgeNoButton);
      this.mergeorzapPage.Controls.Add(this.purgeYesButton);
      this.mergeorzapPage.Controls.Add(this.label15);
      this.mergeorzapPage.Description = "";
      this.mergeorzapPage.Location = new System.Drawing.Point(11, 71);
      this.mergeorzapPage.Name = "mergeorzapPage";
      this.mergeorzapPage.NextPage = this.optionConfirmationPage;
      this.mergeorzapPage.PreviousPage = this.IDsChoicePage;
      this.mergeorzapPage.Size = new System.Drawing.Size(450, 232);
      this.mergeorzapPage.TabIndex = 1022;
      this.mergeorzapPage.Text = "Custom Data Migration Options";
      this.mergeorzapPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mergeorzapPage_BeforeMoveNext);
      this.mergeorzapPage.BeforeDisplay += new System.EventHandler(this.mergeorzapPage_BeforeDisplay);
      // 
      // label16
      // 
      this.label16.Appearance.ForeColor = System.Drawing.Color.Red;
      this.label16.Appearance.Options.UseForeColor = true;
      this.label16.Location = new System.Drawing.Point(128, 103);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(271, 13);
      this.label16.TabIndex = 3;
      this.label16.Text = "CAUTION: Deletion of book records cannot be reversed.";
      // 
      // purgeNoButton
      // 
      this.purgeNoButton.Location = new System.Drawing.Point(72, 78);
      this.purgeNoButton.Name = "purgeNoButton";
      this.purgeNoButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_purgeNoButton_Text;
      this.purgeNoButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.purgeNoButton.Properties.RadioGroupIndex = 8;
      this.purgeNoButton.Size = new System.Drawing.Size(304, 19);
      this.purgeNoButton.TabIndex = 2;
      this.purgeNoButton.TabStop = false;
      this.purgeNoButton.CheckedChanged += new System.EventHandler(this.purgeNoButton_CheckedChanged);
      // 
      // purgeYesButton
      // 
      this.purgeYesButton.EditValue = true;
      this.purgeYesButton.Location = new System.Drawing.Point(72, 43);
      this.purgeYesButton.Name = "purgeYesButton";
      this.purgeYesButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_purgeYesButton_Text;
      this.purgeYesButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.purgeYesButton.Properties.RadioGroupIndex = 8;
      this.purgeYesButton.Size = new System.Drawing.Size(224, 19);
      this.purgeYesButton.TabIndex = 1;
      this.purgeYesButton.CheckedChanged += new System.EventHandler(this.purgeYesButton_CheckedChanged);
      // 
      // label15
      // 
      this.label15.Location = new System.Drawing.Point(24, 17);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(132, 13);
      this.label15.TabIndex = 0;
      this.label15.Text = "Existing Homebase listings: ";
      // 
      // optionConfirmationPage
      // 
      this.optionConfirmationPage.Controls.Add(this.dataOptionsGrid);
      this.optionConfirmationPage.Controls.Add(this.label45);
      this.optionConfirmationPage.Controls.Add(this.label21);
      this.optionConfirmationPage.Description = "";
      this.optionConfirmationPage.Location = new System.Drawing.Point(11, 71);
      this.optionConfirmationPage.Name = "optionConfirmationPage";
      this.optionConfirmationPage.NextPage = this.optionConfImportPage;
      this.optionConfirmationPage.PreviousPage = this.mapSignaturePage;
      this.optionConfirmationPage.Size = new System.Drawing.Size(450, 232);
      this.optionConfirmationPage.TabIndex = 1027;
      this.optionConfirmationPage.Text = "Confirm Import Actions";
      this.optionConfirmationPage.BeforeDisplay += new System.EventHandler(this.optionConfirmationPage_BeforeDisplay);
      // 
      // dataOptionsGrid
      // 
      this.dataOptionsGrid.EmbeddedNavigator.Name = "";
      this.dataOptionsGrid.FormsUseDefaultLookAndFeel = false;
      this.dataOptionsGrid.Location = new System.Drawing.Point(24, 26);
      this.dataOptionsGrid.MainView = this.gridView18;
      this.dataOptionsGrid.Name = "dataOptionsGrid";
      this.dataOptionsGrid.Size = new System.Drawing.Size(360, 130);
      this.dataOptionsGrid.TabIndex = 4;
      this.dataOptionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                    this.gridView18});
      // 
      // gridView18
      // 
      this.gridView18.GridControl = this.dataOptionsGrid;
      this.gridView18.Name = "gridView18";
      this.gridView18.OptionsCustomization.AllowColumnMoving = false;
      this.gridView18.OptionsCustomization.AllowFilter = false;
      this.gridView18.OptionsCustomization.AllowGroup = false;
      this.gridView18.OptionsCustomization.AllowSort = false;
      this.gridView18.OptionsView.ShowGroupPanel = false;
      // 
      // label45
      // 
      this.label45.Appearance.Options.UseTextOptions = true;
      this.label45.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.label45.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.label45.Location = new System.Drawing.Point(24, 162);
      this.label45.Name = "label45";
      this.label45.Size = new System.Drawing.Size(360, 36);
      this.label45.TabIndex = 3;
      this.label45.Text = @"To change these actions, click [Back] and choose 'Custom'. To continue with these actions, click [Next].";
      // 
      // label21
      // 
      this.label21.Location = new System.Drawing.Point(0, 0);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(110, 13);
      this.label21.TabIndex = 0;
      this.label21.Text = "Confirm Import Actions";
      // 
      // optionConfImportPage
      // 
      this.optionConfImportPage.AllowMoveNext = false;
      this.optionConfImportPage.AllowMovePrevious = false;
      this.optionConfImportPage.Controls.Add(this.dataOptionsImporting);
      this.optionConfImportPage.Controls.Add(this.importFileProgressBar);
      this.optionConfImportPage.Controls.Add(this.importingLabel);
      this.optionConfImportPage.Controls.Add(this.label22);
      this.optionConfImportPage.Description = "";
      this.optionConfImportPage.Location = new System.Drawing.Point(11, 71);
      this.optionConfImportPage.Name = "optionConfImportPage";
      this.optionConfImportPage.NextPage = this.finishPage1;
      this.optionConfImportPage.PreviousPage = this.optionConfirmationPage;
      this.optionConfImportPage.Size = new System.Drawing.Size(450, 232);
      this.optionConfImportPage.TabIndex = 1028;
      this.optionConfImportPage.Text = "Importing Option Confirmation";
      this.optionConfImportPage.AfterDisplay += new System.EventHandler(this.optionConfImportPage_AfterDisplay);
      this.optionConfImportPage.BeforeDisplay += new System.EventHandler(this.optionConfImportPage_BeforeDisplay);
      // 
      // dataOptionsImporting
      // 
      this.dataOptionsImporting.EmbeddedNavigator.Name = "";
      this.dataOptionsImporting.FormsUseDefaultLookAndFeel = false;
      this.dataOptionsImporting.Location = new System.Drawing.Point(24, 26);
      this.dataOptionsImporting.MainView = this.gridView19;
      this.dataOptionsImporting.Name = "dataOptionsImporting";
      this.dataOptionsImporting.Size = new System.Drawing.Size(360, 130);
      this.dataOptionsImporting.TabIndex = 6;
      this.dataOptionsImporting.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                        this.gridView19});
      // 
      // gridView19
      // 
      this.gridView19.GridControl = this.dataOptionsImporting;
      this.gridView19.Name = "gridView19";
      this.gridView19.OptionsBehavior.Editable = false;
      this.gridView19.OptionsCustomization.AllowFilter = false;
      this.gridView19.OptionsCustomization.AllowGroup = false;
      this.gridView19.OptionsCustomization.AllowSort = false;
      this.gridView19.OptionsView.ShowGroupPanel = false;
      // 
      // importFileProgressBar
      // 
      this.importFileProgressBar.Location = new System.Drawing.Point(40, 181);
      this.importFileProgressBar.Name = "importFileProgressBar";
      this.importFileProgressBar.Properties.ShowTitle = true;
      this.importFileProgressBar.Size = new System.Drawing.Size(344, 17);
      this.importFileProgressBar.TabIndex = 5;
      // 
      // importingLabel
      // 
      this.importingLabel.Location = new System.Drawing.Point(24, 164);
      this.importingLabel.Name = "importingLabel";
      this.importingLabel.Size = new System.Drawing.Size(58, 13);
      this.importingLabel.TabIndex = 4;
      this.importingLabel.Text = "Importing...";
      // 
      // label22
      // 
      this.label22.Location = new System.Drawing.Point(0, 0);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(188, 13);
      this.label22.TabIndex = 2;
      this.label22.Text = "You have chosen the following options:";
      // 
      // finishPage1
      // 
      this.finishPage1.AllowCancel = false;
      this.finishPage1.AllowMovePrevious = false;
      this.finishPage1.BackColor = System.Drawing.SystemColors.Window;
      this.finishPage1.FinishText = HomeBase.ResourceFiles.Localization.ImportWizard_finishPage1_FinishText;
      this.finishPage1.Location = new System.Drawing.Point(175, 71);
      this.finishPage1.Name = "finishPage1";
      this.finishPage1.PreviousPage = this.HBFileLocationPage;
      this.finishPage1.ProceedText = HomeBase.ResourceFiles.Localization.ImportWizard_finishPage1_ProceedText;
      this.finishPage1.Size = new System.Drawing.Size(275, 232);
      this.finishPage1.TabIndex = 1006;
      this.finishPage1.Text = "Success!";
      // 
      // HBFileLocationPage
      // 
      this.HBFileLocationPage.Controls.Add(this.HBDFileBrowseButton);
      this.HBFileLocationPage.Controls.Add(this.label8);
      this.HBFileLocationPage.Controls.Add(this.HBFileLocationText);
      this.HBFileLocationPage.Description = "";
      this.HBFileLocationPage.Location = new System.Drawing.Point(11, 71);
      this.HBFileLocationPage.Name = "HBFileLocationPage";
      this.HBFileLocationPage.NextPage = this.formatPage2;
      this.HBFileLocationPage.PreviousPage = this.introductionPage1;
      this.HBFileLocationPage.Size = new System.Drawing.Size(450, 232);
      this.HBFileLocationPage.TabIndex = 1018;
      this.HBFileLocationPage.Text = "Importing Homebase 2.3 Data";
      this.HBFileLocationPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.HBFileLocationPage_BeforeMoveNext);
      this.HBFileLocationPage.BeforeDisplay += new System.EventHandler(this.HBFileLocationPage_BeforeDisplay);
      // 
      // HBDFileBrowseButton
      // 
      this.HBDFileBrowseButton.Location = new System.Drawing.Point(288, 52);
      this.HBDFileBrowseButton.Name = "HBDFileBrowseButton";
      this.HBDFileBrowseButton.Size = new System.Drawing.Size(75, 24);
      this.HBDFileBrowseButton.TabIndex = 2;
      this.HBDFileBrowseButton.Text = "Browse";
      this.HBDFileBrowseButton.Click += new System.EventHandler(this.HBDFileBrowseButton_Click);
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(16, 17);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(103, 13);
      this.label8.TabIndex = 1;
      this.label8.Text = "Select Homebase file:";
      // 
      // HBFileLocationText
      // 
      this.HBFileLocationText.EditValue = "";
      this.HBFileLocationText.Location = new System.Drawing.Point(32, 52);
      this.HBFileLocationText.Name = "HBFileLocationText";
      this.HBFileLocationText.Size = new System.Drawing.Size(248, 20);
      this.HBFileLocationText.TabIndex = 0;
      // 
      // formatPage2
      // 
      this.formatPage2.AllowMoveNext = false;
      this.formatPage2.Controls.Add(this.resultLabel);
      this.formatPage2.Controls.Add(this.label3);
      this.formatPage2.Controls.Add(this.fileReadProgressBar);
      this.formatPage2.Description = "";
      this.formatPage2.Location = new System.Drawing.Point(11, 71);
      this.formatPage2.Name = "formatPage2";
      this.formatPage2.NextPage = this.dataOptionsPage;
      this.formatPage2.PreviousPage = this.CustomFormatPage3;
      this.formatPage2.Size = new System.Drawing.Size(450, 232);
      this.formatPage2.TabIndex = 1023;
      this.formatPage2.Text = "Select the _format of your file";
      this.formatPage2.BeforeDisplay += new System.EventHandler(this.formatPage2_BeforeDisplay);
      // 
      // resultLabel
      // 
      this.resultLabel.Location = new System.Drawing.Point(176, 146);
      this.resultLabel.Name = "resultLabel";
      this.resultLabel.Size = new System.Drawing.Size(0, 13);
      this.resultLabel.TabIndex = 13;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(34, 53);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(51, 13);
      this.label3.TabIndex = 12;
      this.label3.Text = "Reading...";
      // 
      // fileReadProgressBar
      // 
      this.fileReadProgressBar.Location = new System.Drawing.Point(35, 79);
      this.fileReadProgressBar.Name = "fileReadProgressBar";
      this.fileReadProgressBar.Properties.ShowTitle = true;
      this.fileReadProgressBar.Size = new System.Drawing.Size(376, 18);
      this.fileReadProgressBar.TabIndex = 6;
      // 
      // CustomFormatPage3
      // 
      this.CustomFormatPage3.Controls.Add(this.customFormatGrid);
      this.CustomFormatPage3.Controls.Add(this.numFieldsLabel);
      this.CustomFormatPage3.Controls.Add(this.numFieldsUpDown);
      this.CustomFormatPage3.Controls.Add(this.fieldOrderLabel);
      this.CustomFormatPage3.Description = HomeBase.ResourceFiles.Localization.ImportWizard_FieldOrderPage_Description;
      this.CustomFormatPage3.Location = new System.Drawing.Point(11, 71);
      this.CustomFormatPage3.Name = "CustomFormatPage3";
      this.CustomFormatPage3.NextPage = this.CustomFormatPage4;
      this.CustomFormatPage3.PreviousPage = this.CustomFormatPage2;
      this.CustomFormatPage3.Size = new System.Drawing.Size(450, 232);
      this.CustomFormatPage3.TabIndex = 1039;
      this.CustomFormatPage3.Text = "Custom Format";
      this.CustomFormatPage3.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.CustomFormatPage3_BeforeMoveNext);
      this.CustomFormatPage3.BeforeDisplay += new System.EventHandler(this.CustomFormatPage3_BeforeDisplay);
      // 
      // customFormatGrid
      // 
      this.customFormatGrid.EmbeddedNavigator.Name = "";
      this.customFormatGrid.FormsUseDefaultLookAndFeel = false;
      this.customFormatGrid.Location = new System.Drawing.Point(32, 60);
      this.customFormatGrid.MainView = this.gridView11;
      this.customFormatGrid.Name = "customFormatGrid";
      this.customFormatGrid.Size = new System.Drawing.Size(384, 150);
      this.customFormatGrid.TabIndex = 28;
      this.customFormatGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                    this.gridView11});
      // 
      // gridView11
      // 
      this.gridView11.GridControl = this.customFormatGrid;
      this.gridView11.Name = "gridView11";
      this.gridView11.OptionsCustomization.AllowFilter = false;
      this.gridView11.OptionsCustomization.AllowGroup = false;
      this.gridView11.OptionsCustomization.AllowSort = false;
      this.gridView11.OptionsView.ShowGroupPanel = false;
      // 
      // numFieldsLabel
      // 
      this.numFieldsLabel.Location = new System.Drawing.Point(32, 9);
      this.numFieldsLabel.Name = "numFieldsLabel";
      this.numFieldsLabel.Size = new System.Drawing.Size(85, 13);
      this.numFieldsLabel.TabIndex = 27;
      this.numFieldsLabel.Text = "Number of fields: ";
      // 
      // numFieldsUpDown
      // 
      this.numFieldsUpDown.EditValue = new decimal(new int[] {
                                                               0,
                                                               0,
                                                               0,
                                                               0});
      this.numFieldsUpDown.Location = new System.Drawing.Point(264, 9);
      this.numFieldsUpDown.Name = "numFieldsUpDown";
      this.numFieldsUpDown.Properties.Mask.EditMask = "d";
      this.numFieldsUpDown.Size = new System.Drawing.Size(104, 20);
      this.numFieldsUpDown.TabIndex = 26;
      this.numFieldsUpDown.ValueChanged += new System.EventHandler(this.numFieldsUpDown_ValueChanged);
      // 
      // fieldOrderLabel
      // 
      this.fieldOrderLabel.Location = new System.Drawing.Point(32, 34);
      this.fieldOrderLabel.Name = "fieldOrderLabel";
      this.fieldOrderLabel.Size = new System.Drawing.Size(57, 13);
      this.fieldOrderLabel.TabIndex = 24;
      this.fieldOrderLabel.Text = "Field Order:";
      // 
      // CustomFormatPage4
      // 
      this.CustomFormatPage4.Controls.Add(this.customFormatReadProgress);
      this.CustomFormatPage4.Controls.Add(this.label44);
      this.CustomFormatPage4.Description = "";
      this.CustomFormatPage4.Location = new System.Drawing.Point(11, 71);
      this.CustomFormatPage4.Name = "CustomFormatPage4";
      this.CustomFormatPage4.NextPage = this.dataOptionsPage;
      this.CustomFormatPage4.PreviousPage = this.CustomFormatPage3;
      this.CustomFormatPage4.Size = new System.Drawing.Size(450, 232);
      this.CustomFormatPage4.TabIndex = 1040;
      this.CustomFormatPage4.Text = "Custom Format";
      this.CustomFormatPage4.BeforeDisplay += new System.EventHandler(this.CustomFormatPage4_BeforeDisplay);
      // 
      // customFormatReadProgress
      // 
      this.customFormatReadProgress.Location = new System.Drawing.Point(48, 95);
      this.customFormatReadProgress.Name = "customFormatReadProgress";
      this.customFormatReadProgress.Properties.ShowTitle = true;
      this.customFormatReadProgress.Size = new System.Drawing.Size(336, 17);
      this.customFormatReadProgress.TabIndex = 1;
      // 
      // label44
      // 
      this.label44.Location = new System.Drawing.Point(16, 26);
      this.label44.Name = "label44";
      this.label44.Size = new System.Drawing.Size(116, 13);
      this.label44.TabIndex = 0;
      this.label44.Text = "Validating file _format...";
      // 
      // CustomFormatPage2
      // 
      this.CustomFormatPage2.Controls.Add(this.commaDelimButton);
      this.CustomFormatPage2.Controls.Add(this.tabDelimButton);
      this.CustomFormatPage2.Controls.Add(this.pipeDelimButton);
      this.CustomFormatPage2.Controls.Add(this.tildeDelimButton);
      this.CustomFormatPage2.Controls.Add(this.label42);
      this.CustomFormatPage2.Description = HomeBase.ResourceFiles.Localization.ImportWizard_CustomFormat_Delimiter;
      this.CustomFormatPage2.Location = new System.Drawing.Point(11, 71);
      this.CustomFormatPage2.Name = "CustomFormatPage2";
      this.CustomFormatPage2.NextPage = this.CustomFormatPage3;
      this.CustomFormatPage2.PreviousPage = this.CustomFormatPage1;
      this.CustomFormatPage2.Size = new System.Drawing.Size(450, 232);
      this.CustomFormatPage2.TabIndex = 1038;
      this.CustomFormatPage2.Text = "Custom Format";
      this.CustomFormatPage2.BeforeDisplay += new System.EventHandler(this.OnBeforeCustomFormatPage2Display);
      // 
      // commaDelimButton
      // 
      this.commaDelimButton.Location = new System.Drawing.Point(48, 68);
      this.commaDelimButton.Name = "commaDelimButton";
      this.commaDelimButton.Properties.Caption = "Comma";
      this.commaDelimButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.commaDelimButton.Properties.RadioGroupIndex = 4;
      this.commaDelimButton.Size = new System.Drawing.Size(104, 19);
      this.commaDelimButton.TabIndex = 12;
      this.commaDelimButton.TabStop = false;
      this.commaDelimButton.CheckedChanged += new System.EventHandler(this.OnSelectedDelimiterChanged);
      // 
      // tabDelimButton
      // 
      this.tabDelimButton.Location = new System.Drawing.Point(48, 43);
      this.tabDelimButton.Name = "tabDelimButton";
      this.tabDelimButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_tabDelimButton;
      this.tabDelimButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.tabDelimButton.Properties.RadioGroupIndex = 4;
      this.tabDelimButton.Size = new System.Drawing.Size(72, 19);
      this.tabDelimButton.TabIndex = 9;
      this.tabDelimButton.TabStop = false;
      this.tabDelimButton.CheckedChanged += new System.EventHandler(this.OnSelectedDelimiterChanged);
      // 
      // pipeDelimButton
      // 
      this.pipeDelimButton.Location = new System.Drawing.Point(48, 118);
      this.pipeDelimButton.Name = "pipeDelimButton";
      this.pipeDelimButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_pipDelimButton;
      this.pipeDelimButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.pipeDelimButton.Properties.RadioGroupIndex = 4;
      this.pipeDelimButton.Size = new System.Drawing.Size(104, 19);
      this.pipeDelimButton.TabIndex = 11;
      this.pipeDelimButton.TabStop = false;
      this.pipeDelimButton.CheckedChanged += new System.EventHandler(this.OnSelectedDelimiterChanged);
      // 
      // tildeDelimButton
      // 
      this.tildeDelimButton.Location = new System.Drawing.Point(48, 93);
      this.tildeDelimButton.Name = "tildeDelimButton";
      this.tildeDelimButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_tildeDelimButton;
      this.tildeDelimButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.tildeDelimButton.Properties.RadioGroupIndex = 4;
      this.tildeDelimButton.Size = new System.Drawing.Size(72, 19);
      this.tildeDelimButton.TabIndex = 10;
      this.tildeDelimButton.TabStop = false;
      this.tildeDelimButton.CheckedChanged += new System.EventHandler(this.OnSelectedDelimiterChanged);
      // 
      // label42
      // 
      this.label42.Location = new System.Drawing.Point(8, 9);
      this.label42.Name = "label42";
      this.label42.Size = new System.Drawing.Size(207, 13);
      this.label42.TabIndex = 8;
      this.label42.Text = "How are your fields seperated (_delimiter)?";
      // 
      // CustomFormatPage1
      // 
      this.CustomFormatPage1.Controls.Add(this.label41);
      this.CustomFormatPage1.Controls.Add(this.fieldHeadersYes);
      this.CustomFormatPage1.Controls.Add(this.fieldHeadersNo);
      this.CustomFormatPage1.Description = "";
      this.CustomFormatPage1.Location = new System.Drawing.Point(11, 71);
      this.CustomFormatPage1.Name = "CustomFormatPage1";
      this.CustomFormatPage1.NextPage = this.CustomFormatPage2;
      this.CustomFormatPage1.PreviousPage = this.customFileOrientationPage;
      this.CustomFormatPage1.Size = new System.Drawing.Size(450, 232);
      this.CustomFormatPage1.TabIndex = 1037;
      this.CustomFormatPage1.Text = "Custom Format";
      // 
      // label41
      // 
      this.label41.Location = new System.Drawing.Point(8, 9);
      this.label41.Name = "label41";
      this.label41.Size = new System.Drawing.Size(212, 13);
      this.label41.TabIndex = 2;
      this.label41.Text = "The first row of data includes field headers: ";
      // 
      // fieldHeadersYes
      // 
      this.fieldHeadersYes.Location = new System.Drawing.Point(48, 43);
      this.fieldHeadersYes.Name = "fieldHeadersYes";
      this.fieldHeadersYes.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_yesLabel;
      this.fieldHeadersYes.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.fieldHeadersYes.Properties.RadioGroupIndex = 3;
      this.fieldHeadersYes.Size = new System.Drawing.Size(104, 19);
      this.fieldHeadersYes.TabIndex = 1;
      this.fieldHeadersYes.TabStop = false;
      this.fieldHeadersYes.CheckedChanged += new System.EventHandler(this.fieldHeadersYes_CheckedChanged);
      // 
      // fieldHeadersNo
      // 
      this.fieldHeadersNo.EditValue = true;
      this.fieldHeadersNo.Location = new System.Drawing.Point(48, 78);
      this.fieldHeadersNo.Name = "fieldHeadersNo";
      this.fieldHeadersNo.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_noLabel;
      this.fieldHeadersNo.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.fieldHeadersNo.Properties.RadioGroupIndex = 3;
      this.fieldHeadersNo.Size = new System.Drawing.Size(104, 19);
      this.fieldHeadersNo.TabIndex = 0;
      this.fieldHeadersNo.CheckedChanged += new System.EventHandler(this.fieldHeadersNo_CheckedChanged);
      // 
      // customFileOrientationPage
      // 
      this.customFileOrientationPage.Controls.Add(this.endOtherTextEdit);
      this.customFileOrientationPage.Controls.Add(this.startOtherTextEdit);
      this.customFileOrientationPage.Controls.Add(this.endOtherCheckEdit);
      this.customFileOrientationPage.Controls.Add(this.endBlankLineCheckEdit);
      this.customFileOrientationPage.Controls.Add(this.verticalFileCheckEdit);
      this.customFileOrientationPage.Controls.Add(this.horizontalFileCheckEdit);
      this.customFileOrientationPage.Controls.Add(this.startOtherCheckEdit);
      this.customFileOrientationPage.Controls.Add(this.startBlankLineCheckEdit);
      this.customFileOrientationPage.Controls.Add(this.labelControl3);
      this.customFileOrientationPage.Controls.Add(this.labelControl2);
      this.customFileOrientationPage.Controls.Add(this.labelControl1);
      this.customFileOrientationPage.Description = HomeBase.ResourceFiles.Localization.ImportWizard_RecordOrientation_Description;
      this.customFileOrientationPage.Location = new System.Drawing.Point(11, 71);
      this.customFileOrientationPage.Name = "customFileOrientationPage";
      this.customFileOrientationPage.NextPage = this.CustomFormatPage1;
      this.customFileOrientationPage.PreviousPage = this.introductionPage1;
      this.customFileOrientationPage.Size = new System.Drawing.Size(450, 232);
      this.customFileOrientationPage.TabIndex = 1041;
      this.customFileOrientationPage.Text = "Record Orientation";
      // 
      // endOtherTextEdit
      // 
      this.endOtherTextEdit.Location = new System.Drawing.Point(120, 174);
      this.endOtherTextEdit.Name = "endOtherTextEdit";
      this.endOtherTextEdit.Size = new System.Drawing.Size(100, 20);
      this.endOtherTextEdit.TabIndex = 12;
      // 
      // startOtherTextEdit
      // 
      this.startOtherTextEdit.Location = new System.Drawing.Point(120, 111);
      this.startOtherTextEdit.Name = "startOtherTextEdit";
      this.startOtherTextEdit.Size = new System.Drawing.Size(100, 20);
      this.startOtherTextEdit.TabIndex = 11;
      // 
      // endOtherCheckEdit
      // 
      this.endOtherCheckEdit.Location = new System.Drawing.Point(52, 174);
      this.endOtherCheckEdit.Name = "endOtherCheckEdit";
      this.endOtherCheckEdit.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_Other;
      this.endOtherCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.endOtherCheckEdit.Properties.RadioGroupIndex = 17;
      this.endOtherCheckEdit.Size = new System.Drawing.Size(75, 19);
      this.endOtherCheckEdit.TabIndex = 10;
      this.endOtherCheckEdit.TabStop = false;
      // 
      // endBlankLineCheckEdit
      // 
      this.endBlankLineCheckEdit.Location = new System.Drawing.Point(52, 154);
      this.endBlankLineCheckEdit.Name = "endBlankLineCheckEdit";
      this.endBlankLineCheckEdit.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_BlankLine;
      this.endBlankLineCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.endBlankLineCheckEdit.Properties.RadioGroupIndex = 17;
      this.endBlankLineCheckEdit.Size = new System.Drawing.Size(75, 19);
      this.endBlankLineCheckEdit.TabIndex = 9;
      this.endBlankLineCheckEdit.TabStop = false;
      // 
      // verticalFileCheckEdit
      // 
      this.verticalFileCheckEdit.Location = new System.Drawing.Point(52, 46);
      this.verticalFileCheckEdit.Name = "verticalFileCheckEdit";
      this.verticalFileCheckEdit.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_Vertical;
      this.verticalFileCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.verticalFileCheckEdit.Properties.RadioGroupIndex = 15;
      this.verticalFileCheckEdit.Size = new System.Drawing.Size(75, 19);
      this.verticalFileCheckEdit.TabIndex = 8;
      this.verticalFileCheckEdit.TabStop = false;
      // 
      // horizontalFileCheckEdit
      // 
      this.horizontalFileCheckEdit.Location = new System.Drawing.Point(52, 22);
      this.horizontalFileCheckEdit.Name = "horizontalFileCheckEdit";
      this.horizontalFileCheckEdit.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_Horiontal;
      this.horizontalFileCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.horizontalFileCheckEdit.Properties.RadioGroupIndex = 15;
      this.horizontalFileCheckEdit.Size = new System.Drawing.Size(75, 19);
      this.horizontalFileCheckEdit.TabIndex = 7;
      this.horizontalFileCheckEdit.TabStop = false;
      // 
      // startOtherCheckEdit
      // 
      this.startOtherCheckEdit.Location = new System.Drawing.Point(52, 111);
      this.startOtherCheckEdit.Name = "startOtherCheckEdit";
      this.startOtherCheckEdit.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_Other;
      this.startOtherCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.startOtherCheckEdit.Properties.RadioGroupIndex = 16;
      this.startOtherCheckEdit.Size = new System.Drawing.Size(75, 19);
      this.startOtherCheckEdit.TabIndex = 6;
      this.startOtherCheckEdit.TabStop = false;
      // 
      // startBlankLineCheckEdit
      // 
      this.startBlankLineCheckEdit.Location = new System.Drawing.Point(52, 91);
      this.startBlankLineCheckEdit.Name = "startBlankLineCheckEdit";
      this.startBlankLineCheckEdit.Properties.Caption = HomeBase.ResourceFiles.Localization.ImportWizard_BlankLine;
      this.startBlankLineCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.startBlankLineCheckEdit.Properties.RadioGroupIndex = 16;
      this.startBlankLineCheckEdit.Size = new System.Drawing.Size(75, 19);
      this.startBlankLineCheckEdit.TabIndex = 5;
      this.startBlankLineCheckEdit.TabStop = false;
      // 
      // labelControl3
      // 
      this.labelControl3.Location = new System.Drawing.Point(34, 135);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(158, 13);
      this.labelControl3.TabIndex = 2;
      this.labelControl3.Text = "What is the record end delimiter?";
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(34, 72);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(163, 13);
      this.labelControl2.TabIndex = 1;
      this.labelControl2.Text = "What is the record start delimiter?";
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(34, 3);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(186, 13);
      this.labelControl1.TabIndex = 0;
      this.labelControl1.Text = "What is the orientation of the records?";
      // 
      // mapSignaturePage
      // 
      this.mapSignaturePage.Controls.Add(this.signatureMapGrid);
      this.mapSignaturePage.Controls.Add(this.label37);
      this.mapSignaturePage.Controls.Add(this.label39);
      this.mapSignaturePage.Description = HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheSignatureField;
      this.mapSignaturePage.Location = new System.Drawing.Point(11, 71);
      this.mapSignaturePage.Name = "mapSignaturePage";
      this.mapSignaturePage.NextPage = this.optionConfirmationPage;
      this.mapSignaturePage.PreviousPage = this.mapPrintingPage;
      this.mapSignaturePage.Size = new System.Drawing.Size(450, 232);
      this.mapSignaturePage.TabIndex = 1035;
      this.mapSignaturePage.Text = "Custom Data Migration Options";
      this.mapSignaturePage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mapSignaturePage_BeforeMoveNext);
      this.mapSignaturePage.BeforeDisplay += new System.EventHandler(this.mapSignaturePage_BeforeDisplay);
      // 
      // signatureMapGrid
      // 
      this.signatureMapGrid.EmbeddedNavigator.Name = "";
      this.signatureMapGrid.FormsUseDefaultLookAndFeel = false;
      this.signatureMapGrid.Location = new System.Drawing.Point(24, 43);
      this.signatureMapGrid.MainView = this.gridView17;
      this.signatureMapGrid.Name = "signatureMapGrid";
      this.signatureMapGrid.Size = new System.Drawing.Size(384, 156);
      this.signatureMapGrid.TabIndex = 24;
      this.signatureMapGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                    this.gridView17});
      // 
      // gridView17
      // 
      this.gridView17.GridControl = this.signatureMapGrid;
      this.gridView17.Name = "gridView17";
      this.gridView17.OptionsCustomization.AllowFilter = false;
      this.gridView17.OptionsCustomization.AllowGroup = false;
      this.gridView17.OptionsCustomization.AllowSort = false;
      this.gridView17.OptionsView.ShowGroupPanel = false;
      // 
      // label37
      // 
      this.label37.Location = new System.Drawing.Point(24, 26);
      this.label37.Name = "label37";
      this.label37.Size = new System.Drawing.Size(99, 13);
      this.label37.TabIndex = 23;
      this.label37.Text = "Mapping Information";
      // 
      // label39
      // 
      this.label39.Location = new System.Drawing.Point(8, 9);
      this.label39.Name = "label39";
      this.label39.Size = new System.Drawing.Size(46, 13);
      this.label39.TabIndex = 21;
      this.label39.Text = "Signature";
      // 
      // mapPrintingPage
      // 
      this.mapPrintingPage.Controls.Add(this.printingMapGrid);
      this.mapPrintingPage.Controls.Add(this.label19);
      this.mapPrintingPage.Controls.Add(this.label36);
      this.mapPrintingPage.Description = HomeBase.ResourceFiles.Localization.ImportWizard_MappingThePrintingField;
      this.mapPrintingPage.Location = new System.Drawing.Point(11, 71);
      this.mapPrintingPage.Name = "mapPrintingPage";
      this.mapPrintingPage.NextPage = this.mapSignaturePage;
      this.mapPrintingPage.PreviousPage = this.mapEditionPage;
      this.mapPrintingPage.Size = new System.Drawing.Size(450, 232);
      this.mapPrintingPage.TabIndex = 1034;
      this.mapPrintingPage.Text = "Custom Data Migration Options";
      this.mapPrintingPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mapPrintingPage_BeforeMoveNext);
      this.mapPrintingPage.BeforeDisplay += new System.EventHandler(this.mapPrintingPage_BeforeDisplay);
      // 
      // printingMapGrid
      // 
      this.printingMapGrid.EmbeddedNavigator.Name = "";
      this.printingMapGrid.FormsUseDefaultLookAndFeel = false;
      this.printingMapGrid.Location = new System.Drawing.Point(24, 43);
      this.printingMapGrid.MainView = this.gridView16;
      this.printingMapGrid.Name = "printingMapGrid";
      this.printingMapGrid.Size = new System.Drawing.Size(384, 150);
      this.printingMapGrid.TabIndex = 20;
      this.printingMapGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                    this.gridView16});
      // 
      // gridView16
      // 
      this.gridView16.GridControl = this.printingMapGrid;
      this.gridView16.Name = "gridView16";
      this.gridView16.OptionsCustomization.AllowFilter = false;
      this.gridView16.OptionsCustomization.AllowGroup = false;
      this.gridView16.OptionsCustomization.AllowSort = false;
      this.gridView16.OptionsView.ShowGroupPanel = false;
      // 
      // label19
      // 
      this.label19.Location = new System.Drawing.Point(24, 26);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(99, 13);
      this.label19.TabIndex = 19;
      this.label19.Text = "Mapping Information";
      // 
      // label36
      // 
      this.label36.Location = new System.Drawing.Point(8, 9);
      this.label36.Name = "label36";
      this.label36.Size = new System.Drawing.Size(36, 13);
      this.label36.TabIndex = 17;
      this.label36.Text = "Printing";
      // 
      // mapEditionPage
      // 
      this.mapEditionPage.Controls.Add(this.editionMapGrid);
      this.mapEditionPage.Controls.Add(this.label33);
      this.mapEditionPage.Controls.Add(this.label35);
      this.mapEditionPage.Description = HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheEditionField;
      this.mapEditionPage.Location = new System.Drawing.Point(11, 71);
      this.mapEditionPage.Name = "mapEditionPage";
      this.mapEditionPage.NextPage = this.mapPrintingPage;
      this.mapEditionPage.PreviousPage = this.mapJacketConditionPage;
      this.mapEditionPage.Size = new System.Drawing.Size(450, 232);
      this.mapEditionPage.TabIndex = 1032;
      this.mapEditionPage.Text = "Custom Data Migration Options";
      this.mapEditionPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mapEditionPage_BeforeMoveNext);
      this.mapEditionPage.BeforeDisplay += new System.EventHandler(this.mapEditionPage_BeforeDisplay);
      // 
      // editionMapGrid
      // 
      this.editionMapGrid.EmbeddedNavigator.Name = "";
      this.editionMapGrid.FormsUseDefaultLookAndFeel = false;
      this.editionMapGrid.Location = new System.Drawing.Point(24, 43);
      this.editionMapGrid.MainView = this.gridView15;
      this.editionMapGrid.Name = "editionMapGrid";
      this.editionMapGrid.Size = new System.Drawing.Size(384, 150);
      this.editionMapGrid.TabIndex = 16;
      this.editionMapGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                  this.gridView15});
      // 
      // gridView15
      // 
      this.gridView15.GridControl = this.editionMapGrid;
      this.gridView15.Name = "gridView15";
      this.gridView15.OptionsCustomization.AllowFilter = false;
      this.gridView15.OptionsCustomization.AllowGroup = false;
      this.gridView15.OptionsCustomization.AllowSort = false;
      this.gridView15.OptionsView.ShowGroupPanel = false;
      // 
      // label33
      // 
      this.label33.Location = new System.Drawing.Point(24, 26);
      this.label33.Name = "label33";
      this.label33.Size = new System.Drawing.Size(99, 13);
      this.label33.TabIndex = 15;
      this.label33.Text = "Mapping Information";
      // 
      // label35
      // 
      this.label35.Location = new System.Drawing.Point(8, 9);
      this.label35.Name = "label35";
      this.label35.Size = new System.Drawing.Size(32, 13);
      this.label35.TabIndex = 13;
      this.label35.Text = "Edition";
      // 
      // mapJacketConditionPage
      // 
      this.mapJacketConditionPage.Controls.Add(this.jacketConditionMapGrid);
      this.mapJacketConditionPage.Controls.Add(this.label30);
      this.mapJacketConditionPage.Controls.Add(this.label32);
      this.mapJacketConditionPage.Description = HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheJacketConditionField;
      this.mapJacketConditionPage.Location = new System.Drawing.Point(11, 71);
      this.mapJacketConditionPage.Name = "mapJacketConditionPage";
      this.mapJacketConditionPage.NextPage = this.mapEditionPage;
      this.mapJacketConditionPage.PreviousPage = this.mapBookConditionPage;
      this.mapJacketConditionPage.Size = new System.Drawing.Size(450, 232);
      this.mapJacketConditionPage.TabIndex = 1031;
      this.mapJacketConditionPage.Text = "Custom Data Migration Options";
      this.mapJacketConditionPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mapJacketConditionPage_BeforeMoveNext);
      this.mapJacketConditionPage.BeforeDisplay += new System.EventHandler(this.mapJacketConditionPage_BeforeDisplay);
      // 
      // jacketConditionMapGrid
      // 
      this.jacketConditionMapGrid.EmbeddedNavigator.Name = "";
      this.jacketConditionMapGrid.FormsUseDefaultLookAndFeel = false;
      this.jacketConditionMapGrid.Location = new System.Drawing.Point(24, 43);
      this.jacketConditionMapGrid.MainView = this.gridView14;
      this.jacketConditionMapGrid.Name = "jacketConditionMapGrid";
      this.jacketConditionMapGrid.Size = new System.Drawing.Size(384, 150);
      this.jacketConditionMapGrid.TabIndex = 12;
      this.jacketConditionMapGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                          this.gridView14});
      // 
      // gridView14
      // 
      this.gridView14.GridControl = this.jacketConditionMapGrid;
      this.gridView14.Name = "gridView14";
      this.gridView14.OptionsCustomization.AllowFilter = false;
      this.gridView14.OptionsCustomization.AllowGroup = false;
      this.gridView14.OptionsCustomization.AllowSort = false;
      this.gridView14.OptionsView.ShowGroupPanel = false;
      // 
      // label30
      // 
      this.label30.Location = new System.Drawing.Point(24, 26);
      this.label30.Name = "label30";
      this.label30.Size = new System.Drawing.Size(99, 13);
      this.label30.TabIndex = 11;
      this.label30.Text = "Mapping Information";
      // 
      // label32
      // 
      this.label32.Location = new System.Drawing.Point(8, 5);
      this.label32.Name = "label32";
      this.label32.Size = new System.Drawing.Size(79, 13);
      this.label32.TabIndex = 9;
      this.label32.Text = "Jacket Condition";
      // 
      // mapBookConditionPage
      // 
      this.mapBookConditionPage.Controls.Add(this.bookConditionMapGrid);
      this.mapBookConditionPage.Controls.Add(this.label27);
      this.mapBookConditionPage.Controls.Add(this.label29);
      this.mapBookConditionPage.Description = HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheBookConditionField;
      this.mapBookConditionPage.Location = new System.Drawing.Point(11, 71);
      this.mapBookConditionPage.Name = "mapBookConditionPage";
      this.mapBookConditionPage.NextPage = this.mapJacketConditionPage;
      this.mapBookConditionPage.PreviousPage = this.MapBindingPage;
      this.mapBookConditionPage.Size = new System.Drawing.Size(450, 232);
      this.mapBookConditionPage.TabIndex = 1030;
      this.mapBookConditionPage.Text = "Custom Data Migration Options";
      this.mapBookConditionPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mapBookConditionPage_BeforeMoveNext);
      this.mapBookConditionPage.BeforeDisplay += new System.EventHandler(this.mapBookConditionPage_BeforeDisplay);
      // 
      // bookConditionMapGrid
      // 
      this.bookConditionMapGrid.EmbeddedNavigator.Name = "";
      this.bookConditionMapGrid.FormsUseDefaultLookAndFeel = false;
      this.bookConditionMapGrid.Location = new System.Drawing.Point(24, 43);
      this.bookConditionMapGrid.MainView = this.gridView13;
      this.bookConditionMapGrid.Name = "bookConditionMapGrid";
      this.bookConditionMapGrid.Size = new System.Drawing.Size(384, 150);
      this.bookConditionMapGrid.TabIndex = 8;
      this.bookConditionMapGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                        this.gridView13});
      // 
      // gridView13
      // 
      this.gridView13.GridControl = this.bookConditionMapGrid;
      this.gridView13.Name = "gridView13";
      this.gridView13.OptionsCustomization.AllowFilter = false;
      this.gridView13.OptionsCustomization.AllowGroup = false;
      this.gridView13.OptionsCustomization.AllowSort = false;
      this.gridView13.OptionsView.ShowGroupPanel = false;
      // 
      // label27
      // 
      this.label27.Location = new System.Drawing.Point(24, 26);
      this.label27.Name = "label27";
      this.label27.Size = new System.Drawing.Size(99, 13);
      this.label27.TabIndex = 7;
      this.label27.Text = "Mapping Information";
      // 
      // label29
      // 
      this.label29.Location = new System.Drawing.Point(8, 5);
      this.label29.Name = "label29";
      this.label29.Size = new System.Drawing.Size(71, 13);
      this.label29.TabIndex = 5;
      this.label29.Text = "Book Condition";
      // 
      // MapBindingPage
      // 
      this.MapBindingPage.Controls.Add(this.bindingMapGrid);
      this.MapBindingPage.Controls.Add(this.label26);
      this.MapBindingPage.Controls.Add(this.label24);
      this.MapBindingPage.Description = HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheBindingField;
      this.MapBindingPage.Location = new System.Drawing.Point(11, 71);
      this.MapBindingPage.Name = "MapBindingPage";
      this.MapBindingPage.NextPage = this.mapBookConditionPage;
      this.MapBindingPage.PreviousPage = this.mergeorzapPage;
      this.MapBindingPage.Size = new System.Drawing.Size(450, 232);
      this.MapBindingPage.TabIndex = 1029;
      this.MapBindingPage.Text = "Custom Data Migration Options";
      this.MapBindingPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mapBindingPage_BeforeMoveNext);
      this.MapBindingPage.BeforeDisplay += new System.EventHandler(this.mapBindingPage_BeforeDisplay);
      // 
      // bindingMapGrid
      // 
      this.bindingMapGrid.EmbeddedNavigator.Name = "";
      this.bindingMapGrid.FormsUseDefaultLookAndFeel = false;
      this.bindingMapGrid.Location = new System.Drawing.Point(24, 43);
      this.bindingMapGrid.MainView = this.gridView12;
      this.bindingMapGrid.Name = "bindingMapGrid";
      this.bindingMapGrid.Size = new System.Drawing.Size(384, 150);
      this.bindingMapGrid.TabIndex = 3;
      this.bindingMapGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                  this.gridView12});
      // 
      // gridView12
      // 
      this.gridView12.GridControl = this.bindingMapGrid;
      this.gridView12.Name = "gridView12";
      this.gridView12.OptionsCustomization.AllowFilter = false;
      this.gridView12.OptionsCustomization.AllowGroup = false;
      this.gridView12.OptionsCustomization.AllowSort = false;
      this.gridView12.OptionsView.ShowGroupPanel = false;
      // 
      // label26
      // 
      this.label26.Location = new System.Drawing.Point(24, 26);
      this.label26.Name = "label26";
      this.label26.Size = new System.Drawing.Size(99, 13);
      this.label26.TabIndex = 2;
      this.label26.Text = "Mapping Information";
      // 
      // label24
      // 
      this.label24.Location = new System.Drawing.Point(8, 9);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(34, 13);
      this.label24.TabIndex = 0;
      this.label24.Text = "Binding";
      // 
      // HBFileLocationPage2
      // 
      this.HBFileLocationPage2.AllowMoveNext = false;
      this.HBFileLocationPage2.Controls.Add(this.label1);
      this.HBFileLocationPage2.Controls.Add(this.fileReadHBProgressBar);
      this.HBFileLocationPage2.Controls.Add(this.HBDFileBrowseButton2);
      this.HBFileLocationPage2.Controls.Add(this.label18);
      this.HBFileLocationPage2.Controls.Add(this.HBFileLocationText2);
      this.HBFileLocationPage2.Description = "";
      this.HBFileLocationPage2.Location = new System.Drawing.Point(11, 71);
      this.HBFileLocationPage2.Name = "HBFileLocationPage2";
      this.HBFileLocationPage2.NextPage = this.dataOptionsPage;
      this.HBFileLocationPage2.PreviousPage = this.HBFileLocationPage;
      this.HBFileLocationPage2.Size = new System.Drawing.Size(450, 232);
      this.HBFileLocationPage2.TabIndex = 1024;
      this.HBFileLocationPage2.Text = "Importing Homebase 2.3 Data";
      this.HBFileLocationPage2.BeforeDisplay += new System.EventHandler(this.HBFileLocationPage2_BeforeDisplay);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(32, 112);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(51, 13);
      this.label1.TabIndex = 9;
      this.label1.Text = "Reading...";
      // 
      // fileReadHBProgressBar
      // 
      this.fileReadHBProgressBar.Location = new System.Drawing.Point(32, 146);
      this.fileReadHBProgressBar.Name = "fileReadHBProgressBar";
      this.fileReadHBProgressBar.Properties.ShowTitle = true;
      this.fileReadHBProgressBar.Size = new System.Drawing.Size(336, 18);
      this.fileReadHBProgressBar.TabIndex = 8;
      // 
      // HBDFileBrowseButton2
      // 
      this.HBDFileBrowseButton2.Location = new System.Drawing.Point(288, 52);
      this.HBDFileBrowseButton2.Name = "HBDFileBrowseButton2";
      this.HBDFileBrowseButton2.Size = new System.Drawing.Size(75, 24);
      this.HBDFileBrowseButton2.TabIndex = 7;
      this.HBDFileBrowseButton2.Text = "Browse";
      // 
      // label18
      // 
      this.label18.Location = new System.Drawing.Point(16, 17);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(103, 13);
      this.label18.TabIndex = 6;
      this.label18.Text = "Select Homebase file:";
      // 
      // HBFileLocationText2
      // 
      this.HBFileLocationText2.EditValue = "";
      this.HBFileLocationText2.Location = new System.Drawing.Point(32, 52);
      this.HBFileLocationText2.Name = "HBFileLocationText2";
      this.HBFileLocationText2.Size = new System.Drawing.Size(248, 20);
      this.HBFileLocationText2.TabIndex = 5;
      // 
      // importHBDataPage
      // 
      this.importHBDataPage.AllowMoveNext = false;
      this.importHBDataPage.AllowMovePrevious = false;
      this.importHBDataPage.Controls.Add(this.cancelHBImportButton);
      this.importHBDataPage.Controls.Add(this.importProgressBar);
      this.importHBDataPage.Controls.Add(this.importHBFileLabel);
      this.importHBDataPage.Description = "";
      this.importHBDataPage.Location = new System.Drawing.Point(11, 71);
      this.importHBDataPage.Name = "importHBDataPage";
      this.importHBDataPage.NextPage = this.finishPage1;
      this.importHBDataPage.PreviousPage = this.introductionPage1;
      this.importHBDataPage.Size = new System.Drawing.Size(450, 232);
      this.importHBDataPage.TabIndex = 1013;
      this.importHBDataPage.Text = "Importing Homebase 2.3 Data";
      // 
      // cancelHBImportButton
      // 
      this.cancelHBImportButton.Location = new System.Drawing.Point(272, 138);
      this.cancelHBImportButton.Name = "cancelHBImportButton";
      this.cancelHBImportButton.Size = new System.Drawing.Size(104, 25);
      this.cancelHBImportButton.TabIndex = 2;
      this.cancelHBImportButton.Text = "Cancel Import";
      this.cancelHBImportButton.Click += new System.EventHandler(this.cancelHBImportButton_Click);
      // 
      // importProgressBar
      // 
      this.importProgressBar.Location = new System.Drawing.Point(24, 112);
      this.importProgressBar.Name = "importProgressBar";
      this.importProgressBar.Properties.ShowTitle = true;
      this.importProgressBar.Size = new System.Drawing.Size(352, 17);
      this.importProgressBar.TabIndex = 1;
      // 
      // importHBFileLabel
      // 
      this.importHBFileLabel.Location = new System.Drawing.Point(8, 17);
      this.importHBFileLabel.Name = "importHBFileLabel";
      this.importHBFileLabel.Size = new System.Drawing.Size(0, 13);
      this.importHBFileLabel.TabIndex = 0;
      // 
      // filetoImportPage
      // 
      this.filetoImportPage.Controls.Add(this.browseButton);
      this.filetoImportPage.Controls.Add(this.label6);
      this.filetoImportPage.Controls.Add(this.importFileTextBox);
      this.filetoImportPage.Description = "";
      this.filetoImportPage.Location = new System.Drawing.Point(11, 71);
      this.filetoImportPage.Name = "filetoImportPage";
      this.filetoImportPage.NextPage = this.formattoImportPage;
      this.filetoImportPage.PreviousPage = this.introductionPage1;
      this.filetoImportPage.Size = new System.Drawing.Size(450, 232);
      this.filetoImportPage.TabIndex = 1007;
      this.filetoImportPage.Text = "Select the file you would like to import.";
      this.filetoImportPage.TextColor = System.Drawing.SystemColors.WindowFrame;
      this.filetoImportPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.filetoImportPage_BeforeMoveNext);
      // 
      // browseButton
      // 
      this.browseButton.Location = new System.Drawing.Point(328, 78);
      this.browseButton.Name = "browseButton";
      this.browseButton.Size = new System.Drawing.Size(75, 24);
      this.browseButton.TabIndex = 2;
      this.browseButton.Text = "Browse";
      this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(8, 26);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(62, 13);
      this.label6.TabIndex = 1;
      this.label6.Text = "Select a file: ";
      // 
      // importFileTextBox
      // 
      this.importFileTextBox.EditValue = "";
      this.importFileTextBox.Location = new System.Drawing.Point(48, 78);
      this.importFileTextBox.Name = "importFileTextBox";
      this.importFileTextBox.Size = new System.Drawing.Size(264, 20);
      this.importFileTextBox.TabIndex = 0;
      // 
      // formattoImportPage
      // 
      this.formattoImportPage.AllowMoveNext = false;
      this.formattoImportPage.Controls.Add(this.customFormatButton);
      this.formattoImportPage.Controls.Add(this.knownFormatButton);
      this.formattoImportPage.Controls.Add(this.formatList);
      this.formattoImportPage.Controls.Add(this.label4);
      this.formattoImportPage.Description = "";
      this.formattoImportPage.Location = new System.Drawing.Point(11, 71);
      this.formattoImportPage.Name = "formattoImportPage";
      this.formattoImportPage.NextPage = this.formatPage2;
      this.formattoImportPage.PreviousPage = this.filetoImportPage;
      this.formattoImportPage.Size = new System.Drawing.Size(450, 232);
      this.formattoImportPage.TabIndex = 1033;
      this.formattoImportPage.Text = "Select the _format of your file";
      this.formattoImportPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.formattoImportPage_BeforeMoveNext);
      this.formattoImportPage.BeforeDisplay += new System.EventHandler(this.formattoImportPage_BeforeDisplay);
      // 
      // customFormatButton
      // 
      this.customFormatButton.Location = new System.Drawing.Point(23, 174);
      this.customFormatButton.Name = "customFormatButton";
      this.customFormatButton.Properties.Caption = "File format not listed";
      this.customFormatButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.customFormatButton.Properties.RadioGroupIndex = 1;
      this.customFormatButton.Size = new System.Drawing.Size(153, 19);
      this.customFormatButton.TabIndex = 10;
      this.customFormatButton.TabStop = false;
      this.customFormatButton.CheckedChanged += new System.EventHandler(this.OnFileFormatCheckedChanged);
      // 
      // knownFormatButton
      // 
      this.knownFormatButton.Location = new System.Drawing.Point(23, 36);
      this.knownFormatButton.Name = "knownFormatButton";
      this.knownFormatButton.Properties.Caption = "File formats:";
      this.knownFormatButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.knownFormatButton.Properties.RadioGroupIndex = 1;
      this.knownFormatButton.Size = new System.Drawing.Size(138, 19);
      this.knownFormatButton.TabIndex = 9;
      this.knownFormatButton.TabStop = false;
      this.knownFormatButton.CheckedChanged += new System.EventHandler(this.OnFileFormatCheckedChanged);
      // 
      // formatList
      // 
      this.formatList.LeftCoord = 0;
      this.formatList.Location = new System.Drawing.Point(167, 38);
      this.formatList.Name = "formatList";
      this.formatList.Size = new System.Drawing.Size(218, 133);
      this.formatList.TabIndex = 7;
      this.formatList.SelectedIndexChanged += new System.EventHandler(this.formatList_SelectedIndexChanged);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(8, 17);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(90, 13);
      this.label4.TabIndex = 6;
      this.label4.Text = "The file _format is:";
      // 
      // fileProgressBar
      // 
      this.fileProgressBar.Location = new System.Drawing.Point(0, 0);
      this.fileProgressBar.Name = "fileProgressBar";
      this.fileProgressBar.Properties.ShowTitle = true;
      this.fileProgressBar.Size = new System.Drawing.Size(100, 18);
      this.fileProgressBar.TabIndex = 0;
      // 
      // convertingLabel
      // 
      this.convertingLabel.Location = new System.Drawing.Point(0, 0);
      this.convertingLabel.Name = "convertingLabel";
      this.convertingLabel.Size = new System.Drawing.Size(0, 13);
      this.convertingLabel.TabIndex = 0;
      // 
      // gridView6
      // 
      this.gridView6.Name = "gridView6";
      this.gridView6.OptionsBehavior.Editable = false;
      this.gridView6.OptionsCustomization.AllowFilter = false;
      this.gridView6.OptionsCustomization.AllowSort = false;
      this.gridView6.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.gridView6.OptionsView.ShowGroupPanel = false;
      // 
      // gridView7
      // 
      this.gridView7.Name = "gridView7";
      this.gridView7.OptionsBehavior.Editable = false;
      this.gridView7.OptionsCustomization.AllowFilter = false;
      this.gridView7.OptionsCustomization.AllowSort = false;
      this.gridView7.OptionsView.ShowGroupPanel = false;
      // 
      // gridView9
      // 
      this.gridView9.Name = "gridView9";
      this.gridView9.OptionsCustomization.AllowFilter = false;
      this.gridView9.OptionsCustomization.AllowSort = false;
      this.gridView9.OptionsView.ShowGroupPanel = false;
      // 
      // gridView8
      // 
      this.gridView8.Name = "gridView8";
      this.gridView8.OptionsCustomization.AllowFilter = false;
      this.gridView8.OptionsCustomization.AllowSort = false;
      this.gridView8.OptionsView.ShowGroupPanel = false;
      // 
      // gridView4
      // 
      this.gridView4.Name = "gridView4";
      this.gridView4.OptionsCustomization.AllowFilter = false;
      this.gridView4.OptionsCustomization.AllowSort = false;
      this.gridView4.OptionsView.ShowGroupPanel = false;
      // 
      // gridView3
      // 
      this.gridView3.Name = "gridView3";
      // 
      // gridView5
      // 
      this.gridView5.Name = "gridView5";
      this.gridView5.OptionsCustomization.AllowFilter = false;
      this.gridView5.OptionsCustomization.AllowSort = false;
      this.gridView5.OptionsView.ShowGroupPanel = false;
      // 
      // gridView2
      // 
      this.gridView2.Name = "gridView2";
      this.gridView2.OptionsCustomization.AllowFilter = false;
      this.gridView2.OptionsCustomization.AllowSort = false;
      this.gridView2.OptionsView.ShowGroupPanel = false;
      // 
      // gridView1
      // 
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsCustomization.AllowFilter = false;
      this.gridView1.OptionsCustomization.AllowSort = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      // 
      // importConvertText
      // 
      this.importConvertText.Location = new System.Drawing.Point(0, 0);
      this.importConvertText.Name = "importConvertText";
      this.importConvertText.Size = new System.Drawing.Size(0, 13);
      this.importConvertText.TabIndex = 0;
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(0, 0);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(0, 13);
      this.label7.TabIndex = 0;
      // 
      // fileContentsPreview
      // 
      this.fileContentsPreview.Location = new System.Drawing.Point(0, 0);
      this.fileContentsPreview.Name = "fileContentsPreview";
      this.fileContentsPreview.Size = new System.Drawing.Size(100, 96);
      this.fileContentsPreview.TabIndex = 0;
      this.fileContentsPreview.Text = "";
      // 
      // ImportWizardForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.ClientSize = new System.Drawing.Size(472, 361);
      this.Controls.Add(this.wizard);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximumSize = new System.Drawing.Size(488, 405);
      this.MinimumSize = new System.Drawing.Size(478, 385);
      this.Name = "ImportWizardForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Import Wizard";
      ((System.Windows.Forms.Control)(this.wizard)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.introductionPage1)).ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.importFileTypeRadioGroup.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.dataOptionsPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.dataOptionsPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customButton.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.typicalButton.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.IDsChoicePage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.IDsChoicePage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.newIDsButton.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fileIDsButton.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.mergeorzapPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.mergeorzapPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.purgeNoButton.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.purgeYesButton.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.optionConfirmationPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.optionConfirmationPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataOptionsGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView18)).EndInit();
      ((System.Windows.Forms.Control)(this.optionConfImportPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.optionConfImportPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataOptionsImporting)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView19)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.importFileProgressBar.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.HBFileLocationPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.HBFileLocationPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.HBFileLocationText.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.formatPage2)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.formatPage2)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fileReadProgressBar.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.CustomFormatPage3)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.CustomFormatPage3)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customFormatGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFieldsUpDown.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.CustomFormatPage4)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.CustomFormatPage4)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customFormatReadProgress.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.CustomFormatPage2)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.CustomFormatPage2)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.commaDelimButton.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabDelimButton.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pipeDelimButton.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tildeDelimButton.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.CustomFormatPage1)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.CustomFormatPage1)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fieldHeadersYes.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fieldHeadersNo.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.customFileOrientationPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.customFileOrientationPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.endOtherTextEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.startOtherTextEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.endOtherCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.endBlankLineCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.verticalFileCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.horizontalFileCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.startOtherCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.startBlankLineCheckEdit.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.mapSignaturePage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.mapSignaturePage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.signatureMapGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView17)).EndInit();
      ((System.Windows.Forms.Control)(this.mapPrintingPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.mapPrintingPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.printingMapGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView16)).EndInit();
      ((System.Windows.Forms.Control)(this.mapEditionPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.mapEditionPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.editionMapGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView15)).EndInit();
      ((System.Windows.Forms.Control)(this.mapJacketConditionPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.mapJacketConditionPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.jacketConditionMapGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView14)).EndInit();
      ((System.Windows.Forms.Control)(this.mapBookConditionPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.mapBookConditionPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bookConditionMapGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
      ((System.Windows.Forms.Control)(this.MapBindingPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.MapBindingPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingMapGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
      ((System.Windows.Forms.Control)(this.HBFileLocationPage2)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.HBFileLocationPage2)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fileReadHBProgressBar.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HBFileLocationText2.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.importHBDataPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.importHBDataPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.importProgressBar.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.filetoImportPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.filetoImportPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.importFileTextBox.Properties)).EndInit();
      ((System.Windows.Forms.Control)(this.formattoImportPage)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.formattoImportPage)).PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customFormatButton.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.knownFormatButton.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.formatList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fileProgressBar.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataOptionsView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      this.ResumeLayout(false);

    }

  } // class ImportWizardForm
} // namespace HomeBase.ImportWizard
