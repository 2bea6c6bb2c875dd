/*
 * Maps each client to one ClientDelimitedRecord of strings. The base class calls ConvertRecord
 * once per client and in order. Notes lose their line breaks so each client stays on one row of
 * the delimited file.
 */
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Export.Converters
{
    /// <summary>
    /// Maps one client to a delimited record; notes lose their line breaks.
    /// </summary>
    public class ClientDelimitedRecordConverter : AbstractRecordConverter<Client, ClientDelimitedRecord>
    {
        protected override ClientDelimitedRecord ConvertRecord(Client exportableItem)
        {
            // The added and updated dates are formatted with ToString, which uses the current
            // culture's default date format.
            return new ClientDelimitedRecord()
            {
                ClientId = exportableItem.ClientId
                ,ClientName = exportableItem.ClientName
                ,ClientType = exportableItem.ClientTypeText
                ,Company = exportableItem.CompanyName
                ,Address = exportableItem.AddressLine1
                ,Address2 = exportableItem.AddressLine2
                ,Address3 = exportableItem.AddressLine3
                ,City = exportableItem.City
                ,ProvState = exportableItem.ProvState
                ,PostalCode = exportableItem.PostalCode
                ,Country = exportableItem.CountryText
                ,Phone = exportableItem.PhonePrimary
                ,AltPhone = exportableItem.PhoneAlternate
                ,Fax = exportableItem.PhoneFax
                ,Email = exportableItem.Email
                ,PrivateNotes = StringUtil.RemoveLineBreaks(exportableItem.Notes)
                ,DateAdded = exportableItem.TrackAdded.ToString()
                ,DateUpdated = exportableItem.TrackUpdated.ToString()
            };
        }
    }
}
