using HomeBase.DomainModel;

namespace HomeBase.SoltebexServices.ISBNLookupWebService
{
    /// <summary>
    /// Belravel list-type codes of the lookup lists a catalogue entry's codes belong to.
    /// </summary>
    public enum LookupListCode
    {
        BINDING_TYPE_LIST = LookupListService.LOOKUPLIST_ABETYPECODE_BINDING,
        EDITION_LIST = LookupListService.LOOKUPLIST_ABETYPECODE_EDITION,
        LANGUAGE_LIST = LookupListService.LOOKUPLIST_ABETYPECODE_LANGUAGE,
        COUNTRY_LIST = LookupListService.LOOKUPLIST_ABETYPECODE_COUNTRY
    }
}
