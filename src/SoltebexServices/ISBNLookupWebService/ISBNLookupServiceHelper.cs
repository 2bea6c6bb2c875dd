/*
 * Looks up books by ISBN through the Soltebex catalogue service and turns each returned catalogue
 * entry into a new Listing. The lookup makes sure a token exists, retries once after a fresh token
 * prompt when access is denied, and maps the outcome into a result code plus an optional list of
 * listings.
 */
using System;
using System.Collections.Generic;
using Common.Logging;
using HomeBase.Soltebex.Services.Catalogue;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;

namespace HomeBase.SoltebexServices.ISBNLookupWebService
{
    public class ISBNLookupResult
    {
        /// <summary>
        /// Defaults to NoError, and the entry list stays null unless a lookup succeeds.
        /// </summary>
        private BelravelServiceResult _result = BelravelServiceResult.NoError;
        private List<Listing> _catalogEntries = null;

        public ISBNLookupResult(BelravelServiceResult resultCode)
        {
            _result = resultCode;
        }

        public ISBNLookupResult()
        {
            // no-args constructor
        }

        public BelravelServiceResult ServiceResult
        {
            get { return _result; }
            set { _result = value; }
        }

        public List<Listing> CatalogEntries
        {
            get { return _catalogEntries; }
            set { _catalogEntries = value; }
        }

    }

    public class ISBNLookupServiceHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof (ISBNLookupServiceHelper));
        private readonly SecurityService _securityService;

        public ISBNLookupServiceHelper()
        {
            _securityService = HomeBaseApp.Model.SecurityService;
        }

        private Listing CreateListingFromBookListingLookupResult(CatalogueEntry oneResult)
        {
            LookupListService lookupSvc = HomeBaseApp.Model.Lists;

            // Each catalogue entry creates a new listing through the listing service instead of
            // matching an existing one.
            Listing newListing = HomeBaseApp.Model.Listings.CreateNew();

            // Populate primary fields of the listing with values from Soltebex book lookup call

            newListing.PrimaryName = oneResult.title;

            newListing.PrimaryCreator = oneResult.author;
            // When the entry has no author, the editor becomes the primary creator.
            if (StringEval.IsEmpty(newListing.PrimaryCreator))
            {
                newListing.PrimaryCreator = oneResult.editor;
            }

            newListing.PrimaryIdent = oneResult.isbn;

            newListing.Illustrator = oneResult.illustrator;

            // Lookup list conditions            
            newListing.BindingType = lookupSvc.GetItemByBelravelCode((int) LookupListCode.BINDING_TYPE_LIST,
                                                                oneResult.bindingBsaCode);
            newListing.Edition = lookupSvc.GetItemByBelravelCode((int) LookupListCode.EDITION_LIST, oneResult.edition);
            newListing.Keywords = oneResult.keywords;
            newListing.Language = lookupSvc.GetItemByIsoCode((int) LookupListCode.LANGUAGE_LIST, oneResult.language);

            newListing.PageCount = oneResult.pageCount.ConvertToNullableInt();

            // Publisher Town/State/Country (i.e. MFG_PLACE)
            LookupListItem countryListItem = lookupSvc.GetItemByIsoCode((int) LookupListCode.COUNTRY_LIST,
                                                                        oneResult.publisherCountry);
            // An unknown country adds an empty string, so the place is combined from city,
            // province or state and an empty country.
            string countryName = (countryListItem != null) ? countryListItem.Label : String.Empty;
            newListing.MfgPlace = StringUtil.CombineValues(oneResult.publisherCity,
                                                           oneResult.publisherProvState,
                                                           countryName);

            // Publisher Name  
            newListing.MfgName = oneResult.publisherName;

            // Publication Year  
            newListing.MfgYear = (int) oneResult.publicationYear;

            newListing.Volume = oneResult.volume;

            return newListing;
        }

        public ISBNLookupResult FindBooksByIsbnSoltebex(string isbn)
        {
            // With no token the user is prompted once; a cancelled prompt returns UserCancelled,
            // and a prompt that still leaves no token returns ErrorOccured.
            if (!_securityService.HasSecurityToken())
            {
                if (!_securityService.PromptUserToGetToken())
                {
                    return new ISBNLookupResult(BelravelServiceResult.UserCancelled);
                }
            }
            if (!_securityService.HasSecurityToken())
            {
                return new ISBNLookupResult(BelravelServiceResult.ErrorOccured);
            }

            GetCatalogueEntriesResponse response;
            using (new NamedSelfStopingTimer(log, "Invoking an ISBN lookup to Soltebex"))
            {
                try
                {
                    response = PerformBookLookup(isbn);
                    // Access denied triggers one new prompt and one retry with the new token; if
                    // the retry is denied again, the method falls through to the final
                    // ErrorOccured.
                    if (response.authenticationResult == AuthenticationStatusCode.accessdenied)
                    {
                        if (_securityService.PromptUserToGetToken())
                        {
                            response = PerformBookLookup(isbn);
                        }
                        else
                        {
                            return new ISBNLookupResult(BelravelServiceResult.UserCancelled);
                        }
                    }

                    if (response.authenticationResult == AuthenticationStatusCode.accessgranted)
                    {
                        ISBNLookupResult result = new ISBNLookupResult();
                        // Only a succeeded call fills the entries, and only a failed call gives
                        // ErrorOccured, so any other status returns NoError with no entries.
                        if (response.serviceResult == ServiceResultStatusCode.succeeded)
                        {
                            result.CatalogEntries = ConvertToListings(response.responseBody);
                        }
                        result.ServiceResult = (response.serviceResult == ServiceResultStatusCode.failed)
                                                   ? BelravelServiceResult.ErrorOccured
                                                   : BelravelServiceResult.NoError;
                        return result;
                    }
                }
                catch (Exception e)
                {
                    log.Error(e.Message, e);
                    return new ISBNLookupResult(BelravelServiceResult.ErrorOccured);
                }
            }

            return new ISBNLookupResult(BelravelServiceResult.ErrorOccured);
        }

        private List<Listing> ConvertToListings(CatalogueEntry[] catalogEntries)
        {
            List<Listing> listings = new List<Listing>();
            Listing oneListing;
            // One listing is built per entry, in the order the service returned them; a null array
            // throws here and ends up in the caller's catch.
            foreach (CatalogueEntry oneResult in catalogEntries)
            {
                oneListing = CreateListingFromBookListingLookupResult(oneResult);
                listings.Add(oneListing);
            }
            return listings;
        }

        /// <summary>
        /// Performs the call out to Soltebex web service
        /// </summary>
        /// <param name="isbn">ISBN of the book</param>
        /// <returns>Result of the Soltebex web service call</returns>
        private GetCatalogueEntriesResponse PerformBookLookup(string isbn)
        {
            // A new client is made for each call, and it reads the token at call time, so the
            // retry after a prompt sends the fresh token.
            CatalogueClient svcClient = new CatalogueClient();
            GetCatalogueEntriesRequest request = new GetCatalogueEntriesRequest();
            request.apiKey = _securityService.SecurityToken;
            request.isbn = isbn;

            return svcClient.GetCatalogueEntries(request);
        }
    }
}
