/*
 * Adapts BaseService to clients: "autoinc.client" drives generated client ids and "CLIENTS" is the
 * event key. It also looks clients up by ClientId, maps lookup list codes to the ClientType and
 * Country fields, and supplies the id existence check used by GetNextAvailableAutoIncVendorID.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DomainModel
{
    public sealed class ClientsService : BaseService<Client>
    {
        public ClientsService(Session attachToSession)
            : base(attachToSession, "autoinc.client")
        {
        }

        protected override string GetPrimaryEventKey()
        {
            return "CLIENTS";
        }

        /// <summary>
        /// A null or empty id returns null. The search covers the full collection, so a logically
        /// deleted client can be returned; with several matches the first one in collection order
        /// wins.
        /// </summary>
        public Client GetClientByClientID(string clientId)
        {
            if(StringEval.HasValue(clientId))
            {
                CriteriaOperator match = new BinaryOperator("ClientId", clientId);
                XPCollection<Client> possibleMatch = new XPCollection<Client>(Session, RawItems, match);
                if (possibleMatch.Count > 0)
                {
                    return possibleMatch[0];
                }
            }            
            return null;
        }

        public XPCollection<Client> GetClientsForClientLookupEdit()
        {
            return RawItems;
        }

        /// <summary>
        /// Deletes every client that is not logically deleted, inside one transaction.
        /// </summary>
        public void PurgeAllClients()
        {
            using (HBTransaction t = StartTransaction())
            {
                DeleteAll();
                t.Commit();
            }
        }

        #region LookupTypes support
        /// <summary>
        /// Lists with no code, or with any other code, map to no field, so lookup counts return 0
        /// and RemoveAttributeFromItems does nothing.
        /// </summary>
        protected override string GetFieldForListType(LookupListType lookupListType)
        {
            if (!lookupListType.ListTypeBelravelCode.HasValue)
            {
                return string.Empty;
            }

            switch (lookupListType.ListTypeBelravelCode.Value)
            {
                case LookupListService.LOOKUPLIST_ABETYPECODE_CLIENTTYPE:
                    return "ClientType";

                case LookupListService.LOOKUPLIST_ABETYPECODE_COUNTRY:
                    return "Country";

                default:
                    return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Queries InTransaction with no LogicalDelete filter, so ids of deleted clients and of
        /// uncommitted ones still count as taken.
        /// </summary>
        protected override bool IsExistingVendorId(string idToCheck)
        {
            CriteriaOperator matchVendorId = new BinaryOperator("ClientId", idToCheck);
            XPCollection<Client> possibleMatch = new XPCollection<Client>(PersistentCriteriaEvaluationBehavior.InTransaction,
                                                                          Session, matchVendorId);
            return (possibleMatch.Count != 0);
        }
    }
}
