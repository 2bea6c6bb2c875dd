/*
 * Source formats for imports, numbered from zero in declaration order; Custom is last, at 10.
 */
namespace HomeBase.Utilities {
    /// <remarks/>
    public enum ImportFileType {
        Homebase3DownloadReport,
        Homebase23DataFile,
        Homebase2,
        Alibris,
        AmazonBookLoader,
        BookTrakker,
        BookRouter,
        UIEE,
        SellerEngine,
        ZVAB,
        Custom
    }
}
