/*
 * Holds one book listing as thirteen string properties, each backed by a private field with plain
 * get and set, so any value not assigned stays null. The class attribute repeats the same thirteen
 * property names in its own order, starting with Author, while each property also carries a
 * separate FieldName label. The IExportRecord region is empty, so the interface adds no members
 * here.
 */
using HomeBase.Conversion.Export.Attributes;

namespace HomeBase.Conversion.Export.Formats
{
	/// <summary>
	/// The entries are plain strings that equal the property names, so renaming a property without
	/// editing this array leaves the two out of step, and the compiler will not catch it.
	/// </summary>
	[HorizontalHeader( new string[]{ "Author", "Title", "Price", "Publisher", "PublisherDate", "Binding", "Sku", "Quantity", "ProductId", "ProductIdType", "Condition", "ItemNote", "Illustrator" } )]
	public class AmazonRecord : IExportRecord
	{
		private string sku;
		private string productIdType;
		private string productId;
		private string title;
		private string author;
		private string illustrator;
		private string condition;
		private string binding;
		private string publisher;
		private string publisherDate;
		private string quantity;
		private string price;
		private string itemNote;

		// FieldName labels use lowercase hyphenated forms such as "product-id" and "pub-date",
		// which differ from both the property name and its header entry.
		[FieldName( "sku" )]
		public string Sku
		{
			get
			{
				return sku;
			}
			set
			{
				sku = value;
			}
		}
		[FieldName( "product-id" )]
		public string ProductId
		{
			get
			{
				return productId;
			}
			set
			{
				productId = value;
			}
		}

		[FieldName( "product-id-type" )]
		public string ProductIdType
		{
			get
			{
				return productIdType;
			}
			set
			{
				productIdType = value;
			}
		}

		[FieldName( "title" )]
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		[FieldName( "author" )]
		public string Author
		{
			get
			{
				return author;
			}
			set
			{
				author = value;
			}
		}

		[FieldName( "illustrator" )]
		public string Illustrator
		{
			get
			{
				return illustrator;
			}
			set
			{
				illustrator = value;
			}
		}

		[FieldName( "condition" )]
		public string Condition
		{
			get
			{
				return condition;
			}
			set
			{
				condition = value;
			}
		}

		[FieldName( "binding" )]
		public string Binding
		{
			get
			{
				return binding;
			}
			set
			{
				binding = value;
			}
		}

		[FieldName( "publisher" )]
		public string Publisher
		{
			get
			{
				return publisher;
			}
			set
			{
				publisher = value;
			}
		}

		[FieldName( "pub-date" )]
		public string PublisherDate
		{
			get
			{
				return publisherDate;
			}
			set
			{
				publisherDate = value;
			}
		}

		// Quantity is kept as a string, so no numeric format or range is enforced here.
		[FieldName( "quantity" )]
		public string Quantity
		{
			get
			{
				return quantity;
			}
			set
			{
				quantity = value;
			}
		}

		// Price is also a string, so the class applies no currency format, rounding or range
		// check.
		[FieldName( "price" )]
		public string Price
		{
			get
			{
				return price;
			}
			set
			{
				price = value;
			}
		}

		[FieldName( "item-note" )]
		public string ItemNote
		{
			get
			{
				return itemNote;
			}
			set
			{
				itemNote = value;
			}
		}

		#region IExportRecord Members


		#endregion
	}
}
