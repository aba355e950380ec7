/*
 * Builds HTTP transports for the UCP client from explicit constructor arguments or from a
 * string-keyed configuration map. Both constructors put the connection settings into one
 * HttpUcpTransportCommons, and createUcpTransport hands that same object to every transport it
 * creates. Each transport also gets its own LoginUrlAuthToken, which pairs the credentials with
 * the server URL. The nested Configurator checks the map entries, parses the ports and the SSL
 * flag, then picks a constructor: the application form when applicationHost is set, otherwise the
 * server-only form.
 */
namespace de.cyteren.integration.uci.v21.client.transport
{
    using System;
    using java.util;
    using org.apache.commons.lang;
    using de.cyteren.integration.uci.v21.client;

    public class HttpUcpTransportFactory : UcpTransportFactory
    {
        /// <summary>
        /// Server-only form: no application endpoint and no keystore settings reach the commons
        /// object.
        /// </summary>
        public HttpUcpTransportFactory(String serverHost, int serverPort, bool useSsl): base()
        {
            transportCommons = new HttpUcpTransportCommons(serverHost, serverPort, useSsl);
        }

        /// <summary>
        /// Full form: also carries the application endpoint and keystore settings; keyStorePath and
        /// keyStorePassword may arrive null when SSL is off.
        /// </summary>
        public HttpUcpTransportFactory(String applicationHost, int applicationPort, String serverHost, int serverPort, bool useSsl, String keyStorePath, String keyStorePassword): base()
        {
            transportCommons = new HttpUcpTransportCommons(applicationHost, applicationPort, serverHost, serverPort, useSsl, keyStorePath, keyStorePassword);
        }

        /// <summary>
        /// A fresh token and server URL are built on every call, while the commons object passed in
        /// is the one created by the constructor.
        /// </summary>
        public override UcpTransport createUcpTransport(String loginId, String password)
        {
            LoginUrlAuthToken loginUrlAuthToken = new LoginUrlAuthToken(loginId, password, transportCommons.createServerUrl());
            return new HttpUcpTransport(transportCommons, loginUrlAuthToken);
        }

        /// <summary>
        /// Assigned once by either constructor and shared by every transport this factory creates.
        /// </summary>
        private HttpUcpTransportCommons transportCommons;

        public class Configurator : java.lang.Object, UcpTransportFactory.Configurator
        {
            public Configurator(): base()
            {
            }

            /// <summary>
            /// Checks run in a fixed order and the first failure throws. The order is serverHost,
            /// serverPort, useSsl, port parsing, the keystore entries (only when SSL is on), then
            /// applicationPort (only when applicationHost is set). A key that is missing or maps to
            /// an empty string counts as not set.
            /// </summary>
            public virtual HttpUcpTransportFactory configureFromMap(Map configuration)
            {
                String serverHost = (String) configuration.get(SERVER_HOST_PROPERTY);
                String serverPort = (String) configuration.get(SERVER_PORT_PROPERTY);
                String applicationHost = (String) configuration.get(APPLICATION_HOST_PROPERTY);
                String applicationPort = (String) configuration.get(APPLICATION_PORT_PROPERTY);
                String useSsl = (String) configuration.get(USE_SSL_PROPERTY);
                String keyStorePath = (String) configuration.get(KEYSTORE_PATH_PROPERTY);
                String keyStorePassword = (String) configuration.get(KEYSTORE_PASSWORD_PROPERTY);
                if (StringUtils.isEmpty(serverHost))
                {
                    throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.serverHost is not set");
                }
                if (StringUtils.isEmpty(serverPort))
                {
                    throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.serverPort is not set");
                }
                if (StringUtils.isEmpty(useSsl))
                {
                    throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.useSsl is not set");
                }
                // Integer.parseInt accepts any int, so "-1" or "70000" pass while "80a" throws;
                // the port range is not checked.
                int serverPortNumber;
                try
                {
                    serverPortNumber = java.lang.Integer.parseInt(serverPort);
                }
                catch (java.lang.NumberFormatException)
                {
                    throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.serverPort is not set to a port number");
                }
                // Boolean.parseBoolean yields true only for "true" in any letter case, so "TRUE"
                // enables SSL while "yes" or "1" silently disables it instead of failing.
                bool sslEnabled = java.lang.Boolean.parseBoolean(useSsl);
                if (sslEnabled)
                {
                    if (StringUtils.isEmpty(keyStorePath))
                    {
                        throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.keyStorePath is not set");
                    }
                    // Only a missing password is rejected; an empty string passes.
                    if (keyStorePassword == null)
                    {
                        throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.keyStorePassword is not set");
                    }
                }
                // applicationPort is read only in this branch, so without applicationHost it is
                // ignored. The keystore entries are checked whenever SSL is on but are passed on
                // only in the application form.
                if (!StringUtils.isEmpty(applicationHost))
                {
                    if (StringUtils.isEmpty(applicationPort))
                    {
                        throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.applicationPort is not set");
                    }
                    int applicationPortNumber;
                    try
                    {
                        applicationPortNumber = java.lang.Integer.parseInt(applicationPort);
                    }
                    catch (java.lang.NumberFormatException)
                    {
                        throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.applicationPort is not set to a port number");
                    }
                    return new HttpUcpTransportFactory(applicationHost, applicationPortNumber, serverHost, serverPortNumber, sslEnabled, keyStorePath, keyStorePassword);
                }
                return new HttpUcpTransportFactory(serverHost, serverPortNumber, sslEnabled);
            }

            /// <summary>
            /// Explicit interface member that narrows nothing: callers going through
            /// UcpTransportFactory.Configurator get the same validation via the typed method.
            /// </summary>
            UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(Map configuration)
            {
                return configureFromMap(configuration);
            }

            /// <summary>
            /// Map keys; the exception messages above repeat these names literally, so a renamed
            /// key must be changed there too.
            /// </summary>
            private const String SERVER_HOST_PROPERTY = "httpUcpTransportFactory.serverHost";

            private const String SERVER_PORT_PROPERTY = "httpUcpTransportFactory.serverPort";

            private const String APPLICATION_HOST_PROPERTY = "httpUcpTransportFactory.applicationHost";

            private const String APPLICATION_PORT_PROPERTY = "httpUcpTransportFactory.applicationPort";

            private const String USE_SSL_PROPERTY = "httpUcpTransportFactory.useSsl";

            private const String KEYSTORE_PATH_PROPERTY = "httpUcpTransportFactory.keyStorePath";

            private const String KEYSTORE_PASSWORD_PROPERTY = "httpUcpTransportFactory.keyStorePassword";
        }
    }
}
