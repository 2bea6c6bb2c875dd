namespace HomeBase.Utilities {
	/// <summary>
	///	The enumerator defines the type of export filters.
	/// </summary>
	public enum ExportFilterType {
		/// <summary>
		/// All is zero, so a default filter exports everything.
		/// </summary>
		All = 0,
		ByDate = 1,
		ByCatalog = 2
	}
}
