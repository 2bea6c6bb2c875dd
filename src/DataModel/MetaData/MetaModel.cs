/*
 * Process-wide registry that maps persistent classes to their MetaTable descriptions, built from
 * one XPDictionary. Initialize must be called before RegisterPersistentClass, because registration
 * reads the dictionary. A second registration of the same type is ignored and keeps the first
 * MetaTableWrap. GetMetaTableByType returns null for a type that was never registered.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Timers;

using DevExpress.XtraReports.UI;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;

namespace HomeBase.DataModel.MetaData
{
    public static class MetaModel
    {
        static XPDictionary _dictionary;

        public static void Initialize(XPDictionary anXpDictionary)
        {
            _dictionary = anXpDictionary;
        }

        public static bool IsInitialized()
        {
            return _dictionary != null;
        }

        public static void RegisterPersistentClass(Type anXpObjectClass, MetaTableWrap tableSettings)
        {
            MetaTable foundMeta;

            if (!_metaTables.TryGetValue(anXpObjectClass, out foundMeta))
            {
                // Throws when the XPO dictionary does not know the class; nothing is added in that
                // case.
                XPClassInfo xpObject = _dictionary.GetClassInfo(anXpObjectClass);
                if (xpObject == null)
                    throw new Exception(String.Format(ResourceFiles.ErrorMessages.MetaModel_ClassNotRecognized, anXpObjectClass.FullName));
                MetaTable tempMeta = new MetaTable(xpObject, tableSettings);
                _metaTables.Add(anXpObjectClass, tempMeta);
            }
        }

        public static MetaTable GetMetaTableByType(Type ofWhatType)
        {
            MetaTable foundMeta;
            _metaTables.TryGetValue(ofWhatType, out foundMeta);

            return foundMeta;
        }

        private static Dictionary<Type, MetaTable> _metaTables = new Dictionary<Type, MetaTable>();
    }
}
