/*
 * Stores one named setting with a value slot per type: bool, bounded string, unlimited text, int,
 * double and date. XPO persists it to the Setting table under optimistic locking. Each setter
 * skips an unchanged value using ==, stores the new value and calls OnChanged unless the object is
 * loading.
 */
using System;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
	[Persistent("Setting")]
	[OptimisticLocking(true)]
	public class Setting : XPOBase
	{
		#region FIELD NAMES
		public const string FIELD_Name = "Name";
		public const string FIELD_BoolValue = "BoolValue";
		public const string FIELD_StringValue = "StringValue";
		public const string FIELD_ClobValue = "ClobValue";
		public const string FIELD_IntValue = "IntValue";
		public const string FIELD_DoubleValue = "DoubleValue";
		public const string FIELD_DateValue = "DateValue";
		#endregion

		#region Fields

		[Persistent("name"),
		Size(80)]
		private string _name;

		/// <summary>
		/// Nullable columns let an unset value be stored as null rather than false, zero or a
		/// default date.
		/// </summary>
		[Persistent("boolValue")]
		private Nullable<bool> _boolValue;

		/// <summary>
		/// StringValue holds up to 4000 characters. ClobValue below is declared with unlimited
		/// size.
		/// </summary>
		[Persistent("stringValue"),
		Size(4000)]
		private string _stringValue;

		[Persistent("clobValue"),
		Size(SizeAttribute.Unlimited)]
		private string _clobValue;

		[Persistent("intValue")]
		private Nullable<int> _intValue;

		[Persistent("doubleValue")]
		private Nullable<double> _doubleValue;

		[Persistent("dateValue")]
		private Nullable<DateTime> _dateValue;
		#endregion

		public Setting()
			: base()
		{
			// default constructor
		}

		public Setting(Session s)
			: base(s)
		{
			// constructor used by XPO
		}

		[PersistentAlias("_name")]
		public string Name
		{
			get { return _name; }
			set
			{
				// String setters here use plain ==, an ordinal, case-sensitive comparison, unlike
				// the StringEval.IsEqual checks in the metadata classes.
				if (value == _name)
					return;

				string old = _name;
				_name = value;
				if (!IsLoading)
					OnChanged(FIELD_Name, old, value);
			}
		}

		[PersistentAlias("_boolValue")]
		public Nullable<bool> BoolValue
		{
			get { return _boolValue; }
			set
			{
				// Lifted == on Nullable: null equals null, and null never equals a value. Example:
				// with BoolValue null, assigning false passes the guard and calls
				// OnChanged("BoolValue", null, false).
				if (value == _boolValue)
					return;

				Nullable<bool> old = _boolValue;
				_boolValue = value;
				if (!IsLoading)
					OnChanged(FIELD_BoolValue, old, value);
			}
		}

		[PersistentAlias("_stringValue")]
		public string StringValue
		{
			get { return _stringValue; }
			set
			{
				if (value == _stringValue)
					return;

				string old = _stringValue;
				_stringValue = value;
				if (!IsLoading)
					OnChanged(FIELD_StringValue, old, value);
			}
		}

		[PersistentAlias("_clobValue")]
		public string ClobValue
		{
			get { return _clobValue; }
			set
			{
				if (value == _clobValue)
					return;

				string old = _clobValue;
				_clobValue = value;
				if (!IsLoading)
					OnChanged(FIELD_ClobValue, old, value);
			}
		}

		[PersistentAlias("_intValue")]
		public Nullable<int> IntValue
		{
			get { return _intValue; }
			set
			{
				if (value == _intValue)
					return;

				Nullable<int> old = _intValue;
				_intValue = value;
				if (!IsLoading)
					OnChanged(FIELD_IntValue, old, value);
			}
		}

		[PersistentAlias("_doubleValue")]
		public Nullable<double> DoubleValue
		{
			get { return _doubleValue; }
			set
			{
				// NaN == NaN is false, so assigning NaN over a stored NaN still passes the guard
				// and calls OnChanged.
				if (value == _doubleValue)
					return;

				Nullable<double> old = _doubleValue;
				_doubleValue = value;
				if (!IsLoading)
					OnChanged(FIELD_DoubleValue, old, value);
			}
		}

		[PersistentAlias("_dateValue")]
		public Nullable<DateTime> DateValue
		{
			get { return _dateValue; }
			set
			{
				if (value == _dateValue)
					return;

				Nullable<DateTime> old = _dateValue;
				_dateValue = value;
				if (!IsLoading)
					OnChanged(FIELD_DateValue, old, value);
			}
		}
	}
}
