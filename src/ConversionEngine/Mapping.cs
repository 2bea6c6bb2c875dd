using System;

namespace HomeBase.ConversionEngine
{
	/// <summary>
	/// A description of any user-defined source->output field mappings that should 
	/// be performed on any given book record after it's been received but before importing
	/// the Listing(s) into the Database.
	/// </summary>
	public class Mapping
	{
		// the field to map from
		private string field;
		private string sourceText;
		private string replaceText;

		public String Field
		{
			get {return field;}
			set {field = value;}
		}
		
		public String SourceText {
			get { return sourceText;}
			set { sourceText = value; }
		}

		public String ReplaceText
		{
			get {return replaceText;}
			set {replaceText = value;}
		}

		public void apply(BookRecord book, BookRecord newBook)
		{
			// Replaces every occurrence of SourceText in the field value; the result is written to
			// the same field of newBook.
			string srcValue = book.getValue(field);
			srcValue = srcValue.Replace(sourceText, replaceText);
			newBook.setValue(field, srcValue);
		}
	}
}
