/*
 * One login account, persisted by XPO to the User table with optimistic locking. It holds the
 * login name, password, full name, active and admin flags, and last login time. Each setter skips
 * an unchanged value with ==, stores the new value and calls OnChanged unless the object is
 * loading.
 */
using System;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
	[Persistent("User")]
	[OptimisticLocking(true)]
	public class User : XPOBase
	{
		#region FIELD NAMES
		public const string FIELD_LoginName = "LoginName";
		public const string FIELD_LoginPassword = "LoginPassword";
		public const string FIELD_FullName = "FullName";
		public const string FIELD_IsActive = "IsActive";
		public const string FIELD_LastLogin = "LastLogin";
		public const string FIELD_IsAdmin = "IsAdmin";
		#endregion

		#region Fields

		/// <summary>
		/// The login name column is 300 characters wide; the password column is only 20.
		/// </summary>
		[Persistent("loginName"),
		Size(300)]
		private string _loginName;

		[Persistent("loginPassword"),
		Size(20)]
		private string _loginPassword;

		[Persistent("fullName"),
		Size(80)]
		private string _fullName;

		[Persistent("isActive")]
		private bool _isActive;

		/// <summary>
		/// Non-nullable, so an unassigned LastLogin reads as DateTime.MinValue.
		/// </summary>
		[Persistent("lastLogin")]
		private DateTime _lastLogin;

		[Persistent("isAdmin")]
		private bool _isAdmin;
		#endregion

		public User()
			: base()
		{
			// default constructor
		}

		public User(Session s)
			: base(s)
		{
			// constructor used by XPO
		}

		[PersistentAlias("_loginName")]
		public string LoginName
		{
			get { return _loginName; }
			set
			{
				// == on strings is ordinal and case-sensitive, so changing "Admin" to "admin"
				// counts as a change and is recorded.
				if (value == _loginName)
					return;

				string old = _loginName;
				_loginName = value;
				if (!IsLoading)
					OnChanged(FIELD_LoginName, old, value);
			}
		}

		[PersistentAlias("_loginPassword")]
		public string LoginPassword
		{
			get { return _loginPassword; }
			set
			{
				if (value == _loginPassword)
					return;

				string old = _loginPassword;
				_loginPassword = value;
				if (!IsLoading)
					OnChanged(FIELD_LoginPassword, old, value);
			}
		}

		[PersistentAlias("_fullName")]
		public string FullName
		{
			get { return _fullName; }
			set
			{
				if (value == _fullName)
					return;

				string old = _fullName;
				_fullName = value;
				if (!IsLoading)
					OnChanged(FIELD_FullName, old, value);
			}
		}

		[PersistentAlias("_isActive")]
		public bool IsActive
		{
			get { return _isActive; }
			set
			{
				// IsActive and IsAdmin are independent columns. Nothing here stops an inactive
				// user from having IsAdmin set to true.
				if (value == _isActive)
					return;

				bool old = _isActive;
				_isActive = value;
				if (!IsLoading)
					OnChanged(FIELD_IsActive, old, value);
			}
		}

		[PersistentAlias("_lastLogin")]
		public DateTime LastLogin
		{
			get { return _lastLogin; }
			set
			{
				if (value == _lastLogin)
					return;

				DateTime old = _lastLogin;
				_lastLogin = value;
				if (!IsLoading)
					OnChanged(FIELD_LastLogin, old, value);
			}
		}

		[PersistentAlias("_isAdmin")]
		public bool IsAdmin
		{
			get { return _isAdmin; }
			set
			{
				if (value == _isAdmin)
					return;

				bool old = _isAdmin;
				_isAdmin = value;
				if (!IsLoading)
					OnChanged(FIELD_IsAdmin, old, value);
			}
		}
	}
}
