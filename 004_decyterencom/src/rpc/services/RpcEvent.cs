namespace de.cyteren.com.rpc.services
{
	/// <summary>
	/// Marks the events that services and agents hand to their listeners.
	/// </summary>
	public interface RpcEvent
	{
	}
}
