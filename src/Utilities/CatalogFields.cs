/*
 * Catalog field positions: CatalogId is zero and CatalogName is one.
 */
namespace HomeBase.Utilities {
    public enum CatalogFields {
        CatalogId,
        CatalogName,
    }
}
