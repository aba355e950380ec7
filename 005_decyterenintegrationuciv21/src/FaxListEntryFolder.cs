using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Fax list folder. It crosses to the UCP server as its name(); its constants are not known here.
	// 
	[Serializable]
	public sealed class FaxListEntryFolder : java.lang.Enum
	{
		private FaxListEntryFolder(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
