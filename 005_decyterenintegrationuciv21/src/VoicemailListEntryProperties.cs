/*
 * Defines five fixed instances on java.lang.Enum, with ordinals 0 to 4 in declaration order; the
 * private constructor keeps the set closed, and each instance's name string matches its field
 * name.
 */
using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Keys of a voicemail list entry map; also the order property of a voicemail list request.
	// 
	[Serializable]
	public sealed class VoicemailListEntryProperties : java.lang.Enum
	{
		public static readonly VoicemailListEntryProperties startTime = new VoicemailListEntryProperties("startTime", 0);
		public static readonly VoicemailListEntryProperties folder = new VoicemailListEntryProperties("folder", 1);
		public static readonly VoicemailListEntryProperties callerNumber = new VoicemailListEntryProperties("callerNumber", 2);
		public static readonly VoicemailListEntryProperties mailboxName = new VoicemailListEntryProperties("mailboxName", 3);
		/// <summary>
		/// duration is the last constant, ordinal 4; java.lang.Enum's compareTo orders the
		/// constants by these ordinals.
		/// </summary>
		public static readonly VoicemailListEntryProperties duration = new VoicemailListEntryProperties("duration", 4);

		private VoicemailListEntryProperties(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
