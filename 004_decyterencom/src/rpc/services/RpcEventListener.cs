namespace de.cyteren.com.rpc.services
{
	/// <summary>
	/// Marks the listener types that services and agents accept.
	/// </summary>
	public interface RpcEventListener
	{
	}
}
