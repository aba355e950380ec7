using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Call direction restriction of a call list request. It crosses to the UCP server as its name(); its constants are not known here.
	// 
	[Serializable]
	public sealed class CallListEntryDirection : java.lang.Enum
	{
		private CallListEntryDirection(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
