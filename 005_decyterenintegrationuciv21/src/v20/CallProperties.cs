/*
 * Lists the seven keys of a call state map as a Java-style enum, each constant handing its name
 * and ordinal to java.lang.Enum.
 */
using System;

namespace de.cyteren.integration.uci.v20
{
	////
	// * Keys of a call state map (getCallState, receiveCallState).
	// 
	[Serializable]
	public sealed class CallProperties : java.lang.Enum
	{
		/// <summary>
		/// Ordinals follow declaration order from 0 to 6, so a key added at the end takes ordinal
		/// 7.
		/// </summary>
		public static readonly CallProperties id = new CallProperties("id", 0);
		public static readonly CallProperties state = new CallProperties("state", 1);
		public static readonly CallProperties timestamp = new CallProperties("timestamp", 2);
		public static readonly CallProperties callerNumber = new CallProperties("callerNumber", 3);
		public static readonly CallProperties callerName = new CallProperties("callerName", 4);
		public static readonly CallProperties calledNumber = new CallProperties("calledNumber", 5);
		public static readonly CallProperties calledName = new CallProperties("calledName", 6);

		private CallProperties(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
