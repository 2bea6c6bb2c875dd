namespace HomeBase.Conversion.Import.Readers.Listings
{
    /// <summary>
    /// BookRouter uses the UIEE tags, but PT is the binding (paper type) and RE may hold the ID.
    /// </summary>
    public class BookRouterFileReader : UIEEFileReader
    {
        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
            AddBSAValue(BookConditions, oneRecord["CN"]);
            AddBSAValue(JacketConditions, oneRecord["JK"]);
            AddBSAValue(Bindings, oneRecord["BD"] ?? oneRecord["PT"]);
            AddBSAValue(Editions, oneRecord["ED"]);
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            return base.IsRecordValid(oneRecord) || oneRecord["RE"] != null || oneRecord["IS"] != null;
        }
    }
}
