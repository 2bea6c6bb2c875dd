/*
 * Imports clients from records keyed by ClientFields names. The base ConvertRecords calls
 * ConvertOneRow for each record inside batched transactions, and it calls DoRecordPurge first when
 * purging is requested. Each record gets an ID, either trimmed from the record or generated. Any
 * stored client with that ID is deleted, and a new client is created and filled. Text is cut with
 * StringUtil.Trim, client type and country are resolved through lookup lists, and the client is
 * saved. The number of imported records goes to the import statistics.
 */
using System;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Converters.Clients
{
    /// <summary>
    /// Imports clients from records keyed by ClientFields names. A client whose ID already exists
    /// replaces the old one; a record without an ID gets a generated one.
    /// </summary>
    public class ClientConverter : RecordConverter
    {
        /// <summary>
        /// These are the maximum lengths passed to StringUtil.Trim, one for the client ID and one
        /// for the other text fields.
        /// </summary>
        private const int LIMIT_CLIENTID = 40;
        private const int LIMIT_TEXT = 255;

        protected override void DoRecordPurge()
        {
            log.Debug("Purging Clients");
            HomeBaseApp.Model.Clients.PurgeAllClients();
        }

        protected override void RegisterImportedCount(int count)
        {
            HomeBaseApp.Model.ImportStatistics.RegisterImportedClients(count);
        }

        protected override string GetItemIdFromRecord(ImportRecord oneRecord)
        {
            return oneRecord[ClientFields.ClientID.ToString()];
        }

        protected override void ConvertOneRow(ImportRecord oneRecord)
        {
            // The ID is trimmed before it is registered or looked up, so all later steps use the
            // stored form. A blank ID is replaced by the next auto-increment ID, and a log message
            // is recorded.
            string clientId = StringUtil.Trim(GetItemIdFromRecord(oneRecord), LIMIT_CLIENTID);
            if (StringEval.HasValue(clientId))
            {
                HomeBaseApp.Model.Clients.RegisterVendorID(clientId);
            }
            else
            {
                clientId = HomeBaseApp.Model.Clients.GetNextAutoIncVendorID().ToString();
                HomeBaseApp.Model.ImportStatistics.RegisterClientLogMessage(clientId, String.Format(DisplayMessages.Import_GeneratedNewClientId, clientId));
            }
            // A duplicate ID replaces the client rather than merging into it. Two records with the
            // same ID in one file leave only the later one.
            Client client = HomeBaseApp.Model.Clients.GetClientByClientID(clientId);
            if (client != null)
            {
                client.Delete();
                HomeBaseApp.Model.ImportStatistics.RegisterClientLogMessage(clientId, String.Format(DisplayMessages.Import_ExistingClientIdFound, clientId));
            }
            client = HomeBaseApp.Model.Clients.CreateNew();
            client.ClientId = clientId;
            client.ClientName = StringUtil.Trim(oneRecord[ClientFields.ClientName.ToString()], LIMIT_TEXT);
            client.CompanyName = StringUtil.Trim(oneRecord[ClientFields.Company.ToString()], LIMIT_TEXT);
            // A blank client type leaves the default. An unknown type becomes a new user list
            // item.
            LookupListItem clientType = GetOrCreateLookupListItem(HomeBaseApp.Model.Lists.ClientTypeList, oneRecord[ClientFields.ClientType.ToString()]);
            if (clientType != null) client.ClientType = clientType;
            client.AddressLine1 = StringUtil.Trim(oneRecord[ClientFields.Address.ToString()], LIMIT_TEXT);
            client.AddressLine2 = StringUtil.Trim(oneRecord[ClientFields.Address2.ToString()], LIMIT_TEXT);
            client.AddressLine3 = StringUtil.Trim(oneRecord[ClientFields.Address3.ToString()], LIMIT_TEXT);
            client.City = StringUtil.Trim(oneRecord[ClientFields.City.ToString()], LIMIT_TEXT);
            client.ProvState = StringUtil.Trim(oneRecord[ClientFields.Province.ToString()], LIMIT_TEXT);
            client.PostalCode = StringUtil.Trim(oneRecord[ClientFields.PostalCode.ToString()], LIMIT_TEXT);
            // Matching the country falls through three steps in order (see GetCountry).
            client.Country = GetCountry(oneRecord[ClientFields.Country.ToString()]);
            client.PhonePrimary = StringUtil.Trim(oneRecord[ClientFields.Phone.ToString()], LIMIT_TEXT);
            client.PhoneAlternate = StringUtil.Trim(oneRecord[ClientFields.AltPhone.ToString()], LIMIT_TEXT);
            client.PhoneFax = StringUtil.Trim(oneRecord[ClientFields.Fax.ToString()], LIMIT_TEXT);
            client.Email = StringUtil.Trim(oneRecord[ClientFields.Email.ToString()], LIMIT_TEXT);
            // Notes are stored in full, with no length limit.
            client.Notes = oneRecord[ClientFields.Notes.ToString()];
            client.Save();
        }

        /// <summary>
        /// A country is matched by name first, then by ISO3 code; an unknown name becomes a user item.
        /// </summary>
        private static LookupListItem GetCountry(string country)
        {
            // The country name is tried first. Next, the trimmed value is upper-cased and tried as
            // an ISO3 code, so " abc " is looked up as "ABC". Only when both fail is a user item
            // created with the name.
            if (StringEval.IsEmpty(country)) return null;
            return GetLookupListItem(HomeBaseApp.Model.Lists.CountryList, country)
                ?? HomeBaseApp.Model.Lists.GetItemByIsoCode(DomainModel.LookupListService.LOOKUPLIST_ABETYPECODE_COUNTRY, country.Trim().ToUpper())
                ?? GetOrCreateLookupListItem(HomeBaseApp.Model.Lists.CountryList, country);
        }
    }
}
