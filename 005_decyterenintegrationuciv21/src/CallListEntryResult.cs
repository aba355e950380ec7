using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Call result restriction of a call list request. It crosses to the UCP server as its name(); its constants are not known here.
	// 
	[Serializable]
	public sealed class CallListEntryResult : java.lang.Enum
	{
		private CallListEntryResult(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
