/*
 * Declares the fax list requests of the UCP server that UcpServer combines; each one names the v20
 * UcpException in its Throws attribute, as a string.
 */
using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v21.server
{
	////
	// * Fax list requests of the UCP server. Entries received between receivedAfter and receivedBefore are listed.
	// 
	public interface UcpServerCommunicationFaxList
	{
		/// <summary>
		/// receivedBefore comes ahead of receivedAfter in the argument order, so the two Date
		/// arguments are easy to swap by mistake.
		/// </summary>
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		java.util.List getFaxList( java.util.Date receivedBefore, java.util.Date receivedAfter, string folderRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		string getFaxFileUrl( string faxId);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool deleteFaxListEntry( string faxId);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool moveFaxListEntry( string faxId, string destinationFolder);
	}
}
