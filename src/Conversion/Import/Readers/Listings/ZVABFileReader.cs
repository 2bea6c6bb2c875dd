namespace HomeBase.Conversion.Import.Readers.Listings
{
    /// <summary>
    /// ZVAB: tab delimited with a header row of English column names (Product Number, Title, ...).
    /// Dust jacket, binding and first edition are codes the converter maps itself.
    /// </summary>
    public class ZVABFileReader : HorizontalFileReader
    {
        public ZVABFileReader() : base("\t") { }

        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
            AddBSAValue(BookConditions, oneRecord["Condition"]);
            AddBSAValue(Editions, oneRecord["Edition"]);
        }

        protected override bool IsCatalogField(string key)
        {
            return false;
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            return oneRecord["Product Number"] != null || oneRecord["ISBN"] != null || oneRecord["Title"] != null || oneRecord["Author"] != null;
        }
    }
}
