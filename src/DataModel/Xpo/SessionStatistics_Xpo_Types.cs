/*
 * Exposes, in a static array, the single persistent type SessionStatistics.
 */
using System;

namespace HomeBase.DataModel.Xpo {
	public class SessionStatistics_Xpo_Types {
		public SessionStatistics_Xpo_Types() { }
		public static System.Type[] typeList = new Type[]{typeof(HomeBase.DataModel.Xpo.SessionStatistics)};
	}
}
