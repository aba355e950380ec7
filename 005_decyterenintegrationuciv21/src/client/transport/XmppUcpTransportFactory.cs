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
		public override UcpTransport createUcpTransport(string loginId, string password)
		{
			Validate.notEmpty(loginId, "loginId=empty");
			Validate.notNull(password, "password=null");
			return new XmppUcpTransport(applicationName, host, port, useSsl, loginId, password);
		}

		public XmppUcpTransportFactory(string applicationName, string serverHost, int serverPort, bool useSsl)
		{
			// The flag is kept as 0 or 1 and turned back into a bool on assignment.
			int num = (useSsl ? 1 : 0);
			Validate.notEmpty(applicationName, "applicationName=empty");
			// Same name rule as the direct factory: word characters, hyphen and dot only.
			if (!Pattern.matches("\\A[\\-\\w\\.]+\\z", applicationName))
			{
				string text = "applicationName must not contain any characters other than word charactrs, the hyphen and the dot";
				throw new IllegalArgumentException(text);
			}
			Validate.notEmpty(serverHost, "host=empty");
			// Only zero and negatives are rejected; there is no upper bound, so 70000 is accepted.
			if (serverPort <= 0)
			{
				string text2 = "port must not be less or equal to zero";
				throw new IllegalArgumentException(text2);
			}
			this.applicationName = applicationName;
			host = serverHost;
			port = serverPort;
			this.useSsl = num != 0;
		}

		public partial class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			public virtual XmppUcpTransportFactory configureFromMap(Map configuration)
			{
				string serverHost = (string)configuration.get(XmppUcpTransportFactory.Configurator.SERVER_HOST_PROPERTY);
				string serverPort = (string)configuration.get(XmppUcpTransportFactory.Configurator.SERVER_PORT_PROPERTY);
				string useSsl = (string)configuration.get(XmppUcpTransportFactory.Configurator.USE_SSL_PROPERTY);
				string applicationName = (string)configuration.get(XmppUcpTransportFactory.Configurator.APPLICATION_NAME_PROPERTY);
				// All four properties are checked for presence before any parsing, so a missing
				// host is reported ahead of a malformed port.
				if (StringUtils.isEmpty(serverHost))
				{
					string text5 = "configuration property xmppUcpTransportFactory.serverHost is not set";
					throw new UciProxyConfigurationFailedException(text5);
				}
				if (StringUtils.isEmpty(serverPort))
				{
					string text6 = "configuration property xmppUcpTransportFactory.serverPort is not set";
					throw new UciProxyConfigurationFailedException(text6);
				}
				if (StringUtils.isEmpty(useSsl))
				{
					string text7 = "configuration property xmppUcpTransportFactory.useSsl is not set";
					throw new UciProxyConfigurationFailedException(text7);
				}
				if (StringUtils.isEmpty(applicationName))
				{
					string text8 = "configuration property xmppUcpTransportFactory.applicationName is not set";
					throw new UciProxyConfigurationFailedException(text8);
				}
				int port;
				try
				{
					// A port such as "5222" parses; "52a2", " 5222" or a value beyond the int
					// range becomes a configuration exception rather than a NumberFormatException.
					port = Integer.parseInt(serverPort);
				}
				catch (NumberFormatException)
				{
					string text9 = "configuration property xmppUcpTransportFactory.serverPort is not set to a port number";
					throw new UciProxyConfigurationFailedException(text9);
				}
				// Boolean.parseBoolean gives true only for "true" in any case; "yes" or "1"
				// silently mean no SSL instead of failing.
				int num2 = (java.lang.Boolean.parseBoolean(useSsl) ? 1 : 0);
				// Range errors such as port "0" surface as IllegalArgumentException from the
				// constructor, not as a configuration exception.
				return new XmppUcpTransportFactory(applicationName, serverHost, port, num2 != 0);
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
