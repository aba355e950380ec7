namespace de.cyteren.com.rpc.direct
{
	using de.cyteren.com.rpc.client;

	/// <summary>
	/// Client for servers in this process. Requests go to the default server unless a proxy names
	/// another; the callback token is sent with every request as its source.
	/// </summary>
	public class DirectRpcClient : RpcClientBase
	{
		private readonly DirectTransportToken callbackServerToken;

		private DirectRpcClient(DirectTransportToken defaultServer, DirectTransportToken callbackServer)
		{
			this.setDefaultServerTransportToken(defaultServer);
			this.callbackServerToken = callbackServer;
		}

		public static DirectRpcClient createWithDefaultAndCallbackServer(DirectTransportToken defaultServer, DirectTransportToken callbackServer)
		{
			return new DirectRpcClient(defaultServer, callbackServer);
		}

		protected internal override RpcRequestCaller createRpcRequestCaller()
		{
			return new DirectRpcRequestCaller(this.callbackServerToken);
		}
	}
}
