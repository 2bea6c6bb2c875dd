using System.Collections.Generic;

namespace HomeBase.Conversion.Import
{
    /// <summary>
    /// One record read from an import file: field name to value, plus the catalog names found in
    /// it. A field that is absent or blank reads as null.
    /// </summary>
    public class ImportRecord
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly List<string> _catalogs = new List<string>();

        public string this[string fieldName]
        {
            get
            {
                string value;
                return fieldName != null && _values.TryGetValue(fieldName, out value) ? value : null;
            }
            set
            {
                if (fieldName == null) return;
                if (string.IsNullOrEmpty(value)) _values.Remove(fieldName);
                else _values[fieldName] = value;
            }
        }

        public ICollection<string> FieldNames
        {
            get { return _values.Keys; }
        }

        public List<string> Catalogs
        {
            get { return _catalogs; }
        }
    }
}
