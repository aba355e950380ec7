namespace de.cyteren.integration.uci.v21.client
{
	////
	// * The UCI proxy a user gets from UciProxyFactory: all client requests plus explicit connection control.
	// 
	public interface UciProxy : UciProxyConnectionRequests, de.cyteren.integration.uci.v21.messages.requests.UciClientRequests
	{
	}
}
