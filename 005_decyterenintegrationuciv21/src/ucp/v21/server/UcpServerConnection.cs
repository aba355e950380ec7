using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v21.server
{
	////
	// * Session requests of the UCP server: login, logout, keep-alive probe and the client services to call back.
	// 
	public interface UcpServerConnection
	{
		bool login();

		bool logout();

		bool probe();

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool setProvidedServices( java.util.List serviceNames);
	}
}
