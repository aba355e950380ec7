using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using de.cyteren.com.xmpp.smack;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.smack;
using de.cyteren.integration.uci.ucp.v21.client;
using de.cyteren.integration.uci.ucp.v21.server;

namespace de.cyteren.integration.uci.v21.client.transport
{
	////
	// * <p>
	// * Transports UCP messages over XMPP by XML-RPC.
	// * </p>
	// * 
	[Implements( new string[] { "de.cyteren.integration.uci.v21.client.transport.UcpTransport" })]
	public class XmppUcpTransport
	: 
		java.lang.Object, 
		UcpTransport
	{

		////
		// * XMPP user name of the UCI server.
		// 
		public const string UCI_XMPP_USER = "cyteren.xmpp.uci";
		////
		// * XMPP resource identifier for UCI requests.
		// 
		public const string UCI_XMPP_RESOURCE = "CYTEREN";

		////
		// * Application identifier.
		// 
		private string m_applicationName;
		////
		// * Server to connect to.
		// 
		private string m_host;
		////
		// * Port to connect to.
		// 
		private int m_port;
		////
		// * Username.
		// 
		private string m_loginId;
		////
		// * Password.
		// 
		private string m_password;
		////
		// * Whether the connection uses SSL.
		// 
		private bool m_useSsl = false;
		////
		// * Remote proxy of the UCP server.
		// 
		private de.cyteren.integration.uci.ucp.v21.server.UcpServer m_ucpServer = null;
		////
		// * Provides server functionality.
		// 
		private XmppXmlRpcServer m_xmppXmlRpcServer = null;
		////
		// * Provider of client functionality.
		// 
		private XmppXmlRpcClient m_xmppXmlRpcClient = null;

		////
		// * Destroys all XMPP server stuff formerly prepared.
		// 
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void closeServer()
		{
			// Method's code:
			if ( m_xmppXmlRpcServer != null )
			{
				// Shutdown failures are swallowed so that close always goes on to release the
				// client.
				try
				{
					m_xmppXmlRpcServer.shutdown();
				}
				catch ( RpcException )
				{
				}
				finally
				{
					// Cleared in finally so createServer builds a new server next time even after
					// a failed shutdown.
					m_xmppXmlRpcServer = null;
				}
			}
		}



		////
		// * Destroys all XMPP client stuff formerly prepared.
		// 
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void closeClient()
		{
			// Method's code:
			if ( m_xmppXmlRpcClient != null )
			{
				// The reference is dropped after close so createClient reconnects on the next
				// open.
				m_xmppXmlRpcClient.close();
				m_xmppXmlRpcClient = null;
			}
		}



		////
		// * Creates the XMPP client.
		// * 
		// * @throws de.cyteren.integration.uci.v21.client.UcpConnectionFailedException
		// * On any issues regarding the underlying XMPP transport layer.
		// 
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws( new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
		private void createClient()
		{
			// Method's code:
			if ( m_xmppXmlRpcClient == null )
			{
				try
				{
					m_xmppXmlRpcClient = XmppXmlRpcClient.createWithNewConnection( m_loginId, m_applicationName, m_password, m_host, m_port, m_useSsl, true, false);
					m_xmppXmlRpcClient.open();
				}
				catch ( XmppConnectionException e )
				{
					int code;

					// Tears down any partly built state first, so a failed open leaves the
					// transport as if never opened and a later open starts from scratch.
					close();
					// Connection error codes 2 and 3 are passed through unchanged; every other
					// code, including unknown ones, is reported as 1.
					code = UcpConnectionFailedException.Codes.TRANSPORT_FAILURE;
					switch ( e.getCode() )
					{
						case XmppConnectionException.Codes.UNKNOWN_HOST:
							code = UcpConnectionFailedException.Codes.UNKNOWN_HOST;
							break;
						case XmppConnectionException.Codes.AUTHENTICATION_FAILED:
							code = UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED;
							break;
					}
					throw new UcpConnectionFailedException( code, "Could not start XMPP transport.", e );
				}
			}
		}



		////
		// * Creates the client proxy pointing to the remote UCP server.
		// * 
		// * @throws de.cyteren.integration.uci.v21.client.UcpConnectionFailedException
		// * On any issues regarding the underlying XMPP transport layer.
		// 
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws( new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
		private void createProxy()
		{
			// Method's code:
			if ( m_ucpServer == null )
			{
				try
				{
					JID targetJid;

					// Needs the client connection, so createClient must have succeeded before this
					// runs.
					targetJid = JID.createJidForTarget( m_xmppXmlRpcClient.getConnection(), UCI_XMPP_USER, UCI_XMPP_RESOURCE);
					if ( targetJid == null )
					{
						// A null JID means the server address could not be resolved; close
						// releases the client connection opened just before.
						close();
						throw new UcpConnectionFailedException( UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create UCP server JID.");
					}
					// The proxy is cached in m_ucpServer; while it is set, open skips client and
					// proxy creation entirely.
					m_ucpServer = (UcpServer) m_xmppXmlRpcClient.createRpcProxy( typeof(UcpServer), (RpcTransportToken) targetJid);
				}
				catch ( RpcException e )
				{
					close();
					throw new UcpConnectionFailedException( UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create XML-RPC proxy", e);
				}
			}
		}



		////
		// * Creates the local XML-RPC server hosting method calls back from the remote UCP server.
		// * 
		// * @throws de.cyteren.integration.uci.v21.client.UcpConnectionFailedException
		// * On any issues regarding the underlying XMPP transport layer.
		// 
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws( new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
		private void createServer()
		{
			// Method's code:
			if ( m_xmppXmlRpcServer == null )
			{
				try
				{
					// Reuses the client's connection instead of opening a second one, so
					// createClient must run before createServer and closing the client ends this
					// server's connection too.
					m_xmppXmlRpcServer = XmppXmlRpcServer.createWithExistingConnection( m_xmppXmlRpcClient.getConnection());
					m_xmppXmlRpcServer.startup();
				}
				catch ( RpcException e )
				{
					// Closes everything, including the client and proxy, so a callback server
					// failure also drops the outgoing session.
					close();
					throw new UcpConnectionFailedException( UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create XML-RPC server", e);
				}
			}
		}



		////
		// * Registers the client with the local XML-RPC server or removes the registry when given null.
		// 
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void registerClient( de.cyteren.integration.uci.ucp.v21.client.UcpClient client)
		{
			// Method's code:
			if ( client != null )
			{
				RpcProcessorRegistry processorRegistry;

				// A fresh registry replaces any previous one, so only the latest client receives
				// callbacks.
				processorRegistry = new RpcProcessorRegistry();

				processorRegistry.registerStatefulType( client, typeof(UcpClient));
				m_xmppXmlRpcServer.setRegistry( processorRegistry);
			}
			else
			{
				// Removing the registry stops callbacks from being dispatched while the server
				// itself keeps running.
				m_xmppXmlRpcServer.setRegistry( null);
			}
		}



		////
		// * Disposes all XMPP related resources.
		// 
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public virtual void close()
		{
			// The proxy is cleared first so that a later open rebuilds client and proxy even if
			// the shutdown steps below fail.
			m_ucpServer = null;
			// The server is shut down before the client because it runs on the client's
			// connection.
			closeServer();
			closeClient();
		}



		////
		// * Stores all prerequisites for an XMPP session.
		// * 
		// * @param applicationName
		// * Application identifier.
		// * @param host
		// * Server to connect to.
		// * @param port
		// * Port to connect to.
		// * @param useSsl
		// * Whether the client connection should use SSL.
		// * @param loginId
		// * Username.
		// * @param password
		// * Password.
		// 
		internal XmppUcpTransport( string applicationName, string host, int port, bool useSsl, string loginId, string password)
		{
			// Method's code:
			m_applicationName = applicationName;
			m_host = host;
			m_port = port;
			m_loginId = loginId;
			m_password = password;
			m_useSsl = useSsl;
		}



		////
		// * <p>
		// * Provides the {@link de.cyteren.integration.uci.ucp.v21.server.UcpServer UCP server} as an RPC client proxy.
		// * </p>
		// * 
		// * @param client
		// * If not null, a local XML-RPC server is created and the client is registered for callbacks. If null, the local XML-RPC server is closed.
		// * @throws de.cyteren.integration.uci.v21.client.UcpConnectionFailedException
		// * In case of any issue regarding the remote XML-RPC service or XML-RPC processing.
		// * 
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[Throws( new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
		public virtual de.cyteren.integration.uci.ucp.v21.server.UcpServer open( de.cyteren.integration.uci.ucp.v21.client.UcpClient client)
		{
			// Method's code:
			if ( m_ucpServer == null )
			{
				// Client and proxy are only created together; if the proxy is missing, both are
				// (re)created, each step skipping itself when already present.
				createClient();
				createProxy();
			}
			// A non-null client keeps or starts the callback server; a null client shuts it down
			// while the outgoing proxy stays usable.
			if ( client != null )
			{
				createServer();
				// Called on every open with a client, so repeated opens replace the registered
				// callback target.
				registerClient( client);
			}
			else
			{
				closeServer();
			}
			return m_ucpServer;
		}
	}
}
