using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers.Listings
{
    /// <summary>
    /// UIEE tagged records ("TI|title"), one field a line, records separated by a blank line.
    /// BookTrakker and Alibris files use the same tags.
    /// </summary>
    public class UIEEFileReader : VerticalFileReader
    {
        public UIEEFileReader() : base("", "") { }

        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
            AddBSAValue(BookConditions, oneRecord["CN"]);
            AddBSAValue(JacketConditions, oneRecord["JK"]);
            AddBSAValue(Bindings, oneRecord["BD"]);
            AddBSAValue(Editions, oneRecord["ED"]);
            AddBSAValue(PrintingList, oneRecord["PT"]);
            AddBSAValue(LocationList, oneRecord["LO"]);
        }

        protected override bool IsCatalogField(string key)
        {
            return StringEval.IsEqual(key, "MT");
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            return oneRecord["UR"] != null || oneRecord["TI"] != null || oneRecord["AA"] != null || oneRecord["BN"] != null || oneRecord["NC"] != null;
        }
    }
}
