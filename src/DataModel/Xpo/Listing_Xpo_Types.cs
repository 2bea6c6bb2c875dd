using System;

namespace HomeBase.DataModel.Xpo
{
    /// <summary>
    /// Lists the persistent types of the listings module for registration with XPO.
    /// </summary>
    public class Listing_Xpo_Types
    {
        public static Type[] typeList = new Type[] {
        typeof(Listing), typeof(ListingToLookupItem), typeof(ListItemLabel) };
    }
}
