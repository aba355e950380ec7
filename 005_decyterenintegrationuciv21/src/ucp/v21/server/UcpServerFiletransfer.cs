namespace de.cyteren.integration.uci.ucp.v21.server
{
	////
	// * File upload to the UCP server (fax documents), by the RPC file transfer service.
	// 
	public interface UcpServerFiletransfer : de.cyteren.com.rpc.services.filetransfer.RpcFiletransfer
	{
	}
}
