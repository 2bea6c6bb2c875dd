/*
 * Models a client record stored in the Client table, with optimistic locking, change tracking and
 * logical delete inherited from XPOTrackChangesBase. A client owns one Address object.
 * AfterConstruction creates it when missing, and the City, Country and other address properties
 * read and write straight through to it. OnSaved saves it after the client itself is saved. A
 * static default client type, set through SetDefaultClientType, is copied into ClientType whenever
 * AfterConstruction runs. FullMailingAddress and AddressLines assemble display text from the name
 * fields and the address.
 */
using System;
using System.Data.SqlClient;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Collections.Generic;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    /// <summary>
    /// OptimisticLocking(true) has XPO check for concurrent changes on update, so conflicting edits
    /// of the same client are detected instead of silently overwritten.
    /// </summary>
    [OptimisticLocking(true)]
    [Persistent("Client")]
    public class Client : XPOTrackChangesBase
    {
        #region Static Initialization

        /// <summary>
        /// Shared by every Client in the process. It stays null until SetDefaultClientType is
        /// called, and only clients constructed afterwards pick up the value, since it is read in
        /// AfterConstruction.
        /// </summary>
        [NonPersistent]
        private static LookupListItem _defaultClientType = null;
        /// <summary>
        /// Internal, so only code in this assembly can change the default.
        /// </summary>
        internal static void SetDefaultClientType(LookupListItem defaultType)
        {
            _defaultClientType = defaultType;
        }
        #endregion

        #region Persistence

        /// <summary>
        /// Indexed adds a database index on the column, here on the client type link and on
        /// ClientId below.
        /// </summary>
        [Indexed]
        [Persistent("clientType")]
        private LookupListItem _clientType;

        [Indexed]
        [Persistent("ClientId")]
        [Size(40)]
        private string _clientId;

        [Size(100)]
        [Persistent("companyName")]
        private string _companyName;

        [Persistent("clientName")]
        [Size(100)]
        private string _clientName;

        /// <summary>
        /// Reference to a separate Address persistent object whose own fields hold the address
        /// data; the Client row stores only the link.
        /// </summary>
        [Persistent("address")]
        private Address _address;

        [Size(40)]
        [Persistent("phonePrimary")]
        private string _phonePrimary;

        [Persistent("phoneAlternate")]
        [Size(40)]
        private string _phoneAlternate;

        [Persistent("phoneFax")]
        [Size(40)]
        private string _phoneFax;

        [Persistent("email")]
        [Size(128)]
        private string _email;

        [Persistent("notes")]
        [Size(4000)]
        private string _notes;

        #endregion

        #region Constructors

        public Client()
        {

        }

        public Client(Session s)
            : base(s)
        {

        }

        #endregion

        #region Core Overrides

        /// <summary>
        /// base.OnSaved runs first, so the Added or Updated DataChangeEvent from XPOEventFiringBase
        /// is fired before the address is saved. Address.Save() then runs on every save of the
        /// client, whether or not the address changed. If Address has been set to null, this throws
        /// NullReferenceException.
        /// </summary>
        protected override void OnSaved(bool isNew)
        {
            base.OnSaved(isNew);

            Address.Save();
        }
        #endregion

        #region AfterConstruction

        /// <summary>
        /// AfterConstruction is XPO's hook for newly created objects, so clients loaded from the
        /// database keep their stored address and type.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();

            // The null check keeps an Address assigned earlier in construction. Otherwise a new
            // Address is created in the same Session, so the pass-through properties below have a
            // target.
            if (Address == null)
                Address = new Address(Session);

            //Need to set Default Lookup values as part of construction
            ClientType = _defaultClientType;
        }
        #endregion

        #region Alias Fields
        public const string FIELD_ClientType = "ClientType";
        [PersistentAlias("_clientType")]
        public LookupListItem ClientType
        {
            get { return _clientType; }
            set
            {
                // Compared with IsSame, like the other object references here, while the string
                // fields use !=.
                if (!IsSame(value, _clientType))
                {
                    LookupListItem old = _clientType;
                    _clientType = value;

                    if (!IsLoading)
                        OnChanged(FIELD_ClientType, old, value);
                }
            }
        }

        public const string FIELD_ClientTypeText = "ClientTypeText";
        [NonPersistent]
        public string ClientTypeText
        {
            // Empty string rather than null when no client type is set.
            get { return (ClientType != null) ? ClientType.Label : string.Empty; }
        }

        public const string FIELD_ClientId = "ClientId";
        [PersistentAlias("_clientId")]
        public string ClientId
        {
            get { return _clientId; }
            set
            {
                // String setters here use !=, which compares contents, so re-assigning an equal
                // value raises no OnChanged. Notifications are also suppressed while IsLoading is
                // true.
                if (value != _clientId)
                {
                    string old = _clientId;
                    _clientId = value;

                    if (!IsLoading)
                        OnChanged(FIELD_ClientId, old, value);
                }
            }
        }

        public const string FIELD_CompanyName = "CompanyName";
        [PersistentAlias("_companyName")]
        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                if (value != _companyName)
                {
                    string old = _companyName;
                    _companyName = value;

                    if (!IsLoading)
                        OnChanged(FIELD_CompanyName, old, value);
                }
            }
        }

        public const string FIELD_ClientName = "ClientName";
        [PersistentAlias("_clientName")]
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                if (value != _clientName)
                {
                    string old = _clientName;
                    _clientName = value;

                    if (!IsLoading)
                        OnChanged(FIELD_ClientName, old, value);
                }
            }
        }

        public const string FIELD_Address = "Address";
        [PersistentAlias("_address")]
        public Address Address
        {
            get { return _address; }
            set
            {
                // Like the other setters, replacing the address notifies listeners.
                if (!IsSame(value, _address))
                {
                    Address old = _address;
                    _address = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Address, old, value);
                }
            }
        }

        /// <summary>
        /// These address properties are not stored on Client; they read and write the owned
        /// Address. Changes are therefore recorded and notified by the Address under its own field
        /// names, not by the Client, and the properties throw NullReferenceException if Address is
        /// null.
        /// </summary>
        public const string FIELD_City = "City";
        [NonPersistent]
        public string City
        {
            get { return Address.City; }

            set { Address.City = value; }
        }

        public const string FIELD_ProvState = "ProvState";
        [NonPersistent]
        public string ProvState
        {
            get { return Address.ProvState; }

            set { Address.ProvState = value; }
        }

        /// <summary>
        /// Same pass-through for the country lookup; CountryText below repeats the logic of
        /// Address.CountryText against this property.
        /// </summary>
        public const string FIELD_Country = "Country";
        [NonPersistent]
        public LookupListItem Country
        {
            get { return Address.Country; }

            set { Address.Country = value; }
        }

        public const string FIELD_CountryText = "CountryText";
        [NonPersistent]
        public string CountryText
        {
            get { return (Country != null) ? Country.Label : string.Empty; }
        }

        public const string FIELD_PostalCode = "PostalCode";
        [NonPersistent]
        public string PostalCode
        {
            get { return Address.PostalCode; }

            set { Address.PostalCode = value; }
        }

        public const string FIELD_AddressLine1 = "AddressLine1";
        [NonPersistent]
        public string AddressLine1
        {
            get { return Address.AddressLine1; }

            set { Address.AddressLine1 = value; }
        }

        public const string FIELD_AddressLine2 = "AddressLine2";
        [NonPersistent]
        public string AddressLine2
        {
            get { return Address.AddressLine2; }

            set { Address.AddressLine2 = value; }
        }

        public const string FIELD_AddressLine3 = "AddressLine3";
        [NonPersistent]
        public string AddressLine3
        {
            get { return Address.AddressLine3; }

            set { Address.AddressLine3 = value; }
        }

        public const string FIELD_PhonePrimary = "PhonePrimary";
        [PersistentAlias("_phonePrimary")]
        public string PhonePrimary
        {
            get { return _phonePrimary; }
            set
            {
                if (value != _phonePrimary)
                {
                    string old = _phonePrimary;
                    _phonePrimary = value;

                    if (!IsLoading)
                        OnChanged(FIELD_PhonePrimary, old, value);
                }
            }
        }

        public const string FIELD_PhoneAlternate = "PhoneAlternate";
        [PersistentAlias("_phoneAlternate")]
        public string PhoneAlternate
        {
            get { return _phoneAlternate; }
            set
            {
                if (value != _phoneAlternate)
                {
                    string old = _phoneAlternate;
                    _phoneAlternate = value;

                    if (!IsLoading)
                        OnChanged(FIELD_PhoneAlternate, old, value);
                }
            }
        }

        public const string FIELD_PhoneFax = "PhoneFax";
        [PersistentAlias("_phoneFax")]
        public string PhoneFax
        {
            get { return _phoneFax; }
            set
            {
                if (value != _phoneFax)
                {
                    string old = _phoneFax;
                    _phoneFax = value;

                    if (!IsLoading)
                        OnChanged(FIELD_PhoneFax, old, value);
                }
            }
        }

        public const string FIELD_Email = "Email";
        [PersistentAlias("_email")]
        public string Email
        {
            get { return _email; }
            set
            {
                if (value != _email)
                {
                    string old = _email;
                    _email = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Email, old, value);
                }
            }
        }

        public const string FIELD_Notes = "Notes";
        [PersistentAlias("_notes")]
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (value != _notes)
                {
                    string old = _notes;
                    _notes = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Notes, old, value);
                }
            }
        }
        #endregion

        #region Dependent Data
        public const string FIELD_FullMailingAddress = "FullMailingAddress";
        [NonPersistent]
        public string FullMailingAddress
        {
            get
            {
                // Builds up to three entries, ClientName, CompanyName and the address text, each
                // only when it has a value, then passes them with Environment.NewLine as
                // separator.
                List<string> result = new List<string>();
                if (StringEval.HasValue(ClientName))
                    result.Add(ClientName);
                if (StringEval.HasValue(CompanyName))
                    result.Add(CompanyName);
                // Address.FullAddress is evaluated twice, once for the test and once for the add,
                // so the address text is built twice per call.
                if (StringEval.HasValue(Address.FullAddress))
                    result.Add(Address.FullAddress);
      
                return StringUtil.CreateStringFromList(result, System.Environment.NewLine);
            }
        }

        public const string FIELD_AddressLines = "AddressLines";
        [NonPersistent]
        public string AddressLines
        {
            get
            {
                // Only the three street lines, without city, province, postal code or country as
                // in Address.FullAddress; blank lines are left out.
                List<string> result = new List<string>();
                if (StringEval.HasValue(AddressLine1))
                    result.Add(AddressLine1);
                if (StringEval.HasValue(AddressLine2))
                    result.Add(AddressLine2);
                if (StringEval.HasValue(AddressLine3))
                    result.Add(AddressLine3);

                return StringUtil.CreateStringFromList(result, System.Environment.NewLine);
            }
        }
        #endregion
    }
}
