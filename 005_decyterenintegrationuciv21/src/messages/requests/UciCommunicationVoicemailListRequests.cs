using System;
using IKVM.Attributes;
using de.cyteren.integration.uci.v21;

namespace de.cyteren.integration.uci.v21.messages.requests
{
	////
	// * Define voicemail list requests.
	// 
	public interface UciCommunicationVoicemailListRequests
	{

		////
		// * Read voicemail list entries of the voicemail list with parameters filtering and ordering the results.
		// * 
		// * @param timeFrom From date to take voicemail list entries.
		// * @param timeTo To date to take voicemail list entries.
		// * @param ownerId Owner identifier of the entries to be read.
		// * @param folder Voicemail list folder.
		// * @param properties Voicemail list entry properties.
		// * @param orderDirection Direction of voicemail list entry ordering.
		// * @param firstEntry Index of first voicemail list entry to return.
		// * @param maxEntries Maximum number of entries to return.
		// * @return A list of maps with string keys and corresponding values.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature( "(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Lde/cyteren/integration/uci/v21/VoicemailListEntryFolder;Lde/cyteren/integration/uci/v21/VoicemailListEntryProperties;Lde/cyteren/integration/uci/v21/OrderDirection;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		java.util.List getVoicemailList( java.util.Date timeFrom, java.util.Date timeTo, string ownerId, VoicemailListEntryFolder folder, VoicemailListEntryProperties properties, OrderDirection orderDirection, int firstEntry, int maxEntries);

		////
		// * Retrieve the download URL of a specified voicemail list entry.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		string getVoicemailFileUrl( string entryId);

		////
		// * Delete a single voicemail list entry.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool deleteVoicemailListEntry( string entryId);

		////
		// * Move a single voicemail list entry to a target voicemail list folder.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool moveVoicemailListEntry( string entryId, VoicemailListEntryFolder folder);


		////
		// * Retrieve a list of mailboxes.
		// * 
		// * @return A list of maps with string keys and string values.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature( "()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;>;")]
		java.util.List getMailboxes();

		////
		// * Dial a specific phone number to listen to a specific voicemail box identified by the given number.
		// * 
		// * @param mailboxNumber
		// * The mailbox number.
		// * @param destinationNumber
		// * The destination number to dial.
		// * @return Returns true for success, false otherwise.
		// * @throws UcpException
		// * On failure to call the mailbox number through the given number.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool callMailboxWithNumber( string mailboxNumber, string destinationNumber);

		////
		// * Dial a specific phone number to listen to a voicemail box.
		// * 
		// * @param mailboxNumber
		// * The mailbox number.
		// * @param destinationPhoneId
		// * The phone identifier of a destination phone.
		// * @return Returns true for success, false otherwise.
		// * @throws UcpException
		// * On failure to call the mailbox number through the given phone.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool callMailboxWithPhone( string mailboxNumber, string destinationPhoneId);

		////
		// * Dial a specific phone number to listen to a specific voicemail.
		// * 
		// * @param voicemailId The voicemail list entry to listen to.
		// * @param destinationNumber The destination number to dial.
		// * @return Returns true for success, false otherwise.
		// * @throws UcpException On failure to call the mailbox number through the given number.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool callVoicemailWithNumber( string voicemailId, string destinationNumber);

		////
		// * Dial a specific phone number to listen to a voicemail.
		// * 
		// * @param voicemailId The voicemail list entry to listen to.
		// * @param destinationPhoneId The phone identifier of a destination phone.
		// * @return Returns true for success, false otherwise.
		// * @throws UcpException On failure to call the mailbox number through the given phone.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool callVoicemailWithPhone( string voicemailId, string destinationPhoneId);


	}
}
