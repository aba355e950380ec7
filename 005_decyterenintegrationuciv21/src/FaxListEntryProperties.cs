using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Keys of a fax list entry map; also the order property of a fax list request.
	// 
	[Serializable]
	public sealed class FaxListEntryProperties : java.lang.Enum
	{
		public static readonly FaxListEntryProperties receptionTime = new FaxListEntryProperties("receptionTime", 0);
		public static readonly FaxListEntryProperties folder = new FaxListEntryProperties("folder", 1);
		public static readonly FaxListEntryProperties callerNumber = new FaxListEntryProperties("callerNumber", 2);
		public static readonly FaxListEntryProperties calledNumber = new FaxListEntryProperties("calledNumber", 3);
		public static readonly FaxListEntryProperties isPartial = new FaxListEntryProperties("isPartial", 4);

		private FaxListEntryProperties(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
