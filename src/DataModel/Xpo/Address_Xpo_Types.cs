/*
 * Holds a static one-element array that lists the Address persistent class type.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace HomeBase.DataModel.Xpo {
    public class Address_Xpo_Types {
        public Address_Xpo_Types() {
        }
        public static Type[] typeList = new Type[] { 
typeof(HomeBase.DataModel.Xpo.Address)
 };
    }
}
