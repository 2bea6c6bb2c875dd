/*
 * Keys each want in an upload batch by its marketplace id when it has one and by its local Oid
 * otherwise; Dictionary.Add throws if a key repeats within one batch.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

namespace HomeBase.SoltebexServices.WantsWebService
{
    public class WantsUploadBatchFactory : AbstractUploadBatchFactory<Want>
	{
		protected override void AddObjectToDictionary(Dictionary<long, XPOUploadableBase> objectsForCurrentBatch, Want oneObject)
		{
			if (oneObject.HasBelravelItemId)
			{
				objectsForCurrentBatch.Add(oneObject.BelravelItemId.Value, oneObject);
			}
			else
			{
				objectsForCurrentBatch.Add(oneObject.Oid, oneObject);
			}

		}

	}
}
