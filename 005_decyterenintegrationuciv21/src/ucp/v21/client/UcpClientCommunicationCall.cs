using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v21.client
{
	////
	// * Call state events the UCP server sends a client.
	// 
	public interface UcpClientCommunicationCall
	{
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		void receiveCallState( java.util.Map callState);
	}
}
