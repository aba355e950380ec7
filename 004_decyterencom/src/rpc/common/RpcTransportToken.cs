namespace de.cyteren.com.rpc.common
{
	/// <summary>
	/// Marks the address types of a transport: where a request is sent to and where it comes from.
	/// </summary>
	public interface RpcTransportToken
	{
	}
}
