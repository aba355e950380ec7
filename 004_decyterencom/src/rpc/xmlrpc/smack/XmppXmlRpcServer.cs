/*
 * Exposes an XML-RPC server over an XMPP connection. Incoming IQ set packets that carry XML-RPC
 * requests are handed to a thread pool, run against the base class's processor registry and auth
 * token converter, and answered with a result or fault packet on the same connection. The caller
 * either supplies the connection, or the server owns it through a connector that it starts and
 * disconnects. Startup creates the pool, then attaches the packet listener at once if the
 * connection is authenticated, or else waits for a connection-creation event. Shutdown detaches
 * the listeners and stops the pool, so it needs a prior startup.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using java.util.concurrent;
using org.apache.commons.lang;
using org.apache.commons.logging;
using org.jivesoftware.smack;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.provider;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	public class XmppXmlRpcServer : de.cyteren.com.rpc.server.RpcServerBase
	{
		/// <summary>
		/// Runs once, before any instance is used, registering the provider for the query element
		/// in the jabber:iq:rpc namespace with the process-wide provider manager.
		/// </summary>
		static XmppXmlRpcServer()
		{
			XmppXmlRpcServer.log = LogFactory.getLog(ClassLiteral<XmppXmlRpcServer>.Value);
			ProviderManager.getInstance().addIQProvider("query", "jabber:iq:rpc", new de.cyteren.com.xmpp.smack.XmlRpcPacketProvider());
		}

		/// <summary>
		/// Wraps a caller-owned connection. myConnection stays false, so startup does no connecting
		/// and shutdown leaves the connection open.
		/// </summary>
		private XmppXmlRpcServer(XMPPConnection connection)
		{
			this._packetListener = new XmppXmlRpcServer.XmppXmlRpcPacketListener(this);
			this._connectionCreationListener = new XmppXmlRpcServer.XmppXmlRpcConnectionCreationListener(this);
			this.listening = false;
			this.myConnection = false;

			Validate.notNull(connection, "connection=null");
			myConnection = false;
			_connection = connection;
			log.trace("constructor: Xml-rpc server created.");
		}

		/// <summary>
		/// Builds an owned connector from the credentials and host settings and takes its
		/// connection. myConnection is true, so startup connects through the connector and shutdown
		/// disconnects it.
		/// </summary>
		private XmppXmlRpcServer(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			this._packetListener = new XmppXmlRpcServer.XmppXmlRpcPacketListener(this);
			this._connectionCreationListener = new XmppXmlRpcServer.XmppXmlRpcConnectionCreationListener(this);
			this.listening = false;
			this.myConnection = false;
			this.myConnection = true;
			this._connector = new de.cyteren.com.xmpp.smack.XmppConnector(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
			this._connection = this._connector.getConnection();
			log.trace("constructor: Xml-rpc server created.");
		}

		private void stopListening()
		{
			// The creation listener is removed even when no packet listener was attached yet: a
			// startup before the connection was authenticated left it waiting.
			XMPPConnection.removeConnectionCreationListener(_connectionCreationListener);
			if (listening)
			{
				_connection.removePacketListener(_packetListener);
				listening = false;
			}
		}

		/// <summary>
		/// Synchronized on the instance, so two concurrent startups cannot both create a pool. A
		/// failed synchronous first connect is held in ex rather than thrown at once. The pool and
		/// listener are still set up and running becomes true, and only then is the failure
		/// rethrown, so the server stays started.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		private void startup(bool async)
		{
			if (!running)
			{
				de.cyteren.com.xmpp.smack.XmppConnectionException ex = null;
				if (async)
				{
					log.debug("startup: Xml-rpc server starting in asynchronous mode...");
				}
				else
				{
					log.debug("startup: Xml-rpc server starting in regular mode...");
				}
				if (myConnection)
				{
					if (async)
					{
						_connector.startAsyncConnects();
					}
					else
					{
						try
						{
							_connector.startConnects();
						}
						catch (Exception ex2)
						{
							// Only connection failures are deferred. Any other exception leaves
							// before the pool exists, so running stays false.
							de.cyteren.com.xmpp.smack.XmppConnectionException ex3 = ex2 as de.cyteren.com.xmpp.smack.XmppConnectionException;
							if (ex3 == null)
							{
								throw;
							}
							ex = ex3;
						}
					}
				}
				// The pool has 5 core threads, up to 15 threads in all, a 90-second idle timeout
				// and a 150-slot queue. With 5 threads busy, further requests queue; once 150 are
				// waiting, extra threads start up to 15. Beyond that, execute throws
				// RejectedExecutionException, which the packet listener logs and drops.
				_executor = new ThreadPoolExecutor(5, 15, 90L, TimeUnit.SECONDS, new ArrayBlockingQueue(150), new de.cyteren.com.rpc.common.RpcThreadFactory("XmppXmlRpcServer"));
				startListening();
				running = true;
				log.debug("startup: Xml-rpc server started.");
				if (ex != null)
				{
					throw ex;
				}
			}
			else
			{
				log.debug("startup: Xml-rpc server is allready running.");
			}
		}

		/// <summary>
		/// Attaches the listener only to a connected, authenticated connection, and matches only
		/// XmlRpcRequestPacket IQs of type SET. Otherwise the global creation listener is
		/// registered to attach it later, and listening stays false until that listener fires.
		/// </summary>
		private void startListening()
		{
			if (!listening)
			{
				if (_connection.isConnected() && _connection.isAuthenticated())
				{
					_connection.addPacketListener(_packetListener, new AndFilter(new PacketFilter[]
					{
						new PacketTypeFilter(ClassLiteral<XmlRpcRequestPacket>.Value),
						new IQTypeFilter(IQ.Type.SET)
					}));
					listening = true;
				}
				else
				{
					XMPPConnection.addConnectionCreationListener(_connectionCreationListener);
				}
			}
		}

		public virtual JID getServerAddress()
		{
			return JID.fetchFromConnection(_connection);
		}

		public static XmppXmlRpcServer createWithExistingConnection(XMPPConnection connection)
		{
			return new XmppXmlRpcServer(connection);
		}

		/// <summary>
		/// The parameters go straight to the connector; connecting is left to startup.
		/// </summary>
		public static XmppXmlRpcServer createWithNewConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			return new XmppXmlRpcServer(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
		}

		/// <summary>
		/// running is cleared before the listeners are detached. Calling shutdown on the pool stops
		/// new tasks but does not cancel handlers already queued. The connection is disconnected
		/// only when this server owns it.
		/// </summary>
		protected internal override void shutdownImpl()
		{
			running = false;
			stopListening();
			_executor.shutdown();
			_executor = null;
			if (myConnection)
			{
				_connector.disconnect();
			}
		}

		/// <summary>
		/// A failed first connect reaches the caller as an RpcException with TRANSPORT_FAILURE,
		/// even though the server is already marked running by then.
		/// </summary>
		protected internal override void startupImpl()
		{
			try
			{
				startup(false);
			}
			catch (Exception ex)
			{
				de.cyteren.com.xmpp.smack.XmppConnectionException ex2 = ex as de.cyteren.com.xmpp.smack.XmppConnectionException;
				if (ex2 == null)
				{
					throw;
				}
				throw new RpcException(RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not connect to XMPP server on first try", ex2);
			}
		}

		/// <summary>
		/// Behaves like startupImpl, except that a connection failure is only logged as a warning.
		/// Other exceptions still propagate.
		/// </summary>
		public virtual void startupAsync()
		{
			try
			{
				startup(true);
			}
			catch (Exception ex)
			{
				de.cyteren.com.xmpp.smack.XmppConnectionException ex2 = ex as de.cyteren.com.xmpp.smack.XmppConnectionException;
				if (ex2 == null)
				{
					throw;
				}
				log.warn("startupAsync: Asynchronous startup caught exception.", ex2);
			}
		}

		public virtual XMPPConnection getConnection()
		{
			return _connection;
		}

		/// <summary>
		/// Hands the JID from getServerAddress to base-class callers as a transport token.
		/// </summary>
		[NameSig("getServerAddress", "()Lde.cyteren.com.rpc.common.RpcTransportToken;")]
		public override de.cyteren.com.rpc.common.RpcTransportToken getServerAddressBridge()
		{
			return getServerAddress();
		}

		/// <summary>
		/// These static accessors give the nested listener and handler classes the logger and the
		/// private state of a given server.
		/// </summary>
		internal static Log accessLog()
		{
			return XmppXmlRpcServer.log;
		}

		internal static ExecutorService accessExecutor(XmppXmlRpcServer server)
		{
			return server._executor;
		}

		internal static de.cyteren.com.rpc.server.RpcProcessorRegistry accessProcessorRegistry(XmppXmlRpcServer server)
		{
			return server.processorRegistry;
		}

		internal static de.cyteren.com.rpc.authentication.RpcAuthTokenConverter accessAuthTokenConverter(XmppXmlRpcServer server)
		{
			return server.authTokenConverter;
		}

		internal static XMPPConnection accessConnection(XmppXmlRpcServer server)
		{
			return server._connection;
		}

		internal static PacketListener accessPacketListener(XmppXmlRpcServer server)
		{
			return server._packetListener;
		}

		/// <summary>
		/// Returns the value that was assigned.
		/// </summary>
		internal static bool setListening(XmppXmlRpcServer server, bool value)
		{
			return server.listening = value;
		}

		private bool listening;

		private PacketListener _packetListener;

		private ConnectionCreationListener _connectionCreationListener;

		private XMPPConnection _connection;

		private bool myConnection;

		private ExecutorService _executor;

		private de.cyteren.com.xmpp.smack.XmppConnector _connector;

		private static Log log;

		internal sealed class XmppXmlRpcPacketListener : java.lang.Object, PacketListener
		{
			internal XmppXmlRpcPacketListener(XmppXmlRpcServer outer)
			{
				this.server = outer;
			}

			/// <summary>
			/// Work is handed to the pool instead of being done on the calling thread. The type
			/// check means any packet that is not an XmlRpcRequestPacket is ignored.
			/// </summary>
			public void processPacket(Packet packetIn)
			{
				if (packetIn is XmlRpcRequestPacket)
				{
					if (XmppXmlRpcServer.accessLog().isTraceEnabled())
					{
						XmppXmlRpcServer.accessLog().trace(new java.lang.StringBuilder().append("XmppXmlRpcPacketListener.processPacket: Recieved xml-rpc call: ").append(packetIn.toXML()).toString());
					}
					try
					{
						XmppXmlRpcServer.accessExecutor(this.server).execute(new XmppXmlRpcServer.XmlRpcRequestHandler(server, (XmlRpcRequestPacket)packetIn));
					}
					catch (Exception ex)
					{
						RejectedExecutionException ex2 = ex as RejectedExecutionException;
						if (ex2 == null)
						{
							throw;
						}
						XmppXmlRpcServer.accessLog().error("XmppXmlRpcPacketListener.processPacket: XmlRpcRequestHandler rejected.", ex2);
					}
				}
			}

			/// <summary>
			/// The server whose executor and logger this listener uses.
			/// </summary>
			internal readonly XmppXmlRpcServer server;
		}

		internal sealed class XmppXmlRpcConnectionCreationListener : java.lang.Object, ConnectionCreationListener
		{
			internal XmppXmlRpcConnectionCreationListener(XmppXmlRpcServer outer)
			{
				this.server = outer;
			}

			/// <summary>
			/// Fires for every new connection in the process. Only the server's own connection,
			/// compared by reference, gets the listener, with the same filter as startListening.
			/// </summary>
			public void connectionCreated(XMPPConnection connectionIn)
			{
				if (connectionIn == XmppXmlRpcServer.accessConnection(this.server))
				{
					connectionIn.addPacketListener(XmppXmlRpcServer.accessPacketListener(this.server), new AndFilter(new PacketFilter[]
					{
						new PacketTypeFilter(ClassLiteral<XmlRpcRequestPacket>.Value),
						new IQTypeFilter(IQ.Type.SET)
					}));
					XmppXmlRpcServer.setListening(this.server, true);
				}
			}

			internal readonly XmppXmlRpcServer server;
		}

		/// <summary>
		/// One instance serves one request packet on a pool thread, using its own request executor.
		/// </summary>
		internal sealed class XmlRpcRequestHandler : java.lang.Object, java.lang.Runnable
		{
			public XmlRpcRequestHandler(XmppXmlRpcServer outer, XmlRpcRequestPacket request)
			{
				this.server = outer;
				executor = new XmlRpcRequestExecutor();
				packet = request;
			}

			public void run()
			{
				// The request's source is the sender's JID, so the processors can see who made the
				// call.
				de.cyteren.com.rpc.common.RpcRequest request = de.cyteren.com.rpc.common.RpcRequest.createRequestWithSource(packet.getMethodName(), packet.getParameters(), new JID(packet.getFrom()));
				executor.setRequest(request);
				executor.setProcessorRegistry(XmppXmlRpcServer.accessProcessorRegistry(this.server));
				executor.setAuthTokenConverter(XmppXmlRpcServer.accessAuthTokenConverter(this.server));
				XmlRpcResponsePacket response;
				try
				{
					object rpcResult;
					rpcResult = executor.executeRequest();
					// The response reuses the request's packet ID and swaps from and to. The reply
					// therefore goes back to the caller and can be paired with its request.
					response = XmlRpcResponsePacket.createOutgoingResponse(rpcResult);
					response.setPacketID(packet.getPacketID());
					response.setFrom(packet.getTo());
					response.setTo(packet.getFrom());
				}
				catch (Exception ex)
				{
					// Only throwables that map to java.lang.Exception become fault responses.
					// Anything else is rethrown, and no response is sent for it.
					java.lang.Exception ex2 = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
					if (ex2 == null)
					{
						throw;
					}
					XmppXmlRpcServer.accessLog().warn("The RPC procedure call could not be completed.", ex2);
					// The request executor turns the failure into an RpcException, whose code and
					// message form the fault response.
					RpcException rpcException = executor.convertExceptionToRpcException(ex2);
					response = XmlRpcResponsePacket.createOutgoingFaultResponse(rpcException.getCode(), rpcException.getMessage());
					response.setPacketID(packet.getPacketID());
					response.setFrom(packet.getTo());
					response.setTo(packet.getFrom());
				}
				// The check keeps the XML of the response from being built when trace logging is
				// off.
				if (XmppXmlRpcServer.accessLog().isTraceEnabled())
				{
					XmppXmlRpcServer.accessLog().trace(new java.lang.StringBuilder().append("XmlRpcRequestHandler.run: Sending xml-rpc result: ").append(response.toXML()).toString());
				}
				// Sent on whatever connection the server holds at this moment.
				XmppXmlRpcServer.accessConnection(this.server).sendPacket(response);
			}

			internal readonly XmppXmlRpcServer server;

			private readonly XmlRpcRequestExecutor executor;

			private readonly XmlRpcRequestPacket packet;
		}
	}
}
