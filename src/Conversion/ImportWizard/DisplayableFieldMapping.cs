using System;

namespace HomeBase.Conversion.ImportWizard
{
    /// <summary>
    /// A field the user can map a file column to: the shown name and the field it stands for.
    /// </summary>
    public class DisplayableFieldMapping : IComparable<DisplayableFieldMapping>
    {
        private readonly string _displayName;
        private readonly string _mappedField;

        public DisplayableFieldMapping(string displayName, string mappedField)
        {
            _displayName = displayName;
            _mappedField = mappedField;
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        public string MappedField
        {
            get { return _mappedField; }
        }

        /// <summary>
        /// The mapping page lists the fields sorted by their shown names.
        /// </summary>
        public int CompareTo(DisplayableFieldMapping other)
        {
            return _displayName.CompareTo(other._displayName);
        }

        public override string ToString()
        {
            return _displayName;
        }
    }
}
