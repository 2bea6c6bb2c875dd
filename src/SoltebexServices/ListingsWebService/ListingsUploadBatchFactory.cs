/*
 * Keys each listing in a batch by its Oid.
 */
using System.Collections.Generic;
using HomeBase.DataModel.Xpo;

namespace HomeBase.SoltebexServices.ListingsWebService
{
    public class ListingsUploadBatchFactory:AbstractUploadBatchFactory<Listing>
    {
        protected override void AddObjectToDictionary(Dictionary<long, XPOUploadableBase> objectsForCurrentBatch,
                                                      Listing oneObject)
        {
            // Dictionary.Add throws if two listings in one batch share an Oid.
            objectsForCurrentBatch.Add(oneObject.Oid, oneObject);
        }
    }
}
