using ikvm.@internal;
using de.cyteren.integration.uci.ucp.v21.client;

namespace de.cyteren.integration.uci.ucp.v21
{
	////
	// * Names of the UCP client services, the event interfaces a client offers the UCP server (see
	// * UcpServerConnection.setProvidedServices). A service's name is its interface's name.
	// 
	public sealed class UcpServices : java.lang.Object
	{
		private UcpServices()
		{
		}

		////
		// * Returns a new list with the names of the communication services that the given types implement.
		// * UcpClientConnection, which every client has, is named only when it is given itself.
		// 
		public static java.util.List getServiceNames( java.lang.Class[] types)
		{
			java.lang.Class connection = ClassLiteral<UcpClientConnection>.Value;
			java.lang.Class[] services = { ClassLiteral<UcpClientCommunicationCall>.Value, ClassLiteral<UcpClientCommunicationFax>.Value };
			java.util.List names = new java.util.ArrayList();
			foreach ( java.lang.Class type in types)
			{
				if ( type.getName() == connection.getName() && !names.contains( connection.getName()))
				{
					names.add( connection.getName());
				}
				foreach ( java.lang.Class service in services)
				{
					if ( service.isAssignableFrom( type) && !names.contains( service.getName()))
					{
						names.add( service.getName());
					}
				}
			}
			return names;
		}
	}
}
