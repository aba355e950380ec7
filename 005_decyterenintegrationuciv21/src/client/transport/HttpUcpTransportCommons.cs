/*
 * Sets up the client side of an HTTP XML-RPC transport. The constructors record the remote server
 * address and, optionally, a local endpoint and key store for receiving events. createNewServer
 * returns a proxy for the remote UcpServer. When a client is passed, it also starts a local
 * XML-RPC server if needed; that server routes incoming calls to the shared event receiver. One
 * auth token converter serves both the outgoing client and the local server. releaseServer
 * unregisters a token and stops the local server once no clients remain. Both methods are
 * synchronized on this instance, so starting and stopping cannot interleave.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.http;
using de.cyteren.com.rpc.xmlrpc.jetty;
using de.cyteren.integration.uci.ucp.v21.client;
using de.cyteren.integration.uci.ucp.v21.server;
using org.apache.commons.lang;

namespace de.cyteren.integration.uci.v21.client.transport
{
	internal sealed class HttpUcpTransportCommons : global::java.lang.Object
	{
		internal HttpUcpTransportCommons()
		{
			this.eventReceiver = new HttpUcpTransportEventReceiver();
			this.authTokenConverter = new LoginUrlAuthTokenConverter();
			this.httpXmlRpcClient = new HttpXmlRpcClient();
			// The same converter is later enabled on the local server and cleared per token in
			// releaseServer, so both directions share one token cache.
			this.httpXmlRpcClient.registerAuthTokenConverter(this.authTokenConverter);
		}

		internal HttpUcpTransportCommons(string serverHost, int serverPort, bool useSsl)
			: this()
		{
			// A null or empty host is rejected here, and a port of zero or below is rejected just
			// after.
			Validate.notEmpty(serverHost, "serverHost=empty");
			if (serverPort <= 0)
			{
				throw new global::java.lang.IllegalArgumentException("serverPort must not be less or equal to zero");
			}
			this.serverHost = serverHost;
			this.serverPort = serverPort;
			this.useSsl = useSsl;
		}

		/// <summary>
		/// Also serves events at applicationHost:applicationPort, over HTTPS with the key store
		/// when useSsl is set.
		/// </summary>
		internal HttpUcpTransportCommons(string applicationHost, int applicationPort, string serverHost, int serverPort, bool useSsl, string keyStorePath, string keyStorePassword)
			: this(serverHost, serverPort, useSsl)
		{
			// Without applicationHost, createNewServer cannot create a local server and rejects
			// any call that passes a client.
			this.applicationHost = applicationHost;
			this.applicationPort = applicationPort;
			this.keyStorePath = keyStorePath;
			this.keyStorePassword = keyStorePassword;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[Throws(new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
		internal UcpServer createNewServer(LoginUrlAuthToken authToken, UcpClient client)
		{
			try
			{
				UcpServer ucpServer = (UcpServer)this.httpXmlRpcClient.createRpcProxy(ikvm.@internal.ClassLiteral<UcpServer>.Value, authToken);
				if (client != null)
				{
					HttpXmlRpcServer httpXmlRpcServer = this.httpXmlRpcServer;
					// There are three cases: an existing but stopped server is started again, a
					// missing server is built from applicationHost, and otherwise the call fails
					// because no event endpoint was configured.
					if (httpXmlRpcServer == null || !httpXmlRpcServer.isRunning())
					{
						if (this.httpXmlRpcServer != null)
						{
							this.httpXmlRpcServer.startup();
						}
						else if (this.applicationHost != null)
						{
							try
							{
								if (this.useSsl)
								{
									// The key store path and password are passed for both pairs of
									// key store parameters.
									this.httpXmlRpcServer = HttpXmlRpcServer.createHttpsServerWithHostName(this.applicationHost, this.applicationPort, "/", this.keyStorePath, this.keyStorePassword, this.keyStorePath, this.keyStorePassword);
								}
								else
								{
									this.httpXmlRpcServer = HttpXmlRpcServer.createHttpServerWithHostName(this.applicationHost, this.applicationPort, "/");
								}
								RpcProcessorRegistry rpcProcessorRegistry = new RpcProcessorRegistry();
								// The event receiver becomes the handler for UcpClient calls
								// arriving at this server.
								rpcProcessorRegistry.registerStatefulType(this.eventReceiver, ikvm.@internal.ClassLiteral<UcpClient>.Value);
								this.httpXmlRpcServer.setRegistry(rpcProcessorRegistry);
								this.httpXmlRpcServer.enableAuthentication(this.authTokenConverter);
								this.httpXmlRpcServer.startup();
								// The hook is added only when a server is first built, so
								// restarting an existing server adds no further hooks.
								global::java.lang.Runtime.getRuntime().addShutdownHook(new ServerShutdownHook(this));
							}
							catch (RpcException ex)
							{
								throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create XML-RPC proxy", ex);
							}
							catch (Exception ex)
							{
								throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not start Jetty http servlet", ex);
							}
						}
						else
						{
							throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "The HTTP transport has not been set up to allow reception of server events.");
						}
					}
					// Every client's token gets the callback address, also when the server already runs.
					authToken.getUrl().setCallbackUrl(this.httpXmlRpcServer.getServerAddress());
				}
				// A null client stores nothing, but the proxy is still returned for outgoing
				// calls.
				this.eventReceiver.addUcpClient(authToken, client);
				return ucpServer;
			}
			catch (RpcException ex)
			{
				throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create XML-RPC proxy", ex);
			}
			catch (Exception ex)
			{
				throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not start Jetty http servlet", ex);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void releaseServer(LoginUrlAuthToken authToken)
		{
			this.eventReceiver.removeUcpClient(authToken);
			this.authTokenConverter.clearFromCache(authToken);
			// The local server is shared, so it keeps running while any other token still has a
			// client.
			if (!this.eventReceiver.isEmpty())
			{
				return;
			}
			try
			{
				// Errors from shutdown are swallowed so that releasing a token never fails.
				this.httpXmlRpcServer.shutdown();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// For example, with useSsl set, host "h" and port 8443, this yields an https URL to h:8443
		/// with path "/xml-rpc".
		/// </summary>
		internal URL createServerUrl()
		{
			if (this.useSsl)
			{
				return new URL(URL.Protocol.https, this.serverHost, global::java.lang.Integer.valueOf(this.serverPort), ENDPOINT);
			}
			return new URL(URL.Protocol.http, this.serverHost, global::java.lang.Integer.valueOf(this.serverPort), ENDPOINT);
		}

		private string serverHost;

		private int serverPort;

		private bool useSsl;

		private string applicationHost;

		private int applicationPort;

		private string keyStorePath;

		private string keyStorePassword;

		private const string ENDPOINT = "/xml-rpc";

		/// <summary>
		/// This stays null until createNewServer first runs with a non-null client and an
		/// applicationHost.
		/// </summary>
		internal HttpXmlRpcServer httpXmlRpcServer;

		internal HttpUcpTransportEventReceiver eventReceiver;

		internal LoginUrlAuthTokenConverter authTokenConverter;

		internal HttpXmlRpcClient httpXmlRpcClient;

		/// <summary>
		/// This runs at JVM exit and stops the local server, ignoring any failure.
		/// </summary>
		internal sealed class ServerShutdownHook : global::java.lang.Thread
		{
			public override void run()
			{
				try
				{
					this.commons.httpXmlRpcServer.shutdown();
				}
				catch (Exception)
				{
				}
			}

			internal ServerShutdownHook(HttpUcpTransportCommons commons)
			{
				this.commons = commons;
			}

			internal HttpUcpTransportCommons commons;
		}
	}
}
