/*
 * Carries a lookup list type, one of its items and the association action to apply to listings,
 * all set once by the constructor and exposed as public fields.
 */
using System;

namespace HomeBase.Events
{
    using DataModel.Xpo;

    public class AssociateListingsToLookupItemEventArgs : EventArgs
    {
        public LookupListType SelectedLookupListType;
        public LookupListItem SelectedLookupItem;
        public AssociationAction ActionToPerform;

        public AssociateListingsToLookupItemEventArgs(LookupListType selectedType, LookupListItem selectedLookupItem, AssociationAction selectedAction)
        {
            SelectedLookupListType = selectedType;
            SelectedLookupItem = selectedLookupItem;
            ActionToPerform = selectedAction;
        }

    }

}
