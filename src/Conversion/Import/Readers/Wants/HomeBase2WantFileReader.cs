/*
 * Reads HomeBase 2 want files as tagged records that run from a WANS line to a WANE line, keeping
 * one that has a WANT, TNAM or ANAM tag.
 */
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers.Wants
{
    /// <summary>
    /// HomeBase 2 wants, tagged records between "WANS" and "WANE".
    /// </summary>
    public class HomeBase2WantFileReader : VerticalFileReader
    {
        public HomeBase2WantFileReader() : base("WANS", "WANE") { }

        /// <summary>
        /// Wants collect no values for mapping.
        /// </summary>
        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
        }

        protected override bool IsCatalogField(string key)
        {
            return false;
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            return oneRecord["WANT"] != null || oneRecord["TNAM"] != null || oneRecord["ANAM"] != null;
        }
    }
}
