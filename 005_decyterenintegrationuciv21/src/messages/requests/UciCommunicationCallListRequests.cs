using System;
using IKVM.Attributes;
using de.cyteren.integration.uci.v21;

namespace de.cyteren.integration.uci.v21.messages.requests
{
	////
	// * Define call list requests.
	// 
	public interface UciCommunicationCallListRequests
	{
		////
		// * Read call list entries of the call list with parameters filtering and ordering the results.
		// * 
		// * @param timeFrom
		// * From date to take call list entries.
		// * @param timeTo
		// * To date to take call list entries.
		// * @param direction
		// * Call direction.
		// * @param result
		// * Call result.
		// * @param properties
		// * Call list entry properties.
		// * @param orderDirection
		// * Direction of call list entry ordering.
		// * @param firstEntry
		// * Index of first call list entry to return.
		// * @param maxEntries
		// * Maximum number of entries to return.
		// * @return A list of maps with string keys and corresponding values.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature( "(Ljava/util/Date;Ljava/util/Date;Lde/cyteren/integration/uci/v21/CallListEntryDirection;Lde/cyteren/integration/uci/v21/CallListEntryResult;Lde/cyteren/integration/uci/v21/CallListEntryProperties;Lde/cyteren/integration/uci/v21/OrderDirection;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		java.util.List getCallList( java.util.Date timeFrom, java.util.Date timeTo, CallListEntryDirection direction, CallListEntryResult result, CallListEntryProperties properties, OrderDirection orderDirection, int firstEntry, int maxEntries);

		////
		// * Delete a single call list entry.
		// * 
		// * @param entryId
		// * Id of call list entry to be deleted.
		// * @return Returns true for success, false otherwise.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool deleteCallListEntry( string entryId);


	}
}
