namespace HomeBase.ConversionEngine
{
	using System.Collections;
	using HomeBase.Utilities;

	/// <summary>
	/// Implements a rule to append one input field to another field.
	/// </summary>
	public class ConcatenateRule : CERule
	{
		/// <summary>
		/// Each entry holds a delimiter and a source column, applied in the order they were added.
		/// </summary>
		private ArrayList appends;

		/// <summary>
		/// Sets up the ConcatenateRule object.
		/// </summary>
		public ConcatenateRule()
		{
			this.appends = new ArrayList();
		}

		/// <summary>
		/// Adds an input column and a delimiter to the destination field.
		/// </summary>
		/// <param name="delim">character to delimit the new value to the old value.</param>
		/// <param name="appendDest">source field for the new value.</param>
		public void addAppend( string delim, string appendDest )
		{
			this.appends.Add( new Append( delim, appendDest ) );
		}

		/// <summary>
		/// Applies an ApppendRule rule to the source record.
		/// </summary>
		/// <param name="record">The source record.</param>
		/// <param name="newRecord">The new record created</param>
		public override bool apply( BookRecord record, BookRecord newRecord )
		{
			string val = string.Empty;
			if (record != null)
			{
				// A missing source field leaves the value empty, so the appends still run and the
				// destination is still written.
				if (record.contains(this.source))
				{
					val = record.getValue(this.source);
				}

				foreach (Append a in this.appends)
				{
					// Empty append columns are skipped entirely, so no stray delimiter is added
					// for them.
					if (StringEval.HasValue(record.getValue(a.getColumn())))
					{
						// A space always goes before the delimiter; with delimiter "," and values
						// "A" and "B" the result is "A ,B".
						val = (StringEval.HasValue(val) ? val + " " + a.getDelimiter() : string.Empty) + record.getValue(a.getColumn());
					}
				}
				// The destination is written even when every part was empty.
				newRecord.addKeyValue(this.destination, val);
				return true;
			}
			// Only a null source record fails the rule.
			return false;
		}

		/// <summary>
		/// Helper class to hold delimiter and source column name.
		/// </summary>
		private class Append
		{
			private string delimiter;
			private string appendColumn;

			public Append( string d, string a )
			{
				this.delimiter = d;
				this.appendColumn = a;
			}

			public string getDelimiter()
			{
				return this.delimiter;
			}

			public string getColumn()
			{
				return this.appendColumn;
			}
		}
	}
}
