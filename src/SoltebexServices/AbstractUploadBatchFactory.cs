/*
 * Splits a collection of uploadable records into upload batches whose size is capped by
 * UploadHelper.MAX_PER_UPLOAD, and leaves the subclass to decide how each record is keyed.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;

namespace HomeBase.SoltebexServices
{
    public abstract class AbstractUploadBatchFactory<T> where T:XPOUploadableBase
    {
        protected abstract void AddObjectToDictionary(Dictionary<long, XPOUploadableBase> objectsForCurrentBatch,
                                                      T oneObject);

        /// <summary>
        /// An empty collection yields an empty list, and every batch is given the full collection
        /// count as its total.
        /// </summary>
        public List<UploadBatch> CreateBatchesForUpload(XPCollection<T> allUploadables)
        {
            List<UploadBatch> batches = new List<UploadBatch>();
            Dictionary<long, XPOUploadableBase> objectsForCurrentBatch = new Dictionary<long, XPOUploadableBase>();

            foreach (T listing in allUploadables)
            {
                // The size check runs before each add, so a full batch is closed only when another
                // record arrives; if each call adds one entry, a limit of 100 and 250 records give
                // batches of 100, 100 and 50.
                if (objectsForCurrentBatch.Count >= UploadHelper.MAX_PER_UPLOAD)
                {
                    UploadBatch batch = new UploadBatch(objectsForCurrentBatch, allUploadables.Count);
                    batches.Add(batch);
                    objectsForCurrentBatch = new Dictionary<long, XPOUploadableBase>();
                }

                AddObjectToDictionary(objectsForCurrentBatch,
                                      listing);
            }

            // The remainder after the loop forms the last batch unless it is empty.
            if (objectsForCurrentBatch.Count > 0)
            {
                UploadBatch batch = new UploadBatch(objectsForCurrentBatch, allUploadables.Count);
                batches.Add(batch);
            }

            return batches;
        }
    }
}
