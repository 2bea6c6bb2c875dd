/*
 * Kinds of data an export covers, with explicit values zero to four.
 */
namespace HomeBase.Utilities {
	public enum ExportType {
		Listings = 0,
		Wants = 1,
		Clients = 2,
		CatalogNames = 3,
		Invoices = 4
	}
}
