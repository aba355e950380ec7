using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Voicemail list folder. It crosses to the UCP server as its name(); its constants are not known here.
	// 
	[Serializable]
	public sealed class VoicemailListEntryFolder : java.lang.Enum
	{
		private VoicemailListEntryFolder(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
