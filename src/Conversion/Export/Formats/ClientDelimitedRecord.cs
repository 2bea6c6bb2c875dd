/*
 * Holds one client's contact and bookkeeping data as eighteen string properties, each with a
 * private backing field, plain get and set, and null until assigned. The HorizontalHeader array
 * repeats the property names in the same order as the declarations below. Each FieldName gives a
 * spaced, readable label such as "Postal Code/Zip" that differs from the property name. The
 * IExportRecord region is empty, so the interface contributes no members.
 */
using System;
using HomeBase.Conversion.Export.Attributes;

namespace HomeBase.Conversion.Export.Formats
{
	/// <summary>
	/// These strings must match the property names exactly; they are not checked by the compiler,
	/// so renaming ClientId or any other property requires editing this array too.
	/// </summary>
	[HorizontalHeader( new string[]{ "ClientId", "ClientName", "ClientType", "Company", "Address", "Address2", "Address3", "City", "ProvState", "PostalCode", "Country", "Phone", "AltPhone", "Fax", "Email", "PrivateNotes", "DateAdded", "DateUpdated" } )]
	public class ClientDelimitedRecord : IExportRecord
	{
		private string clientId;
		private string clientName;
		private string clientType;
		private string company;
		private string address;
		private string address2;
		private string address3;
		private string city;
		private string provState;
		private string postalCode;
		private string country;
		private string phone;
		private string altPhone;
		private string fax;
		private string email;
		private string privateNotes;
		private string dateAdded;
		private string dateUpdated;
		
		[FieldName("Client ID")]
		public string ClientId
		{
			get
			{
				return clientId;
			}
			set
			{
				clientId = value;
			}
		}

		[FieldName("Client Name")]
		public string ClientName
		{
			get
			{
				return clientName;
			}
			set
			{
				clientName = value;
			}
		}

		[FieldName("Client Type")]
		public string ClientType
		{
			get
			{
				return clientType;
			}
			set
			{
				clientType = value;
			}
		}

		[FieldName("Company")]
		public string Company
		{
			get
			{
				return company;
			}
			set
			{
				company = value;
			}
		}

		[FieldName("Address")]
		public string Address
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}

		[FieldName("Address 2")]
		public string Address2
		{
			get
			{
				return address2;
			}
			set
			{
				address2 = value;
			}
		}

		[FieldName("Address 3")]
		public string Address3
		{
			get
			{
				return address3;
			}
			set
			{
				address3 = value;
			}
		}

		[FieldName("City")]
		public string City
		{
			get
			{
				return city;
			}
			set
			{
				city = value;
			}
		}

		// The label "Province/State" and the property name ProvState are independent strings, so
		// changing one leaves the other as it was.
		[FieldName("Province/State")]
		public string ProvState
		{
			get
			{
				return provState;
			}
			set
			{
				provState = value;
			}
		}

		[FieldName("Postal Code/Zip")]
		public string PostalCode
		{
			get
			{
				return postalCode;
			}
			set
			{
				postalCode = value;
			}
		}

		[FieldName("Country")]
		public string Country
		{
			get
			{
				return country;
			}
			set
			{
				country = value;
			}
		}
		// Phone, AltPhone and Fax are free strings; no digit, length or format check is applied.
		[FieldName("Phone Number")]
		public string Phone
		{
			get
			{
				return phone;
			}
			set
			{
				phone = value;
			}
		}

		[FieldName("Alternate Phone Number")]
		public string AltPhone
		{
			get
			{
				return altPhone;
			}
			set
			{
				altPhone = value;
			}
		}

		[FieldName("Fax Number")]
		public string Fax
		{
			get
			{
				return fax;
			}
			set
			{
				fax = value;
			}
		}

		[FieldName("Email Address")]
		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email = value;
			}
		}

		// PrivateNotes is an ordinary public property like the rest; nothing in this class hides
		// or masks its value.
		[FieldName("Private Notes")]
		public string PrivateNotes
		{
			get
			{
				return privateNotes;
			}
			set
			{
				privateNotes = value;
			}
		}

		// Dates are kept as strings, so this class neither parses nor formats them and returns
		// exactly what the caller assigned.
		[FieldName("Date Added")]
		public string DateAdded
		{
			get
			{
				return dateAdded;
			}
			set
			{
				dateAdded = value;
			}
		}

		[FieldName("Date Updated")]
		public string DateUpdated
		{
			get
			{
				return dateUpdated;
			}
			set
			{
				dateUpdated = value;
			}
		}
		
		#region IExportRecord Members


		#endregion
	}
}
