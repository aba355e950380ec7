using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Sort direction of a list request. It crosses to the UCP server as its name(); its constants are not known here.
	// 
	[Serializable]
	public sealed class OrderDirection : java.lang.Enum
	{
		private OrderDirection(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
