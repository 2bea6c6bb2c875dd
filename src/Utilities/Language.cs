/*
 * Holds a language's display name and code, both settable after construction, and orders languages
 * by display name alone so that lists of them sort alphabetically.
 */
using System;

namespace HomeBase.Utilities
{
    public class Language : IComparable<Language>
    {
        string _displayName;
        string _languageCode;


        public Language(string displayName, string languageCode)
        {
            _displayName = displayName;
            _languageCode = languageCode;
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public String LanguageCode
        {
            get { return _languageCode; }
            set { _languageCode = value; }
        }

        #region IComparable<Language> Members

        /// <summary>
        /// Uses culture-sensitive string comparison, so two languages with the same display name
        /// compare as equal even when their codes differ.
        /// </summary>
        public int CompareTo(Language other)
        {
            return _displayName.CompareTo(other._displayName);
        }

        #endregion
    }
}
