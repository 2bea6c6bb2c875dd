/*
 * Static array whose only listed persistent type is Want.
 */
using System;

namespace HomeBase.DataModel.Xpo {
	public class Wants_Xpo_Types {
		public Wants_Xpo_Types() { }
		public static System.Type[] typeList = new Type[]{typeof(HomeBase.DataModel.Xpo.Want)};
	}
}
