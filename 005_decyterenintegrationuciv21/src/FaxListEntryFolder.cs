using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Fax list folder. It crosses to the UCP server as its name(); the real server's folder names are not known here, so the
	// * constants are the folders of the stand-in server (stubs/ucpserver).
	// 
	[Serializable]
	public sealed class FaxListEntryFolder : java.lang.Enum
	{
		public static readonly FaxListEntryFolder SENT = new FaxListEntryFolder("SENT", 0);
		public static readonly FaxListEntryFolder ARCHIVE = new FaxListEntryFolder("ARCHIVE", 1);

		private FaxListEntryFolder(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
