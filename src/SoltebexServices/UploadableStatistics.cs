/*
 * Accumulates counts of upload outcomes for a run (new, updated, deleted, failed, ignored and sent
 * for processing) plus a still-processing flag, exposed read-only through the Total properties.
 * The counters change only through the Inc and Set methods, and Inc(by) folds one set of
 * statistics into another.
 */
namespace HomeBase.SoltebexServices
{
	public class UploadableStatistics
	{
		private int _newItemCount = 0;
		private int _updatedItemCount = 0;
		private int _deletedItemCount = 0;
		private int _failedItemCount = 0;
		private int _ignoredItemCount = 0;
		private int _sentForProcessingCount = 0;
		private bool _stillProcessing = false;

		public int TotalNewItems
		{
			get{ return _newItemCount;}
		}

		public int TotalUpdatedItems
		{
			get{ return _updatedItemCount;}
		}

		public int TotalDeletedItems
		{
			get{ return _deletedItemCount;}
		}

		public int TotalFailedItems
		{
			get{ return _failedItemCount;}
		}

		public int TotalIgnoredItems
		{
			get{ return _ignoredItemCount;}
		}

		public int TotalSentForProcessing
		{
			get{ return _sentForProcessingCount;}
		}
		
		public bool StillProcessing
		{
			get{ return _stillProcessing;}
			set{ _stillProcessing = value;}
		}

		internal void IncNewItems()
		{
			_newItemCount++;
		}
		internal void IncUpdatedItems()
		{
			_updatedItemCount++;
		}
		internal void IncDeletedItems()
		{
			_deletedItemCount++;
		}

		internal void IncSentForProcessing()
		{
			 _sentForProcessingCount++;
		}

		internal void IncIgnoredItems()
		{
			 _ignoredItemCount++;
		}
		/// <summary>
		/// Adds each counter of by into this one, but copies StillProcessing instead of combining
		/// it, so the last merged set decides the flag. Example: new counts of 2 and 3 give 5, and
		/// this true with by false leaves false.
		/// </summary>
		internal void Inc(UploadableStatistics by)
		{	
			_newItemCount += by.TotalNewItems;
			_updatedItemCount += by.TotalUpdatedItems;
			_deletedItemCount += by.TotalDeletedItems;
			_failedItemCount += by.TotalFailedItems;
			_stillProcessing = by.StillProcessing;
			_ignoredItemCount += by.TotalIgnoredItems;
			_sentForProcessingCount += by.TotalSentForProcessing;
		}

		public void IncFailedItems()
		{
			_failedItemCount++;
		}

		/// <summary>
		/// Overwrites instead of adding, discarding any counts made by earlier Inc calls.
		/// </summary>
		internal void SetIgnoredItems( int itemToSet )
		{
			_ignoredItemCount = itemToSet;
		}

		internal void SetFailedItems( int itemToSet )
		{
			_failedItemCount= itemToSet;
		}
	}
}
