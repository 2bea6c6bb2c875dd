/*
 * Chooses the reader for an import by data type and file format. A null result means the pair is
 * not supported, and callers have to handle it.
 */
using System.Collections.Generic;
using HomeBase.Conversion.Import.Readers.Listings;
using HomeBase.Conversion.Import.Readers.Wants;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers
{
    /// <summary>
    /// Picks the reader for a file format and data type; null when there is none.
    /// </summary>
    public static class FileReaderFactory
    {
        public static IFileReader GetFileReaderForImportType(ImportFileType fileType, ImportType importType)
        {
            // For wants, HomeBase 2 is the only format with a reader; every other format gives
            // null.
            if (importType == ImportType.Wants)
            {
                return fileType == ImportFileType.Homebase2 ? new HomeBase2WantFileReader() : null;
            }
            switch (fileType)
            {
                case ImportFileType.Homebase3DownloadReport: return new BookInventoryFileReader();
                case ImportFileType.Homebase23DataFile: return new HBDataFileReader();
                case ImportFileType.Homebase2: return new HomeBase2FileReader();
                case ImportFileType.AmazonBookLoader: return new AmazonBookLoaderFileReader();
                case ImportFileType.BookRouter: return new BookRouterFileReader();
                case ImportFileType.SellerEngine: return new SellerEngineFileReader();
                case ImportFileType.ZVAB: return new ZVABFileReader();
                // UIEE, Alibris and BookTrakker files share one UIEE reader.
                case ImportFileType.UIEE:
                case ImportFileType.Alibris:
                case ImportFileType.BookTrakker: return new UIEEFileReader();
            }
            // Any listing format not named above gives null.
            return null;
        }

        public static IFileReader GetCustomFileReaderForRecordType(ImportType importType, string delimiter, bool hasHeaderRow, Dictionary<string, string> mappedHeaders)
        {
            // User-mapped delimited files get the want reader for wants and the listing reader for
            // every other import type.
            if (importType == ImportType.Wants) return new CustomWantFileReader(delimiter, hasHeaderRow, mappedHeaders);
            return new CustomListingFileReader(delimiter, hasHeaderRow, mappedHeaders);
        }
    }
}
