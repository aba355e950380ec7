/*
 * Builds direct UCP transports that all share one application name, which is checked once in the
 * constructor. A caller builds the factory with that name or gets one from the nested
 * Configurator, which reads the name from a property map. createUcpTransport then checks the
 * credentials, runs the DirectUcpTransport setup and returns a new transport.
 */
#pragma warning disable 1591

using de.cyteren.integration.uci.v21.client;
using java.lang;
using java.util;
using java.util.regex;
using org.apache.commons.lang;

namespace de.cyteren.integration.uci.v21.client.transport
{
	public partial class DirectUcpTransportFactory : UcpTransportFactory
	{
		/// <summary>
		/// An empty password passes because only null is refused, while loginId must be both
		/// non-null and non-empty.
		/// </summary>
		public override UcpTransport createUcpTransport(string loginId, string password)
		{
			Validate.notEmpty(loginId, "loginId=empty");
			Validate.notNull(password, "password=null");
			// DirectUcpTransport.initialize() runs before each transport is built, once per call, not
			// once per factory.
			DirectUcpTransport.initialize();
			return new DirectUcpTransport(applicationName, loginId, password);
		}

		public DirectUcpTransportFactory(string applicationName)
		{
			Validate.notEmpty(applicationName, "applicationName=empty");
			// Every character must be a word character, hyphen or dot, so "crm-sync.v2" passes and
			// "crm sync" throws.
			if (!Pattern.matches("\\A[\\-\\w\\.]+\\z", applicationName))
			{
				throw new IllegalArgumentException("applicationName must not contain any characters other than word charactrs, the hyphen and the dot");
			}
			this.applicationName = applicationName;
		}

		public partial class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			public virtual DirectUcpTransportFactory configureFromMap(Map configuration)
			{
				string applicationName = (string)configuration.get(DirectUcpTransportFactory.Configurator.APPLICATION_NAME_PROPERTY);
				if (StringUtils.isEmpty(applicationName))
				{
					throw new UciProxyConfigurationFailedException("configuration property directUcpTransportFactory.applicationName is not set");
				}
				return new DirectUcpTransportFactory(applicationName);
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
