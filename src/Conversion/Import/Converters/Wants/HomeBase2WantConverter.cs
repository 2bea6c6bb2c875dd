/*
 * Imports HomeBase 2 tagged wants. Each tag listed in TAGS has its value copied under its
 * WantFields name into a fresh record, and that record is passed to WantConverter. Tags not in
 * TAGS are not carried over.
 */
namespace HomeBase.Conversion.Import.Converters.Wants
{
    /// <summary>
    /// HomeBase 2 tagged wants: the four-letter tags are renamed to WantFields names first.
    /// </summary>
    public class HomeBase2WantConverter : WantConverter
    {
        private static readonly string[,] TAGS = {
            { "WANT", "WantID" }, { "CLNT", "ClientID" }, { "ANAM", "Author" }, { "TNAM", "Title" }, { "PBLS", "Publisher" },
            { "SUB1", "Keywords" }, { "WCOM", "Comment" }, { "EDTN", "FirstEdition" }, { "SIGN", "Signed" }, { "BIND", "Binding" },
            { "STAT", "Status" }, { "JACK", "DustJacket" }, { "PRCA", "MinPrice" }, { "PRCZ", "MaxPrice" } };

        protected override void ConvertOneRow(ImportRecord oneRecord)
        {
            ImportRecord renamed = new ImportRecord();
            for (int i = 0; i < TAGS.GetLength(0); i++)
            {
                // For example, the value under "WANT" lands under "WantID". A missing tag reads as
                // null, and setting null stores nothing, so the field stays absent.
                renamed[TAGS[i, 1]] = oneRecord[TAGS[i, 0]];
            }
            base.ConvertOneRow(renamed);
        }

        protected override string GetItemIdFromRecord(ImportRecord oneRecord)
        {
            // A raw tagged record gives its WANT value here. The renamed record that
            // base.ConvertOneRow passes back in has no "WANT" key, so its ID comes from the base
            // WantID lookup.
            return oneRecord["WANT"] ?? base.GetItemIdFromRecord(oneRecord);
        }
    }
}
