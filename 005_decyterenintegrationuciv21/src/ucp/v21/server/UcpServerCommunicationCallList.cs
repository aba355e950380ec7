using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v21.server
{
	////
	// * Call list requests of the UCP server. Entries started between startAfter and startBefore are listed;
	// * restrictions, order property and direction are enum names or "" for none.
	// 
	public interface UcpServerCommunicationCallList
	{
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		java.util.List getCallList( java.util.Date startBefore, java.util.Date startAfter, string directionRestriction, string resultRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool deleteCallListEntry( string callId);
	}
}
