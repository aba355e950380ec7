/*
 * Built on java.lang.Enum: the private constructor hands each name and ordinal to the base, so
 * name, ordinal 0, is the only instance.
 */
using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Keys of a mailbox map (getMailboxes).
	// 
	[Serializable]
	public sealed class MailboxProperties : java.lang.Enum
	{
		public static readonly MailboxProperties name = new MailboxProperties("name", 0);

		private MailboxProperties(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
