using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v21.server
{
	////
	// * Fax requests of the UCP server. sendFax registers the fax and returns the id under which its files are then transferred.
	// 
	public interface UcpServerCommunicationFax
	{
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		java.util.Map getFaxState( string faxId);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		string sendFax( string faxNumber, string faxId);
	}
}
