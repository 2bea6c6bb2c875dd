/*
 * Lists two persistent types, Setting and User, in one static array.
 */
using System;

namespace HomeBase.DataModel.Xpo {
	public class Settings_Xpo_Types {
		public Settings_Xpo_Types() { }
		public static System.Type[] typeList = new Type[]{typeof(HomeBase.DataModel.Xpo.Setting),
			typeof(HomeBase.DataModel.Xpo.User)};
	}
}
