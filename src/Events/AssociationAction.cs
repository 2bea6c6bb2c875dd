/*
 * Whether an association is added or removed; AddAssociation is zero.
 */
using HomeBase.DataModel.Xpo;

namespace HomeBase.Events
{
    public enum AssociationAction {
        AddAssociation,
        RemoveAssociation
    }
}
