namespace HomeBase.Utilities {
	/// <summary>
	/// This enum defines the order of HomeBase3 ClientFields
	/// </summary>
	public enum ClientFields
	    {
		/// <summary>
		/// Inserting a member mid-list shifts the position of every later field.
		/// </summary>
		ClientID,
		ClientName,
		ClientType,
		Company,
		Address,
		City,
		Province,
		PostalCode,
		Country,
		Phone,
		AltPhone,
		Email,
		Address2,
		Address3,
		Fax,
		Notes,
		DateAdded,
		DateUpdated
	    }

}
