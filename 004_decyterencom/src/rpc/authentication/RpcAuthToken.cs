namespace de.cyteren.com.rpc.authentication
{
	/// <summary>
	/// Marks the types that identify an authenticated caller; a converter maps them to and from
	/// transport tokens.
	/// </summary>
	public interface RpcAuthToken
	{
	}
}
