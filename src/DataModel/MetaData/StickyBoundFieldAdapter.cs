/*
 * Adds a sticky value, kept apart from the bound object. It can be copied to and from the object,
 * cleared, set to the field's conflicted placeholder, or compared with the object's current value
 * under the field's comparison rules.
 */
using DevExpress.Xpo;

namespace HomeBase.DataModel.MetaData
{
    public class StickyBoundFieldAdapter : BoundFieldAdapter
    {
        private object _sticky;

        public StickyBoundFieldAdapter(MetaField field)
            : base(field)
        {}

        public StickyBoundFieldAdapter(MetaField field, XPObject boundObject)
            : base(field, boundObject)
        {}

        protected object Sticky
        {
            get {return _sticky;}
            set { _sticky = value; }
        }

        /// <summary>
        /// Writes through SetObjectValue, so the sticky value is coerced by FixType at this point.
        /// </summary>
        public void TransferFromStickyToObject()
        {
            SetObjectValue(_sticky);
        }

        public void TransferFromObjectToSticky()
        {
            _sticky = GetObjectValue();
        }

        public void ClearSticky()
        {
            _sticky = null;
        }

        public void SetStickyAsConflictedItem()
        {
            _sticky = GetConflictedPlaceholder(Field);
        }
        
        public virtual bool IsObjectValueSameAsSticky(bool isMultiEditMode)
        {
            return IsObjectValueSameAs(_sticky, isMultiEditMode);
        }
    }
}
