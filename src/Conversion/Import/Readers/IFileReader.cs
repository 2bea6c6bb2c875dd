/*
 * Declares what an import reader exposes: parsed rows as ImportRecord items, seven
 * LookupListItemMapping lists for lookup fields, a status event, and methods to load a file and
 * check the loaded data.
 */
using DevExpress.XtraEditors;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;

namespace HomeBase.Conversion.Import.Readers
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public interface IFileReader
    {
        /// <summary>
        /// The status is a plain integer whose meaning each implementer defines.
        /// </summary>
        event StatusChangedHandler ImportStatusChanged;
        List<LookupListItemMapping> Bindings { get; }
        List<LookupListItemMapping> BookConditions { get; }
        List<LookupListItemMapping> JacketConditions { get; }
        List<LookupListItemMapping> Editions { get; }
        List<LookupListItemMapping> SignedList { get; }
        List<LookupListItemMapping> PrintingList { get; }
        List<LookupListItemMapping> LocationList { get; }
        List<ImportRecord> FileData { get; }

        void LoadDataFromFile(string file);
        bool IsLoadedDataValid();
    }
}
