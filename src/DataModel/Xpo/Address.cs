/*
 * Holds one postal address as an XPO persistent object: three street lines, city, province or
 * state, postal code and a country stored as a LookupListItem. Each persisted private field is
 * reached through a public alias property. That property's setter stores the new value and, unless
 * the object is loading, reports the old and new values through OnChanged under the matching
 * FIELD_ constant. CopyFromAddress copies all seven fields from another address through those
 * setters, and FullAddress builds multi-line text from whichever parts have a value.
 */
using System;
using System.Collections.Generic;

using DevExpress.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    public class Address : XPOBase
    {
        #region Persistence

        /// <summary>
        /// Persistent gives the column name and Size its width; the field name itself is referenced
        /// by the PersistentAlias on City, so the two must stay in step.
        /// </summary>
        [Size(80)]
        [Persistent("city")]
        private string _city;

        [Persistent("provState")]
        [Size(80)]
        private string _provState;

        /// <summary>
        /// Stored as a reference to a LookupListItem rather than as text; CountryText reads its
        /// Label.
        /// </summary>
        [Persistent("country")]
        private LookupListItem _country;

        [Size(20)]
        [Persistent("postalCode")]
        private string _postalCode;

        [Size(100)]
        [Persistent("addressLine1")]
        private string _addressLine1;

        [Size(100)]
        [Persistent("addressLine2")]
        private string _addressLine2;

        [Size(100)]
        [Persistent("addressLine3")]
        private string _addressLine3;

        #endregion

        #region Constructors

        public Address()
        {

        }

        public Address(Session s)
            : base(s)
        {

        }
        #endregion

        #region Alias Fields
        public const string FIELD_City = "City";
        [PersistentAlias("_city")]
        public string City
        {
            get { return _city; }
            // The string setters compare with !=, which compares string contents, so assigning an
            // equal string changes nothing and raises no notification. Otherwise the old value is
            // kept so OnChanged can report both old and new, and the notification is skipped while
            // IsLoading is true.
            set
            {
                if (value != _city)
                {
                    string old = _city;
                    _city = value;

                    if (!IsLoading)
                        OnChanged(FIELD_City, old, value);
                }
            }
        }

        public const string FIELD_ProvState = "ProvState";
        [PersistentAlias("_provState")]
        public string ProvState
        {
            get { return _provState; }
            set
            {
                if (value != _provState)
                {
                    string old = _provState;
                    _provState = value;

                    if (!IsLoading)
                        OnChanged(FIELD_ProvState, old, value);
                }
            }
        }

        public const string FIELD_Country = "Country";
        [PersistentAlias("_country")]
        public LookupListItem Country
        {
            get { return _country; }
            set
            {
                // Unlike the string setters, the lookup reference is compared with IsSame from the
                // base class, not with !=.
                if (!IsSame(value, _country))
                {
                    LookupListItem old = _country;
                    _country = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Country, old, value);
                }
            }
        }

        public const string FIELD_CountryText = "CountryText";
        [NonPersistent]
        public string CountryText
        {
            // Yields an empty string rather than null when no country is set, so FullAddress can
            // test it with StringEval.HasValue.
            get { return (Country != null) ? Country.Label : string.Empty; }
        }

        public const string FIELD_PostalCode = "PostalCode";
        [PersistentAlias("_postalCode")]
        public string PostalCode
        {
            get { return _postalCode; }
            set
            {
                if (value != _postalCode)
                {
                    string old = _postalCode;
                    _postalCode = value;

                    if (!IsLoading)
                        OnChanged(FIELD_PostalCode, old, value);
                }
            }
        }

        public const string FIELD_AddressLine1 = "AddressLine1";
        [PersistentAlias("_addressLine1")]
        public string AddressLine1
        {
            get { return _addressLine1; }
            set
            {
                if (value != _addressLine1)
                {
                    string old = _addressLine1;
                    _addressLine1 = value;

                    if (!IsLoading)
                        OnChanged(FIELD_AddressLine1, old, value);
                }
            }
        }

        public const string FIELD_AddressLine2 = "AddressLine2";
        [PersistentAlias("_addressLine2")]
        public string AddressLine2
        {
            get { return _addressLine2; }
            set
            {
                if (value != _addressLine2)
                {
                    string old = _addressLine2;
                    _addressLine2 = value;

                    if (!IsLoading)
                        OnChanged(FIELD_AddressLine2, old, value);
                }
            }
        }

        public const string FIELD_AddressLine3 = "AddressLine3";
        [PersistentAlias("_addressLine3")]
        public string AddressLine3
        {
            get { return _addressLine3; }
            set
            {
                if (value != _addressLine3)
                {
                    string old = _addressLine3;
                    _addressLine3 = value;

                    if (!IsLoading)
                        OnChanged(FIELD_AddressLine3, old, value);
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Copies field by field through the public setters, so each field that differs raises its
        /// own OnChanged and equal fields raise none. A null copyFrom throws NullReferenceException
        /// on the first read, before anything is changed.
        /// </summary>
        public void CopyFromAddress(Address copyFrom)
        {
            AddressLine1 = copyFrom.AddressLine1;
            AddressLine2 = copyFrom.AddressLine2;
            AddressLine3 = copyFrom.AddressLine3;

            City = copyFrom.City;
            // Assigns the same LookupListItem reference, so both addresses then point at one
            // lookup entry.
            Country = copyFrom.Country;
            PostalCode = copyFrom.PostalCode;
            ProvState = copyFrom.ProvState;
        }
        #endregion

        #region Dependent Data
        public const string FIELD_FullAddress = "FullAddress";
        [NonPersistent]
        public string FullAddress
        {
            get
            {
                // Street lines go into result first, each only if StringEval.HasValue accepts it,
                // so blank lines are not added at all.
                List<string> result = new List<string>();
                if (StringEval.HasValue(AddressLine1))
                    result.Add(AddressLine1);
                if (StringEval.HasValue(AddressLine2))
                    result.Add(AddressLine2);
                if (StringEval.HasValue(AddressLine3))
                    result.Add(AddressLine3);

                // City, ProvState and PostalCode are collected separately and passed with ", " to
                // make one string. For City "Town", empty ProvState and PostalCode "000", this
                // list holds two items, and they become a single entry of result rather than
                // separate ones.
                List<string> address = new List<string>();
                if (StringEval.HasValue(City))
                    address.Add(City);
                if (StringEval.HasValue(ProvState))
                    address.Add(ProvState);
                if (StringEval.HasValue(PostalCode))
                    address.Add(PostalCode);

                string addl = StringUtil.CreateStringFromList(address, ", ");
                // If none of the three had a value, addl is tested again so no empty entry is
                // added.
                if (StringEval.HasValue(addl))
                    result.Add(addl);

                if (StringEval.HasValue(CountryText))
                    result.Add(CountryText);

                // The country label, when present, becomes the last entry, and the entries are
                // passed with Environment.NewLine as separator.
                return StringUtil.CreateStringFromList(result, System.Environment.NewLine);
            }
        }
        #endregion
    }
}
