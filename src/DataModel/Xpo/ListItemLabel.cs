/*
 * Stores, through XPO, a label and summary in one language for a lookup list item, linked to that
 * item by an indexed association. Each property setter ignores a value equal to the current one.
 * Otherwise it raises OnChanged with the matching FIELD constant, except while the object is
 * loading, so values read from storage do not count as edits.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    public class ListItemLabel : XPOCoreObject
    {
        public ListItemLabel()
        {
        }

        public ListItemLabel(Session s)
            : base(s)
        {
        }

        [Association("LookupListItem-ListItemLabel"), Indexed()]
        public LookupListItem listitem;

        public const string FIELD_LISTITEM = "listitem";

        /// <summary>
        /// The language column holds at most 7 characters and is indexed for lookups by language.
        /// </summary>
        [Indexed(), Persistent("language"), Size(7)]
        private string _language;

        public const string FIELD_LANGUAGE = "Language";

        [Persistent("label"), Size(200)]
        private string _label;

        public const string FIELD_LABEL = "Label";

        [Persistent("summary"), Size(500)]
        private string _summary;

        public const string FIELD_Summary = "Summary";

        /// <summary>
        /// PersistentAlias maps the public property to the private persisted field, so queries can
        /// use the property name.
        /// </summary>
        [PersistentAlias("_language")]
        public string Language
        {
            get
            {
                return _language;
            }
            set
            {
                if (StringEval.IsEqual(value, _language))
                {
                    return;
                }

                string oldValue = _language;
                _language = value;

                // Skipping the notification during load keeps freshly loaded objects from
                // appearing modified.
                if (!IsLoading)
                {
                    OnChanged(FIELD_LANGUAGE, oldValue, value);
                }
            }
        }

        [PersistentAlias("_label")]
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                if (StringEval.IsEqual(value, _label))
                {
                    return;
                }

                string oldValue = _label;
                _label = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_LABEL, oldValue, value);
                }
            }
        }

        [PersistentAlias("_summary")]
        public string Summary
        {
            get
            {
                return _summary;
            }
            set
            {
                if (StringEval.IsEqual(value, _summary))
                {
                    return;
                }

                string oldValue = _summary;
                _summary = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Summary, oldValue, value);
                }
            }
        }
    }
}
