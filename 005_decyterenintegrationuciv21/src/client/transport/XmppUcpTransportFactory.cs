/*
 * Creates XMPP UCP transports that share one application name, server host, port and SSL flag, all
 * fixed when the factory is built. The nested Configurator reads these four settings as strings
 * from a map, rejects missing or empty ones, parses the port and flag, and passes them to the
 * constructor for the name and range checks. createUcpTransport then validates only the
 * credentials and hands them, with the stored settings, to a new XmppUcpTransport.
 */
#pragma warning disable 1591

using de.cyteren.integration.uci.v21.client;
using java.lang;
using java.util;
using java.util.regex;
using org.apache.commons.lang;

namespace de.cyteren.integration.uci.v21.client.transport
{
	public partial class XmppUcpTransportFactory : UcpTransportFactory
	{
		/// <summary>
		/// Each call yields a separate transport, and an empty password is allowed because only
		/// null is refused.
		/// </summary>
		public override UcpTransport createUcpTransport(string loginId, string password)
		{
			Validate.notEmpty(loginId, "loginId=empty");
			Validate.notNull(password, "password=null");
			return new XmppUcpTransport(applicationName, host, port, useSsl, loginId, password);
		}

		public XmppUcpTransportFactory(string applicationName, string serverHost, int serverPort, bool useSsl)
		{
			Validate.notEmpty(applicationName, "applicationName=empty");
			// The whole name may hold only word characters, hyphens and dots.
			if (!Pattern.matches("\\A[\\-\\w\\.]+\\z", applicationName))
			{
				throw new IllegalArgumentException("applicationName must not contain any characters other than word charactrs, the hyphen and the dot");
			}
			Validate.notEmpty(serverHost, "host=empty");
			// Only the lower bound is checked here, so 1 and above pass while 0 or -5 throw.
			if (serverPort <= 0)
			{
				throw new IllegalArgumentException("port must not be less or equal to zero");
			}
			this.applicationName = applicationName;
			host = serverHost;
			port = serverPort;
			this.useSsl = useSsl;
		}

		public partial class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			public virtual XmppUcpTransportFactory configureFromMap(Map configuration)
			{
				string serverHost = (string)configuration.get(XmppUcpTransportFactory.Configurator.SERVER_HOST_PROPERTY);
				string serverPort = (string)configuration.get(XmppUcpTransportFactory.Configurator.SERVER_PORT_PROPERTY);
				string useSsl = (string)configuration.get(XmppUcpTransportFactory.Configurator.USE_SSL_PROPERTY);
				string applicationName = (string)configuration.get(XmppUcpTransportFactory.Configurator.APPLICATION_NAME_PROPERTY);
				// The four properties are checked in this order before any parsing, so if several
				// are missing, the error names serverHost.
				if (StringUtils.isEmpty(serverHost))
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverHost is not set");
				}
				if (StringUtils.isEmpty(serverPort))
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverPort is not set");
				}
				if (StringUtils.isEmpty(useSsl))
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.useSsl is not set");
				}
				if (StringUtils.isEmpty(applicationName))
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.applicationName is not set");
				}
				int port;
				try
				{
					// "5222" parses to 5222, while "52x" or " 5222" with a leading space fails and
					// is reported as a configuration error.
					port = Integer.parseInt(serverPort);
				}
				catch (NumberFormatException)
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverPort is not set to a port number");
				}
				// Boolean.parseBoolean gives true only for "true" in any case; "yes" or "1"
				// silently mean no SSL instead of failing.
				// Range errors such as port "0" surface as IllegalArgumentException from the
				// constructor, not as a configuration exception.
				return new XmppUcpTransportFactory(applicationName, serverHost, port, java.lang.Boolean.parseBoolean(useSsl));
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
