/*
 * Declares the voicemail requests of the UCP server that UcpServer combines: listing entries by
 * time window, restrictions and order, deleting or moving them between folders, getting an entry's
 * file location, listing mailboxes, and calling a mailbox or a voicemail. Each method names the
 * v20 UcpException in its Throws attribute.
 */
using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v21.server
{
	////
	// * Voicemail list and mailbox requests of the UCP server. Entries started between startAfter and startBefore are listed.
	// 
	public interface UcpServerCommunicationVoicemailList
	{
		/// <summary>
		/// As in the call list, startBefore comes ahead of startAfter, so the two Date arguments
		/// are easy to swap.
		/// </summary>
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		java.util.List getVoicemailList( java.util.Date startBefore, java.util.Date startAfter, string mailboxRestriction, string folderRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool deleteVoicemailListEntry( string voicemailId);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool moveVoicemailListEntry( string voicemailId, string destinationFolder);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		string getVoicemailFileUrl( string voicemailId);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		java.util.List getMailboxes();

		/// <summary>
		/// Each WithNumber and WithPhone pair differs only in how the calling side is named: an
		/// originating number or a phone id.
		/// </summary>
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool callMailboxWithNumber( string mailboxId, string originatingNumber);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool callMailboxWithPhone( string mailboxId, string phoneId);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool callVoicemailWithNumber( string voicemailId, string originatingNumber);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool callVoicemailWithPhone( string voicemailId, string phoneId);
	}
}
