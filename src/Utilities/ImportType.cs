/*
 * Import kinds; only Listings is explicit, so Wants is 1, HomeBase23 is 2 and NotDefined is 3.
 */
namespace HomeBase.Utilities {
	public enum ImportType {
		Listings = 0,
		Wants,
		HomeBase23,
		NotDefined
	}
}
