/*
 * Static array holding one persistent type, User, which Settings_Xpo_Types also lists.
 */
using System;

namespace HomeBase.DataModel.Xpo {
	public class Users_Xpo_Types {
		public Users_Xpo_Types() { }
		public static System.Type[] typeList = new Type[]{typeof(HomeBase.DataModel.Xpo.User)};
	}
}
