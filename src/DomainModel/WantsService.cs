/*
 * Manages stored Want records through a DevExpress XPO Session. BaseService<Want> supplies the
 * session, transactions, RawItems, DeleteAll and GetFilteredList. The queries here look up a Want
 * by id, select those pending upload and count the invalid ones. Validation runs ObjectValidator
 * against the metadata table found under the Want type name, and ReValidateAllWants reruns it over
 * every record in one transaction. Delete either removes a record or only flags it with
 * LogicalDelete, depending on its Belravel state.
 */
namespace HomeBase.DomainModel
{
    using DataModel;
    using DataModel.FieldValidation;
    using DataModel.Xpo;
    using Events;

    using DevExpress.Data.Filtering;
    using DevExpress.Xpo;

    using BelravelServices = SoltebexServices;
    using HomeBase.Utilities;
    
    public sealed class WantsService : BaseService<Want>
    {
        public WantsService(Session attachToSession)
            : base(attachToSession, "autoinc.want")
        {            
        }

        /// <summary>
        /// Uses the same wants key that DataChangeEvent assigns to Want objects, so both reach the
        /// same EventBus listeners.
        /// </summary>
        protected override string GetPrimaryEventKey()
        {
            return EventBus.EVENT_KEY_WANTS;
        }

        /// <summary>
        /// Returns the first Want whose id equals wantid, or null when none match. If several share
        /// the id, the one returned is whichever the collection lists first.
        /// </summary>
        public Want GetWantByWantID(string wantid)
        {
            CriteriaOperator criteria = new BinaryOperator(Want.FIELD_WantId, wantid);
            XPCollection<Want> wantCol = new XPCollection<Want>(Session, criteria);

            if (wantCol.Count > 0)
                return wantCol[0];
            else
                return null;           
        }

        /// <summary>
        /// The metadata table is looked up by the type name "Want". The variant below differs only
        /// in passing false as a third argument to ObjectValidator.Validate.
        /// </summary>
        public static void ValidateWant(Want wantToValidate)
        {
            MetaTableWrap mtw = HomeBaseApp.Model.MetaService.GetTableByName(typeof(Want).Name);

            ObjectValidator.Validate(mtw, wantToValidate);
        }

        public static void ValidateWantWithoutUniqueCheck(Want wantToValidate)
        {
            MetaTableWrap mtw = HomeBaseApp.Model.MetaService.GetTableByName(typeof(Want).Name);

            ObjectValidator.Validate(mtw, wantToValidate, false);
        }

        /// <summary>
        /// The result is (ForceUpdate AND Include AND Valid) OR (TrackUpdated &gt;
        /// BelravelTrackUpdated AND Valid AND Include), that is Include AND Valid AND (forced OR
        /// newer). For example, a valid, included, unforced want with TrackUpdated 5 and
        /// BelravelTrackUpdated 3 is pulled, but not once both are 3.
        /// </summary>
        public XPCollection<Want> GetAllWantUpdates()
        {
            // Wants updated since their last tracked update
            CriteriaOperator pullUpdatedWants = CriteriaOperator.Parse(string.Format(
                "{0} > {1}",
                Want.FIELD_TrackUpdated,
                Want.FIELD_BelravelTrackUpdated));

            // .. and are valid..
            CriteriaOperator dontPullInvalidWants =
                new BinaryOperator(Want.FIELD_BelravelValidationStatus, Want.BelravelValidationStates.Valid);

            // .. and have been marked for Belravel
            CriteriaOperator pullIncludedWants =
                new BinaryOperator(Want.FIELD_BelravelInclude, true);

            // ...or Wants that are forced to update
            CriteriaOperator pullForcedWants =
                new BinaryOperator(Want.FIELD_BelravelForceUpdate, true);

            // Resulting query combines the forced wants with the updated wants
            CriteriaOperator queryForUpload =
                CriteriaOperator.Or(CriteriaOperator.And(pullForcedWants, pullIncludedWants, dontPullInvalidWants),
                    CriteriaOperator.And(pullUpdatedWants, dontPullInvalidWants, pullIncludedWants));

            // Exec
            return new XPCollection<Want>(Session, RawItems, queryForUpload);
        }

        /// <summary>
        /// Builds the full pending-upload collection and only tests whether it is empty.
        /// </summary>
        public bool HasWantsPendingUpload()
        {
            XPCollection<Want> wants = GetAllWantUpdates();

            return wants.Count != 0;
        }

        /// <summary>
        /// Only records whose status is exactly Invalid are counted.
        /// </summary>
        public int GetNumberOfInvalidWants()
        {
            CriteriaOperator invalidList = 
                new BinaryOperator(Want.FIELD_BelravelValidationStatus, Want.BelravelValidationStates.Invalid);

            XPCollection<Want> invalidWants =
                new XPCollection<Want>(Session, RawItems, invalidList);

            return invalidWants.Count;
        }

        /// <summary>
        /// A record already flagged LogicalDelete is removed. One with a Belravel item id or marked
        /// for inclusion is only flagged and saved, without touching statistics. Any other record
        /// is removed. So an included want needs two Delete calls to disappear.
        /// </summary>
        public override void Delete(Want objectToDelete)
        {
            if (objectToDelete.LogicalDelete)
            {
                Session.Delete(objectToDelete);
                HomeBaseApp.Model.SessionStatistics.RegisterDeletedWant();
            }
            else
            {
                if (objectToDelete.HasBelravelItemId || objectToDelete.BelravelInclude)
                {
                    objectToDelete.LogicalDelete = true;
                    objectToDelete.Save();
                }
                else
                {
                    Session.Delete(objectToDelete);
                    HomeBaseApp.Model.SessionStatistics.RegisterDeletedWant();
                }
            }
        }


        /// <summary>
        /// Commit is reached only if DeleteAll completes without throwing.
        /// </summary>
        public void PurgeAllWants()
        {
            using (HBTransaction transact = StartTransaction())
            {
                DeleteAll();
                transact.Commit();
            }
        }

        /// <summary>
        /// Maps a lookup list type to the Want field holding its items. An empty string means no
        /// field, and ReCheckValidationForMappingChange then does nothing.
        /// </summary>
        protected override string GetFieldForListType(LookupListType lookupListType)
        {
            if (lookupListType.ListTypeBelravelCode == null)
                return string.Empty; // Extended lookups not supported

            switch (lookupListType.ListTypeBelravelCode.Value)
            {
                case (int) LookupListType.BelravelListTypes.BelravelBindingList:
                    return Want.FIELD_BindingType;
                case (int) LookupListType.BelravelListTypes.BelravelCountryList:
                    return Want.FIELD_MfgCountry;
                case (int) LookupListType.BelravelListTypes.BelravelLanguageList:
                    return Want.FIELD_Language;
                case (int) LookupListType.BelravelListTypes.ListingType:
                    return Want.FIELD_ListingType;
                default:
                    return string.Empty; // Not exported
            }
        }

        /// <summary>
        /// InTransaction evaluation also counts uncommitted objects in the session, not just stored
        /// rows.
        /// </summary>
        protected override bool IsExistingVendorId(string idToCheck)
        {
            CriteriaOperator idListCriteria = new BinaryOperator(Want.FIELD_WantId, idToCheck);
            XPCollection<Want> idList = new XPCollection<Want>(PersistentCriteriaEvaluationBehavior.InTransaction,
                                                                Session, idListCriteria);

            return idList.Count != 0;

        }


        /// <summary>
        /// Every Want whose mapped field references the changed item is saved, unchanged, inside
        /// one transaction.
        /// </summary>
        public void ReCheckValidationForMappingChange(LookupListItem listItemChanged)
        {
            string theField = GetFieldForListType(listItemChanged.ListType);

            if (StringEval.HasValue(theField))
            {
                using (HBTransaction transaction = StartTransaction())
                {
                    CriteriaOperator recheckCrit = new BinaryOperator(theField, listItemChanged);
                    XPCollection<Want> retaggScope = GetFilteredList(recheckCrit);

                    foreach (Want w in retaggScope)
                    {
                        w.Save();
                    }

                    transaction.Commit();
                }

            }

        }

        /// <summary>
        /// Each record is validated, and only those whose status changed (say Valid to Invalid) are
        /// saved. SaveWithoutValidationCheck is used because validation has just run. The rules
        /// version is updated before the single commit.
        /// </summary>
        public void ReValidateAllWants()
        {
            using (HBTransaction transaction = StartTransaction())
            {
                foreach (Want currentWant in RawItems)
                {
                    var oldStatus = currentWant.BelravelValidationStatus;
                    ValidateWant(currentWant);
                    if (oldStatus != currentWant.BelravelValidationStatus)
                    {
                        currentWant.SaveWithoutValidationCheck();
                    }
                }

                HomeBaseApp.Model.Settings.UpdateWantsValidationRulesVersion();
                transaction.Commit();
            }
        }
    }

}
