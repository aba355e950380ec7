using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v21.client
{
	////
	// * Fax state events the UCP server sends a client.
	// 
	public interface UcpClientCommunicationFax
	{
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		void receiveFaxState( java.util.Map faxState);
	}
}
