namespace HomeBase.ConversionEngine
{
	using System.Collections;
	using HomeBase.Utilities;

	/// <summary>
	/// Implements direct copying of field values from one field of the input to one field of the destination
	/// with location lookups for mapping.
	/// </summary>
	public class DirectCopyRule : CERule
	{
		/// <summary>
		/// Keys are lookup values and values are their replacements; a SortedList forbids duplicate
		/// keys.
		/// </summary>
		private SortedList mappings;

		/// <summary>
		/// Sets up the DirectCopyRule object.
		/// </summary>
		public DirectCopyRule()
		{
			this.mappings = new SortedList();
		}

		/// <summary>
		/// Applies a direct copy between two fields. Assumes that "source" and "destination" have been
		/// set in the base class CERule in earlier calls.
		/// </summary>
		/// <param name="record">The source record.</param>
		/// <param name="newRecord">The new record created</param>
		/// <returns>true if the rule worked, false if not.</returns>
		public override bool apply( BookRecord record, BookRecord newRecord )
		{
			string source = "";
			string replaceLookup = "";
			string replaceVal = "";
			if (record != null)
			{
				// A missing source field fails the rule and writes nothing to the destination.
				if (record.contains(this.source))
				{
					source = record.getValue(this.source);
					// Mappings are scanned in sorted key order and the value is reassigned as the
					// scan goes, so a replacement can itself match a later key and be replaced
					// again.
					for (int i = 0; i < this.mappings.Count; i++)
					{
						replaceLookup = this.mappings.GetKey(i) as string;
						replaceVal = this.mappings.GetByIndex(i) as string;
						if (StringEval.IsEqual(source, replaceLookup))
						{
							source = replaceVal;
						}
					}
					newRecord.addKeyValue(this.destination, source);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets up a location mapping between a lookup value and a destination value.
		/// </summary>
		/// <param name="source">The lookup value from the input file to be replaced with destVal.</param>
		/// <param name="replace">The value to replace lookup with if we find it in the input.</param>
		/// <returns>true if the mapping was loaded, false if not.</returns>
		public bool addMapping( string source, string replace )
		{
			// Adding a lookup value that is already present throws, so each lookup may be mapped
			// only once.
			this.mappings.Add( source, replace );

			return true;
		}
	}
}
