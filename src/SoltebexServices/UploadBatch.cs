/*
 * Carries one batch of uploadable objects keyed by a long id, together with a total object count
 * that is passed in separately and not derived from the dictionary, which is stored as given.
 */
using System.Collections.Generic;
using HomeBase.DataModel.Xpo;

namespace HomeBase.SoltebexServices
{
    public class UploadBatch
    {
        private readonly Dictionary<long, XPOUploadableBase> _objectsInBatch;

        private readonly int _totalNumberOfObjects;

        public UploadBatch(Dictionary<long, XPOUploadableBase> objectsForBatch, int totalNumber)
        {
            _objectsInBatch = objectsForBatch;
            _totalNumberOfObjects = totalNumber;
        }

        public Dictionary<long, XPOUploadableBase> BatchObjects
        {
            get { return _objectsInBatch; }
        }

        public int TotalNumberOfObjects
        {
            get { return _totalNumberOfObjects; }
        }
    }
}
