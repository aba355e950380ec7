using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Voicemail list folder. It crosses to the UCP server as its name(); the real server's folder names are not known here, so the
	// * constants are the folders of the stand-in server (stubs/ucpserver).
	// 
	[Serializable]
	public sealed class VoicemailListEntryFolder : java.lang.Enum
	{
		public static readonly VoicemailListEntryFolder INBOX = new VoicemailListEntryFolder("INBOX", 0);
		public static readonly VoicemailListEntryFolder ARCHIVE = new VoicemailListEntryFolder("ARCHIVE", 1);

		private VoicemailListEntryFolder(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
