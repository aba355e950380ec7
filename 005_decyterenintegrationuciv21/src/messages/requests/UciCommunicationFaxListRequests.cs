using System;
using IKVM.Attributes;
using de.cyteren.integration.uci.v21;

namespace de.cyteren.integration.uci.v21.messages.requests
{
	////
	// * Define fax list requests.
	// 
	public interface UciCommunicationFaxListRequests
	{

		////
		// * Read fax list entries of the fax list with parameters filtering and ordering the results.
		// * 
		// * @param timeFrom From date to take fax list entries.
		// * @param timeTo To date to take fax list entries.
		// * @param folder Fax list folder.
		// * @param properties Fax list entry properties.
		// * @param orderDirection Direction of fax list entry ordering.
		// * @param firstEntry Index of first fax list entry to return.
		// * @param maxEntries Maximum number of entries to return.
		// * @return A list of maps with string keys and corresponding values.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature( "(Ljava/util/Date;Ljava/util/Date;Lde/cyteren/integration/uci/v21/FaxListEntryFolder;Lde/cyteren/integration/uci/v21/FaxListEntryProperties;Lde/cyteren/integration/uci/v21/OrderDirection;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		java.util.List getFaxList( java.util.Date timeFrom, java.util.Date timeTo, FaxListEntryFolder folder, FaxListEntryProperties properties, OrderDirection orderDirection, int firstEntry, int maxEntries);

		////
		// * Retrieve the fax file URL of a specified fax list entry.
		// * @param entryId Id of fax list entry to retrieve URL for.
		// * @return The file's url.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		string getFaxFileUrl( string entryId);

		////
		// * Delete a single fax list entry.
		// * 
		// * @param entryId Id of fax list entry to be deleted.
		// * @return Returns true for success, false otherwise.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool deleteFaxListEntry( string entryId);

		////
		// * Move a single fax list entry to a target fax list folder.
		// * 
		// * @param entryId Id of fax list entry to be moved.
		// * @param folder Target fax list folder to move entry into.
		// * @return Returns true for success, false otherwise.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool moveFaxListEntry( string entryId, FaxListEntryFolder folder);


	}
}
