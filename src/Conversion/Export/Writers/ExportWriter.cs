using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Writers {
    using System.Collections.Generic;
    
    /// <summary>
    /// This is the interface class for all the the export writers.
    /// </summary>		
    public interface ExportWriter<T> where T : XPOBase {
        /// <summary>
        /// Writes the given records to the file at fileLocation.
        /// </summary>
        void ExportRecords(ICollection<T> exportRecords, string fileLocation);
        event ExportStatusChanged ExportStatusChangedEvent;
    }
    /// <summary>
    /// Progress is reported as a bare int status, not an enum.
    /// </summary>
    public delegate void ExportStatusChanged(object sender, int status);
}
