namespace de.cyteren.integration.uci.v21.client.transport
{
	public partial class DirectUcpTransportFactory
	{
		// Names the client's callback server (applicationName + "/" + loginId).
		private string applicationName;

		public partial class Configurator
		{
			public const string APPLICATION_NAME_PROPERTY = "directUcpTransportFactory.applicationName";
		}
	}
}
