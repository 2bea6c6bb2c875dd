/*
 * Chooses a RecordConverter by import type and file format. Wants have a converter only for
 * HomeBase 2 files, while listings have one for each known format. Any other combination gets
 * null, which callers have to check. The custom variant picks a converter from the data type
 * alone.
 */
using HomeBase.Conversion.Import.Converters;
using HomeBase.Conversion.Import.Converters.Listings;
using HomeBase.Conversion.Import.Converters.Wants;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import
{
    /// <summary>
    /// Picks the converter for a file format and data type; null when there is none.
    /// </summary>
    public static class RecordConverterFactory
    {
        public static RecordConverter GetConverterForImportType(ImportFileType fileType, ImportType importType)
        {
            if (importType == ImportType.Wants)
            {
                return fileType == ImportFileType.Homebase2 ? new HomeBase2WantConverter() : null;
            }
            switch (fileType)
            {
                case ImportFileType.Homebase2: return new HomeBase2ListingsConverter();
                case ImportFileType.AmazonBookLoader: return new AmazonBookLoaderConverter();
                case ImportFileType.BookRouter: return new BookRouterConverter();
                case ImportFileType.BookTrakker: return new BookTrakkerConverter();
                case ImportFileType.SellerEngine: return new SellerEngineConverter();
                case ImportFileType.ZVAB: return new ZVABConverter();
                // UIEE and Alibris files share the UIEE converter, while BookTrakker gets its own
                // converter even though its files use the same tags.
                case ImportFileType.UIEE:
                case ImportFileType.Alibris: return new UIEEConverter();
                case ImportFileType.Custom: return new CustomFormatListingsConverter();
            }
            return null;
        }

        public static RecordConverter GetCustomConverterForRecordType(ImportType importType)
        {
            // Every import type other than Wants, including an unknown value, falls back to the
            // custom listings converter.
            if (importType == ImportType.Wants) return new WantConverter();
            return new CustomFormatListingsConverter();
        }
    }
}
