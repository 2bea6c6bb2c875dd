// Strongly typed resource class for the import and export wizard texts (Localization.resx).
namespace HomeBase.ResourceFiles {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("HomeBase.ResourceFiles.Localization", typeof(Localization).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ExportWilzard_Format_PipeDelimitedFile {
            get {
                return ResourceManager.GetString("ExportWilzard_Format_PipeDelimitedFile", resourceCulture);
            }
        }

        internal static string ExportWilzard_Format_TildeDelimitedFile {
            get {
                return ResourceManager.GetString("ExportWilzard_Format_TildeDelimitedFile", resourceCulture);
            }
        }

        internal static string ExportWizard_FileFormatFilter_AllFiles {
            get {
                return ResourceManager.GetString("ExportWizard_FileFormatFilter_AllFiles", resourceCulture);
            }
        }

        internal static string ExportWizard_FileFormatFilter_CommaDelimitedFile {
            get {
                return ResourceManager.GetString("ExportWizard_FileFormatFilter_CommaDelimitedFile", resourceCulture);
            }
        }

        internal static string ExportWizard_FileFormatFilter_HomeBase2File {
            get {
                return ResourceManager.GetString("ExportWizard_FileFormatFilter_HomeBase2File", resourceCulture);
            }
        }

        internal static string ExportWizard_FileFormatFilter_HomeBase3File {
            get {
                return ResourceManager.GetString("ExportWizard_FileFormatFilter_HomeBase3File", resourceCulture);
            }
        }

        internal static string ExportWizard_FileFormatFilter_TabDelimitedFile {
            get {
                return ResourceManager.GetString("ExportWizard_FileFormatFilter_TabDelimitedFile", resourceCulture);
            }
        }

        internal static string ExportWizard_FileFormatFilter_UIEEFile {
            get {
                return ResourceManager.GetString("ExportWizard_FileFormatFilter_UIEEFile", resourceCulture);
            }
        }

        internal static string ExportWizard_Format_CommaDelimitedFile {
            get {
                return ResourceManager.GetString("ExportWizard_Format_CommaDelimitedFile", resourceCulture);
            }
        }

        internal static string ExportWizard_Format_TabDelimitedFile {
            get {
                return ResourceManager.GetString("ExportWizard_Format_TabDelimitedFile", resourceCulture);
            }
        }

        internal static string ExportWizard_SelectExportFormat_Description {
            get {
                return ResourceManager.GetString("ExportWizard_SelectExportFormat_Description", resourceCulture);
            }
        }

        internal static string ExportWizard_SelectExportFormat_Title {
            get {
                return ResourceManager.GetString("ExportWizard_SelectExportFormat_Title", resourceCulture);
            }
        }

        internal static string ExportWizard_allLabel {
            get {
                return ResourceManager.GetString("ExportWizard_allLabel", resourceCulture);
            }
        }

        internal static string ExportWizard_allOrSubsetLabel {
            get {
                return ResourceManager.GetString("ExportWizard_allOrSubsetLabel", resourceCulture);
            }
        }

        internal static string ExportWizard_byCatalogButton_Text {
            get {
                return ResourceManager.GetString("ExportWizard_byCatalogButton_Text", resourceCulture);
            }
        }

        internal static string ExportWizard_changesSinceButton_Text {
            get {
                return ResourceManager.GetString("ExportWizard_changesSinceButton_Text", resourceCulture);
            }
        }

        internal static string ExportWizard_exportingLabel {
            get {
                return ResourceManager.GetString("ExportWizard_exportingLabel", resourceCulture);
            }
        }

        internal static string ExportWizard_finishPage1_ProceedText {
            get {
                return ResourceManager.GetString("ExportWizard_finishPage1_ProceedText", resourceCulture);
            }
        }

        internal static string ExportWizard_label1 {
            get {
                return ResourceManager.GetString("ExportWizard_label1", resourceCulture);
            }
        }

        internal static string ExportWizard_progressPage_Text {
            get {
                return ResourceManager.GetString("ExportWizard_progressPage_Text", resourceCulture);
            }
        }

        internal static string ExportWizard_successLabel {
            get {
                return ResourceManager.GetString("ExportWizard_successLabel", resourceCulture);
            }
        }

        internal static string ExportWizard_title {
            get {
                return ResourceManager.GetString("ExportWizard_title", resourceCulture);
            }
        }

        internal static string ImportWizard_ActionconfirmationText {
            get {
                return ResourceManager.GetString("ImportWizard_ActionconfirmationText", resourceCulture);
            }
        }

        internal static string ImportWizard_CurrentFieldLabel {
            get {
                return ResourceManager.GetString("ImportWizard_CurrentFieldLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_CustomAttributesMustBeMapped_Text {
            get {
                return ResourceManager.GetString("ImportWizard_CustomAttributesMustBeMapped_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_CustomAttributesMustBeMapped_Title {
            get {
                return ResourceManager.GetString("ImportWizard_CustomAttributesMustBeMapped_Title", resourceCulture);
            }
        }

        internal static string ImportWizard_CustomFormatPage_Text {
            get {
                return ResourceManager.GetString("ImportWizard_CustomFormatPage_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_CustomFormat_Delimiter {
            get {
                return ResourceManager.GetString("ImportWizard_CustomFormat_Delimiter", resourceCulture);
            }
        }

        internal static string ImportWizard_DataOptionsLabel {
            get {
                return ResourceManager.GetString("ImportWizard_DataOptionsLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_DataOptions_Action {
            get {
                return ResourceManager.GetString("ImportWizard_DataOptions_Action", resourceCulture);
            }
        }

        internal static string ImportWizard_DataOptions_ActionToOccur {
            get {
                return ResourceManager.GetString("ImportWizard_DataOptions_ActionToOccur", resourceCulture);
            }
        }

        internal static string ImportWizard_FieldOrderPage_Description {
            get {
                return ResourceManager.GetString("ImportWizard_FieldOrderPage_Description", resourceCulture);
            }
        }

        internal static string ImportWizard_FileEncoding {
            get {
                return ResourceManager.GetString("ImportWizard_FileEncoding", resourceCulture);
            }
        }

        internal static string ImportWizard_FileEncoding_HelpText {
            get {
                return ResourceManager.GetString("ImportWizard_FileEncoding_HelpText", resourceCulture);
            }
        }

        internal static string ImportWizard_FileEncoding_Name {
            get {
                return ResourceManager.GetString("ImportWizard_FileEncoding_Name", resourceCulture);
            }
        }

        internal static string ImportWizard_FileEncoding_WebName {
            get {
                return ResourceManager.GetString("ImportWizard_FileEncoding_WebName", resourceCulture);
            }
        }

        internal static string ImportWizard_FileEncoding_WhatsThis {
            get {
                return ResourceManager.GetString("ImportWizard_FileEncoding_WhatsThis", resourceCulture);
            }
        }

        internal static string ImportWizard_Format_Alibris {
            get {
                return ResourceManager.GetString("ImportWizard_Format_Alibris", resourceCulture);
            }
        }

        internal static string ImportWizard_Format_AmazonBookLoader {
            get {
                return ResourceManager.GetString("ImportWizard_Format_AmazonBookLoader", resourceCulture);
            }
        }

        internal static string ImportWizard_Format_BookRouter {
            get {
                return ResourceManager.GetString("ImportWizard_Format_BookRouter", resourceCulture);
            }
        }

        internal static string ImportWizard_Format_BookTrakker {
            get {
                return ResourceManager.GetString("ImportWizard_Format_BookTrakker", resourceCulture);
            }
        }

        internal static string ImportWizard_Format_Homebase2 {
            get {
                return ResourceManager.GetString("ImportWizard_Format_Homebase2", resourceCulture);
            }
        }

        internal static string ImportWizard_Format_Homebase3Xml {
            get {
                return ResourceManager.GetString("ImportWizard_Format_Homebase3Xml", resourceCulture);
            }
        }

        internal static string ImportWizard_Format_SellerEngine {
            get {
                return ResourceManager.GetString("ImportWizard_Format_SellerEngine", resourceCulture);
            }
        }

        internal static string ImportWizard_Format_UIEE {
            get {
                return ResourceManager.GetString("ImportWizard_Format_UIEE", resourceCulture);
            }
        }

        internal static string ImportWizard_Format_ZVAB {
            get {
                return ResourceManager.GetString("ImportWizard_Format_ZVAB", resourceCulture);
            }
        }

        internal static string ImportWizard_HBFieldLabel {
            get {
                return ResourceManager.GetString("ImportWizard_HBFieldLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_HBFileLocationPage_Text {
            get {
                return ResourceManager.GetString("ImportWizard_HBFileLocationPage_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_HBFileSelectLabel {
            get {
                return ResourceManager.GetString("ImportWizard_HBFileSelectLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_ImportConfirmationText {
            get {
                return ResourceManager.GetString("ImportWizard_ImportConfirmationText", resourceCulture);
            }
        }

        internal static string ImportWizard_ImportFromOtherFileType_Description {
            get {
                return ResourceManager.GetString("ImportWizard_ImportFromOtherFileType_Description", resourceCulture);
            }
        }

        internal static string ImportWizard_ImportFromOtherFileType_Text {
            get {
                return ResourceManager.GetString("ImportWizard_ImportFromOtherFileType_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_ImportListings {
            get {
                return ResourceManager.GetString("ImportWizard_ImportListings", resourceCulture);
            }
        }

        internal static string ImportWizard_ImportOtherFileType {
            get {
                return ResourceManager.GetString("ImportWizard_ImportOtherFileType", resourceCulture);
            }
        }

        internal static string ImportWizard_ImportWants {
            get {
                return ResourceManager.GetString("ImportWizard_ImportWants", resourceCulture);
            }
        }

        internal static string ImportWizard_IntroductionText {
            get {
                return ResourceManager.GetString("ImportWizard_IntroductionText", resourceCulture);
            }
        }

        internal static string ImportWizard_MappingTheBindingField {
            get {
                return ResourceManager.GetString("ImportWizard_MappingTheBindingField", resourceCulture);
            }
        }

        internal static string ImportWizard_MappingTheBookConditionField {
            get {
                return ResourceManager.GetString("ImportWizard_MappingTheBookConditionField", resourceCulture);
            }
        }

        internal static string ImportWizard_MappingTheEditionField {
            get {
                return ResourceManager.GetString("ImportWizard_MappingTheEditionField", resourceCulture);
            }
        }

        internal static string ImportWizard_MappingTheJacketConditionField {
            get {
                return ResourceManager.GetString("ImportWizard_MappingTheJacketConditionField", resourceCulture);
            }
        }

        internal static string ImportWizard_MappingThePrintingField {
            get {
                return ResourceManager.GetString("ImportWizard_MappingThePrintingField", resourceCulture);
            }
        }

        internal static string ImportWizard_MappingTheSignatureField {
            get {
                return ResourceManager.GetString("ImportWizard_MappingTheSignatureField", resourceCulture);
            }
        }

        internal static string ImportWizard_MessageBox_IncorrectFormat {
            get {
                return ResourceManager.GetString("ImportWizard_MessageBox_IncorrectFormat", resourceCulture);
            }
        }

        internal static string ImportWizard_MessageBox_NoFileSelected {
            get {
                return ResourceManager.GetString("ImportWizard_MessageBox_NoFileSelected", resourceCulture);
            }
        }

        internal static string ImportWizard_MessageBox_NoFileSelected_Message {
            get {
                return ResourceManager.GetString("ImportWizard_MessageBox_NoFileSelected_Message", resourceCulture);
            }
        }

        internal static string ImportWizard_MessageBox_NoHBFileSelected {
            get {
                return ResourceManager.GetString("ImportWizard_MessageBox_NoHBFileSelected", resourceCulture);
            }
        }

        internal static string ImportWizard_MigrateFromHomebase2 {
            get {
                return ResourceManager.GetString("ImportWizard_MigrateFromHomebase2", resourceCulture);
            }
        }

        internal static string ImportWizard_NoImportFile {
            get {
                return ResourceManager.GetString("ImportWizard_NoImportFile", resourceCulture);
            }
        }

        internal static string ImportWizard_Options_overwriteIDs {
            get {
                return ResourceManager.GetString("ImportWizard_Options_overwriteIDs", resourceCulture);
            }
        }

        internal static string ImportWizard_Options_purgeExisting {
            get {
                return ResourceManager.GetString("ImportWizard_Options_purgeExisting", resourceCulture);
            }
        }

        internal static string ImportWizard_SelectedNotToImport {
            get {
                return ResourceManager.GetString("ImportWizard_SelectedNotToImport", resourceCulture);
            }
        }

        internal static string ImportWizard_Status_ImportingClients {
            get {
                return ResourceManager.GetString("ImportWizard_Status_ImportingClients", resourceCulture);
            }
        }

        internal static string ImportWizard_Status_ImportingInvoices {
            get {
                return ResourceManager.GetString("ImportWizard_Status_ImportingInvoices", resourceCulture);
            }
        }

        internal static string ImportWizard_Status_ImportingListings {
            get {
                return ResourceManager.GetString("ImportWizard_Status_ImportingListings", resourceCulture);
            }
        }

        internal static string ImportWizard_Status_ImportingWants {
            get {
                return ResourceManager.GetString("ImportWizard_Status_ImportingWants", resourceCulture);
            }
        }

        internal static string ImportWizard_Warning_HB2DataFileNotExists_Text {
            get {
                return ResourceManager.GetString("ImportWizard_Warning_HB2DataFileNotExists_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_Warning_HB2DataFileNotExists_Title {
            get {
                return ResourceManager.GetString("ImportWizard_Warning_HB2DataFileNotExists_Title", resourceCulture);
            }
        }

        internal static string ImportWizard_Warning_NoHB2DataFileFound_Text {
            get {
                return ResourceManager.GetString("ImportWizard_Warning_NoHB2DataFileFound_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_Warning_NoHB2DataFileFound_Title {
            get {
                return ResourceManager.GetString("ImportWizard_Warning_NoHB2DataFileFound_Title", resourceCulture);
            }
        }

        internal static string ImportWizard_browseButtonText {
            get {
                return ResourceManager.GetString("ImportWizard_browseButtonText", resourceCulture);
            }
        }

        internal static string ImportWizard_commaDelimButton {
            get {
                return ResourceManager.GetString("ImportWizard_commaDelimButton", resourceCulture);
            }
        }

        internal static string ImportWizard_customFormatButton_Text {
            get {
                return ResourceManager.GetString("ImportWizard_customFormatButton_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_deletingLabel {
            get {
                return ResourceManager.GetString("ImportWizard_deletingLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_fieldOrderLabel {
            get {
                return ResourceManager.GetString("ImportWizard_fieldOrderLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_fileFormatLabel {
            get {
                return ResourceManager.GetString("ImportWizard_fileFormatLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_fileIDsButton_Text {
            get {
                return ResourceManager.GetString("ImportWizard_fileIDsButton_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_filetoImportPage_Text {
            get {
                return ResourceManager.GetString("ImportWizard_filetoImportPage_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_finishPage1_FinishText {
            get {
                return ResourceManager.GetString("ImportWizard_finishPage1_FinishText", resourceCulture);
            }
        }

        internal static string ImportWizard_finishPage1_ProceedText {
            get {
                return ResourceManager.GetString("ImportWizard_finishPage1_ProceedText", resourceCulture);
            }
        }

        internal static string ImportWizard_finishPage1_Text {
            get {
                return ResourceManager.GetString("ImportWizard_finishPage1_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_formatList_Text {
            get {
                return ResourceManager.GetString("ImportWizard_formatList_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_formatPage_Text {
            get {
                return ResourceManager.GetString("ImportWizard_formatPage_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_importingLabel {
            get {
                return ResourceManager.GetString("ImportWizard_importingLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_knownFormatButton_Text {
            get {
                return ResourceManager.GetString("ImportWizard_knownFormatButton_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_label13 {
            get {
                return ResourceManager.GetString("ImportWizard_label13", resourceCulture);
            }
        }

        internal static string ImportWizard_label14 {
            get {
                return ResourceManager.GetString("ImportWizard_label14", resourceCulture);
            }
        }

        internal static string ImportWizard_label15 {
            get {
                return ResourceManager.GetString("ImportWizard_label15", resourceCulture);
            }
        }

        internal static string ImportWizard_label16 {
            get {
                return ResourceManager.GetString("ImportWizard_label16", resourceCulture);
            }
        }

        internal static string ImportWizard_label41 {
            get {
                return ResourceManager.GetString("ImportWizard_label41", resourceCulture);
            }
        }

        internal static string ImportWizard_label42 {
            get {
                return ResourceManager.GetString("ImportWizard_label42", resourceCulture);
            }
        }

        internal static string ImportWizard_label45 {
            get {
                return ResourceManager.GetString("ImportWizard_label45", resourceCulture);
            }
        }

        internal static string ImportWizard_newIDsButton_Text {
            get {
                return ResourceManager.GetString("ImportWizard_newIDsButton_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_noLabel {
            get {
                return ResourceManager.GetString("ImportWizard_noLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_pipDelimButton {
            get {
                return ResourceManager.GetString("ImportWizard_pipDelimButton", resourceCulture);
            }
        }

        internal static string ImportWizard_purgeNoButton_Text {
            get {
                return ResourceManager.GetString("ImportWizard_purgeNoButton_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_purgeYesButton_Text {
            get {
                return ResourceManager.GetString("ImportWizard_purgeYesButton_Text", resourceCulture);
            }
        }

        internal static string ImportWizard_readingLabel {
            get {
                return ResourceManager.GetString("ImportWizard_readingLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_selectLabel {
            get {
                return ResourceManager.GetString("ImportWizard_selectLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_tabDelimButton {
            get {
                return ResourceManager.GetString("ImportWizard_tabDelimButton", resourceCulture);
            }
        }

        internal static string ImportWizard_tildeDelimButton {
            get {
                return ResourceManager.GetString("ImportWizard_tildeDelimButton", resourceCulture);
            }
        }

        internal static string ImportWizard_title {
            get {
                return ResourceManager.GetString("ImportWizard_title", resourceCulture);
            }
        }

        internal static string ImportWizard_validationLabel {
            get {
                return ResourceManager.GetString("ImportWizard_validationLabel", resourceCulture);
            }
        }

        internal static string ImportWizard_yesLabel {
            get {
                return ResourceManager.GetString("ImportWizard_yesLabel", resourceCulture);
            }
        }

        internal static string Wizard_Back {
            get {
                return ResourceManager.GetString("Wizard_Back", resourceCulture);
            }
        }

        internal static string Wizard_Cancel {
            get {
                return ResourceManager.GetString("Wizard_Cancel", resourceCulture);
            }
        }

        internal static string Wizard_Finish {
            get {
                return ResourceManager.GetString("Wizard_Finish", resourceCulture);
            }
        }

        internal static string Wizard_Next {
            get {
                return ResourceManager.GetString("Wizard_Next", resourceCulture);
            }
        }

        internal static string Wizard_ProceedText {
            get {
                return ResourceManager.GetString("Wizard_ProceedText", resourceCulture);
            }
        }

        internal static string YourDataHasBeenExported {
            get {
                return ResourceManager.GetString("YourDataHasBeenExported", resourceCulture);
            }
        }
    }
}
