/*
 * Records counts for one session: listings and wants added, edited, deleted and invalid, with
 * separate "Belravel" counters for added, edited and deleted. It also stores the session's start
 * and end times. XPO persists it to the SessionStatistics table under optimistic locking. It
 * derives from XPOTrackChangesBase rather than XPOBase. Each setter ignores a no-op assignment
 * with ==, stores the new value and calls OnChanged with old and new values unless loading. The
 * class never increments anything itself; callers assign each counter's new value.
 */
using System;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
	[Persistent("SessionStatistics")]
	[OptimisticLocking(true)]
	public class SessionStatistics : XPOTrackChangesBase
	{
		#region FIELD NAMES
		/// <summary>
		/// Each constant names its property and is what the setter passes to OnChanged, so renaming
		/// a property means renaming the matching string.
		/// </summary>
		public const string FIELD_ListingsAdded = "ListingsAdded";
		public const string FIELD_ListingsAddedBelravel = "ListingsAddedBelravel";
		public const string FIELD_ListingsEdited = "ListingsEdited";
		public const string FIELD_ListingsEditedBelravel = "ListingsEditedBelravel";
		public const string FIELD_ListingsDeleted = "ListingsDeleted";
		public const string FIELD_ListingsDeletedBelravel = "ListingsDeletedBelravel";
		public const string FIELD_ListingsInvalid = "ListingsInvalid";
		public const string FIELD_WantsAdded = "WantsAdded";
		public const string FIELD_WantsAddedBelravel = "WantsAddedBelravel";
		public const string FIELD_WantsEdited = "WantsEdited";
		public const string FIELD_WantsEditedBelravel = "WantsEditedBelravel";
		public const string FIELD_WantsDeleted = "WantsDeleted";
		public const string FIELD_WantsDeletedBelravel = "WantsDeletedBelravel";
		public const string FIELD_WantsInvalid = "WantsInvalid";
		public const string FIELD_SessionStarted = "SessionStarted";
		public const string FIELD_SessionEnded = "SessionEnded";
		#endregion

		#region Fields

		/// <summary>
		/// Counters start at zero for a new object and have no bounds in this class. Negative
		/// values are stored as given.
		/// </summary>
		[Persistent("listingsAdded")]
		private int _listingsAdded;

		[Persistent("listingsAddedBelravel")]
		private int _listingsAddedBelravel;

		[Persistent("listingsEdited")]
		private int _listingsEdited;

		[Persistent("listingsEditedBelravel")]
		private int _listingsEditedBelravel;

		[Persistent("listingsDeleted")]
		private int _listingsDeleted;

		[Persistent("listingsDeletedBelravel")]
		private int _listingsDeletedBelravel;

		/// <summary>
		/// Invalid counts exist once for listings and once for wants, with no Belravel counterpart.
		/// </summary>
		[Persistent("listingsInvalid")]
		private int _listingsInvalid;

		[Persistent("wantsAdded")]
		private int _wantsAdded;

		[Persistent("wantsAddedBelravel")]
		private int _wantsAddedBelravel;

		[Persistent("wantsEdited")]
		private int _wantsEdited;

		[Persistent("wantsEditedBelravel")]
		private int _wantsEditedBelravel;

		[Persistent("wantsDeleted")]
		private int _wantsDeleted;

		[Persistent("wantsDeletedBelravel")]
		private int _wantsDeletedBelravel;

		[Persistent("wantsInvalid")]
		private int _wantsInvalid;

		/// <summary>
		/// Non-nullable DateTime, so an unset start or end time reads as DateTime.MinValue rather
		/// than null.
		/// </summary>
		[Persistent("sessionStarted")]
		private DateTime _sessionStarted;

		[Persistent("sessionEnded")]
		private DateTime _sessionEnded;
		#endregion

		/// <summary>
		/// Passes no session to XPOTrackChangesBase.
		/// </summary>
		public SessionStatistics()
			: base()
		{
			// default constructor
		}

		public SessionStatistics(Session s)
			: base(s)
		{
			// constructor used by XPO
		}

		[PersistentAlias("_listingsAdded")]
		public int ListingsAdded
		{
			get { return _listingsAdded; }
			set
			{
				// Example: a caller doing ListingsAdded++ with the counter at 4 reads 4 and
				// assigns 5. The guard sees a change, old holds 4, and OnChanged("ListingsAdded",
				// 4, 5) runs unless loading. In C#'s default unchecked context, ++ on int.MaxValue
				// yields int.MinValue, and this setter stores it like any other value.
				if (value == _listingsAdded)
					return;

				int old = _listingsAdded;
				_listingsAdded = value;
				if (!IsLoading)
					OnChanged(FIELD_ListingsAdded, old, value);
			}
		}

		[PersistentAlias("_listingsAddedBelravel")]
		public int ListingsAddedBelravel
		{
			get { return _listingsAddedBelravel; }
			set
			{
				// The Belravel counters are separate columns. Nothing here keeps them in step with
				// ListingsAdded or any other counter.
				if (value == _listingsAddedBelravel)
					return;

				int old = _listingsAddedBelravel;
				_listingsAddedBelravel = value;
				if (!IsLoading)
					OnChanged(FIELD_ListingsAddedBelravel, old, value);
			}
		}

		[PersistentAlias("_listingsEdited")]
		public int ListingsEdited
		{
			get { return _listingsEdited; }
			set
			{
				if (value == _listingsEdited)
					return;

				int old = _listingsEdited;
				_listingsEdited = value;
				if (!IsLoading)
					OnChanged(FIELD_ListingsEdited, old, value);
			}
		}

		[PersistentAlias("_listingsEditedBelravel")]
		public int ListingsEditedBelravel
		{
			get { return _listingsEditedBelravel; }
			set
			{
				if (value == _listingsEditedBelravel)
					return;

				int old = _listingsEditedBelravel;
				_listingsEditedBelravel = value;
				if (!IsLoading)
					OnChanged(FIELD_ListingsEditedBelravel, old, value);
			}
		}

		[PersistentAlias("_listingsDeleted")]
		public int ListingsDeleted
		{
			get { return _listingsDeleted; }
			set
			{
				if (value == _listingsDeleted)
					return;

				int old = _listingsDeleted;
				_listingsDeleted = value;
				if (!IsLoading)
					OnChanged(FIELD_ListingsDeleted, old, value);
			}
		}

		[PersistentAlias("_listingsDeletedBelravel")]
		public int ListingsDeletedBelravel
		{
			get { return _listingsDeletedBelravel; }
			set
			{
				if (value == _listingsDeletedBelravel)
					return;

				int old = _listingsDeletedBelravel;
				_listingsDeletedBelravel = value;
				if (!IsLoading)
					OnChanged(FIELD_ListingsDeletedBelravel, old, value);
			}
		}

		[PersistentAlias("_listingsInvalid")]
		public int ListingsInvalid
		{
			get { return _listingsInvalid; }
			set
			{
				if (value == _listingsInvalid)
					return;

				int old = _listingsInvalid;
				_listingsInvalid = value;
				if (!IsLoading)
					OnChanged(FIELD_ListingsInvalid, old, value);
			}
		}

		[PersistentAlias("_wantsAdded")]
		public int WantsAdded
		{
			get { return _wantsAdded; }
			set
			{
				// Same pattern for wants: assigning the current value returns here without
				// recording a change.
				if (value == _wantsAdded)
					return;

				int old = _wantsAdded;
				_wantsAdded = value;
				if (!IsLoading)
					OnChanged(FIELD_WantsAdded, old, value);
			}
		}

		[PersistentAlias("_wantsAddedBelravel")]
		public int WantsAddedBelravel
		{
			get { return _wantsAddedBelravel; }
			set
			{
				if (value == _wantsAddedBelravel)
					return;

				int old = _wantsAddedBelravel;
				_wantsAddedBelravel = value;
				if (!IsLoading)
					OnChanged(FIELD_WantsAddedBelravel, old, value);
			}
		}

		[PersistentAlias("_wantsEdited")]
		public int WantsEdited
		{
			get { return _wantsEdited; }
			set
			{
				if (value == _wantsEdited)
					return;

				int old = _wantsEdited;
				_wantsEdited = value;
				if (!IsLoading)
					OnChanged(FIELD_WantsEdited, old, value);
			}
		}

		[PersistentAlias("_wantsEditedBelravel")]
		public int WantsEditedBelravel
		{
			get { return _wantsEditedBelravel; }
			set
			{
				if (value == _wantsEditedBelravel)
					return;

				int old = _wantsEditedBelravel;
				_wantsEditedBelravel = value;
				if (!IsLoading)
					OnChanged(FIELD_WantsEditedBelravel, old, value);
			}
		}

		[PersistentAlias("_wantsDeleted")]
		public int WantsDeleted
		{
			get { return _wantsDeleted; }
			set
			{
				if (value == _wantsDeleted)
					return;

				int old = _wantsDeleted;
				_wantsDeleted = value;
				if (!IsLoading)
					OnChanged(FIELD_WantsDeleted, old, value);
			}
		}

		[PersistentAlias("_wantsDeletedBelravel")]
		public int WantsDeletedBelravel
		{
			get { return _wantsDeletedBelravel; }
			set
			{
				if (value == _wantsDeletedBelravel)
					return;

				int old = _wantsDeletedBelravel;
				_wantsDeletedBelravel = value;
				if (!IsLoading)
					OnChanged(FIELD_WantsDeletedBelravel, old, value);
			}
		}

		[PersistentAlias("_wantsInvalid")]
		public int WantsInvalid
		{
			get { return _wantsInvalid; }
			set
			{
				if (value == _wantsInvalid)
					return;

				int old = _wantsInvalid;
				_wantsInvalid = value;
				if (!IsLoading)
					OnChanged(FIELD_WantsInvalid, old, value);
			}
		}

		[PersistentAlias("_sessionStarted")]
		public DateTime SessionStarted
		{
			get { return _sessionStarted; }
			set
			{
				// DateTime == compares ticks only. Assigning the same instant with a different
				// DateTimeKind counts as unchanged, and the stored Kind stays as it was.
				if (value == _sessionStarted)
					return;

				DateTime old = _sessionStarted;
				_sessionStarted = value;
				if (!IsLoading)
					OnChanged(FIELD_SessionStarted, old, value);
			}
		}

		[PersistentAlias("_sessionEnded")]
		public DateTime SessionEnded
		{
			get { return _sessionEnded; }
			set
			{
				if (value == _sessionEnded)
					return;

				DateTime old = _sessionEnded;
				_sessionEnded = value;
				// SessionEnded is set independently of SessionStarted. This class does not check
				// that the end follows the start.
				if (!IsLoading)
					OnChanged(FIELD_SessionEnded, old, value);
			}
		}
	}
}
