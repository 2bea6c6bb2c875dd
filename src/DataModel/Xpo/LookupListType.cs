/*
 * Persisted lookup list type with two flags, IsExtendableByUser and IsMappingRequired, a nullable
 * Belravel code and an aggregated collection of its LookupListItem rows. Its label is not stored;
 * LookupListService computes it. Each setter returns early on an equal value and raises OnChanged
 * only when the object is not loading. CalcHighestBelravelSeqNum scans the items for their highest
 * sequence value. LookupLists_Xpo_Types puts LookupListType and LookupListItem into a single
 * array.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using HomeBase.DomainModel;

namespace HomeBase.DataModel.Xpo
{
    [OptimisticLocking(true)]
    [PersistentAttribute("LookupListType")]
    public class LookupListType : XPOEventFiringBase
    {
        /// <summary>
        /// Marketplace (Belravel) codes of the list types, the values of the LookupListService
        /// LOOKUPLIST_ABETYPECODE_* constants.
        /// </summary>
        public enum BelravelListTypes
        {
            BelravelLanguageList = LookupListService.LOOKUPLIST_ABETYPECODE_LANGUAGE,
            BelravelCountryList = LookupListService.LOOKUPLIST_ABETYPECODE_COUNTRY,
            ListingType = LookupListService.LOOKUPLIST_ABETYPECODE_LISTINGTYPE,
            BelravelBindingList = LookupListService.LOOKUPLIST_ABETYPECODE_BINDING
        }

        /// <summary>
        /// Values come from the same LookupListService constants as BelravelListTypes, and Binding
        /// uses the same constant in both enums.
        /// </summary>
        public enum ListTypeEnum
        {
            Signature = LookupListService.LOOKUPLIST_ABETYPECODE_SIGNATURE,
            JacketCondition = LookupListService.LOOKUPLIST_ABETYPECODE_JACKET_CONDITION,
            BookCondition = LookupListService.LOOKUPLIST_ABETYPECODE_BOOK_CONDITION,
            Printing = LookupListService.LOOKUPLIST_ABETYPECODE_PRINTING,
            Edition = LookupListService.LOOKUPLIST_ABETYPECODE_EDITION,
            Binding = LookupListService.LOOKUPLIST_ABETYPECODE_BINDING
        }

        public const string FIELD_IsExtendableByUser = "IsExtendableByUser";
        [PersistentAttribute("isExtendableByUser")]
        bool _isExtendableByUser;

        public const string FIELD_IsMappingRequired = "IsMappingRequired";
        [PersistentAttribute("isMappingRequired")]
        bool _isMappingRequired;

        public const string FIELD_Label = "Label";
        /// <summary>
        /// Not stored: each read asks LookupListService for the label of this type.
        /// </summary>
        [NonPersistent]
        public string Label
        {
            get
            {
                return LookupListService.GetLabelForLookupListType(this);
            }
        }

        public const string FIELD_ListItems = "ListItems";
        /// <summary>
        /// Aggregated makes XPO treat the items as part of this type, so they are saved and deleted
        /// along with it.
        /// </summary>
        [AssociationAttribute("LookupListType-LookupListItem", typeof(LookupListItem))]
        [Aggregated]
        public XPCollection<LookupListItem> ListItems
        {
            get
            {
                // The name passed in must match the property name for XPO to resolve the
                // association.
                return GetCollection<LookupListItem>("ListItems");
            }
        }

        public const string FIELD_ListTypeBelravelCode = "ListTypeBelravelCode";
        [PersistentAttribute("listTypeBelravelCode")]
        int? _listTypeBelravelCode;
        [PersistentAlias("_listTypeBelravelCode")]
        public int? ListTypeBelravelCode
        {
            get { return _listTypeBelravelCode; }
            set
            {
                int? oldValue;
                // Lifted comparison on int?, so setting null over null returns early and raises no
                // change.
                if (value == _listTypeBelravelCode)
                    return;
                oldValue = _listTypeBelravelCode;
                _listTypeBelravelCode = value;
                if (!IsLoading)
                    this.OnChanged(FIELD_ListTypeBelravelCode, oldValue, value);
                else
                    return;
            }
        }

        [PersistentAlias("_isMappingRequired")]
        public bool IsMappingRequired
        {
            get { return _isMappingRequired; }
            set
            {
                bool oldValue;
                if (value == _isMappingRequired)
                    return;
                oldValue = _isMappingRequired;
                _isMappingRequired = value;
                if (!IsLoading)
                    this.OnChanged(FIELD_IsMappingRequired, oldValue, value);
                else
                    return;
            }
        }

        [PersistentAlias("_isExtendableByUser")]
        public bool IsExtendableByUser
        {
            get { return _isExtendableByUser; }
            set
            {
                bool oldValue;
                if (value == _isExtendableByUser)
                    return;
                oldValue = _isExtendableByUser;
                _isExtendableByUser = value;
                if (!IsLoading)
                    this.OnChanged(FIELD_IsExtendableByUser, oldValue, value);
                else
                    return;
            }
        }

        public LookupListType() { }
        public LookupListType(Session s) : base(s) { }
        /// <summary>
        /// Gives the highest ItemBelravelSeqUpdt among the items, ignoring null ones. Returns -1 if
        /// there are no items or none has a value, e.g. values 3, null and 7 give 7.
        /// </summary>
        public System.Int32 CalcHighestBelravelSeqNum()
        {
            // -1 is what comes back when no item has a value.
            System.Int32 retVal = -1;
            foreach (LookupListItem arg in ListItems)
            {
                if (arg.ItemBelravelSeqUpdt.HasValue)
                {
                    retVal = Math.Max(retVal, arg.ItemBelravelSeqUpdt.Value);
                }
            }
            return retVal;
        }
    }

    public class LookupLists_Xpo_Types
    {
        public static Type[] typeList = new Type[]{
            typeof(LookupListType),
            typeof(LookupListItem)
        };
    }

}
