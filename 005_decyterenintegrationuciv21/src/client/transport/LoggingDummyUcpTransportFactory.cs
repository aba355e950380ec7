/*
 * Creates logging dummy transports that need only a login ID; its Configurator builds the factory
 * without reading the map.
 */
#pragma warning disable 1591

using java.util;
using org.apache.commons.lang;

namespace de.cyteren.integration.uci.v21.client.transport
{
	public class LoggingDummyUcpTransportFactory : UcpTransportFactory
	{
		/// <summary>
		/// The password is never checked or passed on, so null is accepted here.
		/// </summary>
		public override UcpTransport createUcpTransport(string loginId, string password)
		{
			Validate.notEmpty(loginId, "loginId=empty");
			return new LoggingDummyUcpTransport(loginId);
		}

		public LoggingDummyUcpTransportFactory()
		{
		}

		public class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			public virtual LoggingDummyUcpTransportFactory configureFromMap(Map configuration)
			{
				return new LoggingDummyUcpTransportFactory();
			}

			public Configurator()
			{
			}

			UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(Map configuration)
			{
				return configureFromMap(configuration);
			}
		}
	}
}
