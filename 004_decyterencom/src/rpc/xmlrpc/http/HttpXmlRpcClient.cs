namespace de.cyteren.com.rpc.xmlrpc.http
{
	using de.cyteren.com.rpc.client;

	/// <summary>
	/// Client for XML-RPC over HTTP; proxies send their calls to a URL.
	/// </summary>
	public class HttpXmlRpcClient : RpcClientBase
	{
		public HttpXmlRpcClient()
		{
		}

		protected internal override RpcRequestCaller createRpcRequestCaller()
		{
			return new HttpXmlRpcRequestCaller();
		}
	}
}
