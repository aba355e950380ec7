using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Keys of a call list entry map; also the order property of a call list request.
	// 
	[Serializable]
	public sealed class CallListEntryProperties : java.lang.Enum
	{
		public static readonly CallListEntryProperties startTime = new CallListEntryProperties("startTime", 0);
		public static readonly CallListEntryProperties direction = new CallListEntryProperties("direction", 1);
		public static readonly CallListEntryProperties callerNumber = new CallListEntryProperties("callerNumber", 2);
		public static readonly CallListEntryProperties calledNumber = new CallListEntryProperties("calledNumber", 3);
		public static readonly CallListEntryProperties duration = new CallListEntryProperties("duration", 4);

		private CallListEntryProperties(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
