using System;
using System.Runtime.CompilerServices;
using org.apache.commons.lang;
using org.apache.commons.logging;
using org.jivesoftware.smack;
using org.jivesoftware.smack.provider;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.services;
using de.cyteren.com.xmpp.smack;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	public class XmppXmlRpcClient : RpcClientBase
	{
		private bool opened;
		
		private static Log log = LogFactory.getLog((ikvm.@internal.ClassLiteral<XmppXmlRpcClient>.Value));
		
		private string defaultXmlRpcServerXmppUserName;
		
		static XmppXmlRpcClient()
		{
			{
				// Registered once per type, before any instance exists, so that "query" IQs in the
				// "jabber:iq:rpc" namespace are parsed as XML-RPC packets on every connection,
				// including connections made elsewhere and passed in.
				ProviderManager.getInstance().addIQProvider("query", "jabber:iq:rpc", new XmlRpcPacketProvider());
			}
		}
		
		/// <summary>
		/// Creates an XMPPConnection that has not been connected yet.
		/// </summary>
		/// <param name="xmppUserName"></param>
		/// <param name="xmppResource"></param>
		/// <param name="xmppPassword"></param>
		/// <param name="xmppServerHostName"></param>
		/// <param name="xmppServerPort"></param>
		/// <param name="xmppUseSSL"></param>
		/// <param name="xmppAutoReconnect"></param>
		/// <param name="xmppSendPresence"></param>
		private void  createConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			// The connector owns the connection it builds. Only clients built this way can be
			// started or disconnected through open and close.
			_connector = new XmppConnector(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
            // The connection is taken from the connector at construction, possibly before it has
            // connected. Request callers and JID lookups all use this same object.
            _connection = _connector.getConnection();
		}
		
		private XMPPConnection _connection;

		/// <summary>
		/// The xmpp connection for this RpcClient.
		/// This method can best be used to register additional PacketProviders and PacketFilters.
		/// NOTE, if the connection was not created by this XmppXmlRpcClient instance, only a subset 
		/// of functionality is available: No automatic login and send presence; No auto-connect 
		/// functionality over XMPP; No SSL additional SSL protocol if XMPP connection is not SSL; 
		/// No XmppConnector main loop with statistics display.
		/// Tests that require these features have to be rewritten and use this class in the right 
		/// configuration mode (don't use the Spring framework approach like JUnit does). The 
		/// Spring framework approach works fine for the RpcClientBase ancestor classes.
		/// </summary>
		/// <param name="xmppConnection"></param>
		private void  setConnection(XMPPConnection xmppConnection)
		{
			// An existing connection must not be null. This is checked again here because the
			// constructor is not the only possible caller.
			Validate.notNull(xmppConnection, "xmppConnection=null");
            _connection = xmppConnection;
		}

        private string defaultXmlRpcServerXmppResource;
        private XmppConnector _connector;
		public virtual XMPPConnection getConnection()
		{
			return _connection;
		}
		
		/// <summary>
        /// Creates an external defined XMPPConnection if the XMPP connection 
		/// does not exist by now (or has been lost).
		/// The created connection is identified by ClientID = XMPP-user + XMPP-resource 
		/// with <code>XmppXmlRpcRequestCaller</code>.
		/// The connection will be established if the internal XmppConnector loop
		/// is running on its own (see there).
		/// </summary>
		/// <param name="xmppUserName"></param>
		/// <param name="xmppResource"></param>
		/// <param name="xmppPassword"></param>
		/// <param name="xmppServerHostName"></param>
		/// <param name="xmppServerPort"></param>
		/// <param name="xmppUseSSL"></param>
		/// <param name="xmppAutoReconnect"></param>
		/// <param name="xmppSendPresence"></param>
		private XmppXmlRpcClient(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			// A new client always starts closed, whichever way its connection was obtained.
			opened = false;
			
			createConnection(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
			
			log.trace("XmppXmlRpcClient created.");
		}
		
		public virtual System.Object createRpcProxy(java.lang.Class interfaceClass, System.String xmlRpcServerXmppUserName, System.String xmlRpcServerXmppResource)
		{
			// The server JID is resolved on every call, so the connection must already be
			// established at this point, or the call throws RpcException.
			JID serverJid = determineJidFromConnection(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			
			return createRpcProxy(interfaceClass, serverJid);
		}

		public virtual void  setDefaultServerTransportToken(JID defaultServerTransportToken)
		{
			base.setDefaultServerTransportToken(defaultServerTransportToken);
			
			// A null token also drops the stored default user name and resource, so
			// createDefaultServerTransportToken then returns null.
			if (defaultServerTransportToken == null)
			{
				defaultXmlRpcServerXmppResource = null;
				defaultXmlRpcServerXmppUserName = null;
			}
		}
		
		private XmppXmlRpcClient(XMPPConnection xmppConnection)
		{
			// A new client always starts closed, whichever way its connection was obtained.
			opened = false;
			
			Validate.notNull(xmppConnection, "xmppConnection=null");
			
			setConnection(xmppConnection);
			
			log.trace("XmppXmlRpcClient created.");
		}
		
		/// <summary>
		/// Returns the jabber id for the defined XML-RPC server. 
        /// It uses the connection object from this XmppXmlRpcClient object which can differ from 
		/// the optional global defined connection, from which the 'defaultServerToken' is normally determined.
		/// This allows to use the external predefined XMPP-connection for multiple XMPP clients 
		/// with same account but different resources.
		/// </summary>
		/// <param name="xmlRpcServerXmppUserName">XMPP-User name of the XML-RPC server (chooses host to connect)</param>
		/// <returns>Jabber-ID for defined XMPP-User name of the defined host.</returns>
		/// <throws>de.cyteren.com.rpc.RpcException Thrown if the XmppXmlRpcClient object has never been connected (=> no connection object available) </throws>
		private JID determineJidFromConnection(XMPPConnection xmppConnection, System.String xmlRpcServerXmppUserName, System.String xmlRpcServerXmppResource)
		{
			// Uses the connection field, not the xmppConnection argument. A null result is taken
			// to mean that this client's connection has never been established.
			JID xmlRpcServerJid = JID.createJidForTarget(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			
			if (xmlRpcServerJid == null)
			{
			    // Callers get this RpcException (code -101) whenever no server JID can be built,
			    // for example from createRpcProxy or createRpcAgent before the connection is up.
			    throw new RpcException(RpcException.Codes.Client.XMPP_SERVICE_NAME_MISSING, "Unable to determine server JID: Connection has never been established for this XmppXmlRpcClient.");
			}
			
			return xmlRpcServerJid;
		}

        protected internal override RpcTransportToken createDefaultServerTransportToken()
        {
            // With no default user name there is no default server, and null is returned instead
            // of an exception.
            if (StringUtils.isEmpty(defaultXmlRpcServerXmppUserName))
            {
                return null;
            }
            return determineJidFromConnection(_connection, defaultXmlRpcServerXmppUserName, defaultXmlRpcServerXmppResource);
        }

        public static XmppXmlRpcClient createWithNewConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
        {
            return new XmppXmlRpcClient(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
        }
		
		/// <summary>
		/// Creates an external defined XMPPConnection if the XMPP connection 
        /// does not exist by now (or has been lost).
		/// The created connection is identified by ClientID = XMPP-user + XMPP-resource 
        /// with <code>XmppXmlRpcRequestCaller</code>.
		/// The connection will be established if the internal XmppConnector loop
		/// is running on its own (see there).
		/// <p/>
		/// Additionally a default server token is predefined, which will be used for all requests but can be overridden 
		/// with request method overloads.
		/// </summary>
		/// <param name="xmppUserName"></param>
		/// <param name="xmppResource"></param>
		/// <param name="xmppPassword"></param>
		/// <param name="xmppServerHostName"></param>
		/// <param name="xmppServerPort"></param>
		/// <param name="xmppUseSSL"></param>
		/// <param name="xmppAutoReconnect"></param>
		/// <param name="xmppSendPresence"></param>
		/// <param name="defaultServerToken"></param>
		public static XmppXmlRpcClient createWithNewConnectionAndDefaultServer(System.String xmppUserName, System.String xmppResource, System.String xmppPassword, System.String xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence, JID defaultServerToken)
		{
			// Checked before the connector is built, so a null token fails without creating any
			// connection.
			Validate.notNull(defaultServerToken, "defaultServerToken=null");
			
			XmppXmlRpcClient instance = new XmppXmlRpcClient(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
			
			instance.setDefaultServerTransportToken(defaultServerToken);
			
			return instance;
		}
		
		/// <summary>
		/// Creates an XmppXmlRpcClient with an already existing XMPPConnection.
		/// This method can best be used to register additional PacketProviders and PacketFilters.
		/// NOTE, if the connection was not created by ths XmppXmlRpcClient instance, only a 
		/// subset of functionality is available:
		/// No automatic login and send presence;
		/// No auto-connect functionality over XMPP;
		/// No SSL additional SSL protocol if XMPP connection is not SSL;
		/// No XmppConnector main loop with statistics display; 
		/// Tests that require these features have to be rewritten and use this class in 
		/// the right configuration mode (don't use the Spring framework 
		/// approach like JUnit does). The Spring framework approach works 
		/// fine for the RpcClientBase ancestor classes.
		/// </summary>
		/// <param name="xmppConnection"></param>
		public static XmppXmlRpcClient createWithExistingConnection(XMPPConnection xmppConnection)
		{
			return new XmppXmlRpcClient(xmppConnection);
		}
		
		/// <summary>
		/// (As the other constructor for existing connection)
        /// Additionally a default server token is predefined, which can be overriden with request
		/// method overloads.
		/// </summary>
		public static XmppXmlRpcClient createWithExistingConnectionAndDefaultServer(XMPPConnection xmppConnection, JID defaultServerToken)
		{
			// Checked before the instance is built, so a null token fails without creating an
			// instance.
			Validate.notNull(defaultServerToken, "defaultServerToken=null");
			
			XmppXmlRpcClient instance = new XmppXmlRpcClient(xmppConnection);
			
			instance.setDefaultServerTransportToken(defaultServerToken);
			
			return instance;
		}
		
		/// <summary>
		/// Sets the default XML-RPC server's XMPP user name.
		/// Works as if created with new connection of the same name and default server (if jabber id is 
		/// not equal the default server JID).
		/// The connection has not been created by now. The default server JID has to be determined 
		/// later (i.e. on a request) as it needs the connection object to determine the 
		/// jabber host to which: 1. has to be established if not already by now.
		/// This method can be used if the object uses a global connection object.
		/// </summary>
		/// <param name="xmlRpcServerXmppUserName">XMPP-User name of the XML-RPC server (chooses host to connect)</param>
		/// <param name="xmlRpcServerXmppResource">XMPP-resource name of the XML-RPC server</param>
		public virtual void  setDefaultXmlRpcServerJid(System.String xmlRpcServerXmppUserName, System.String xmlRpcServerXmppResource)
		{
			defaultXmlRpcServerXmppResource = xmlRpcServerXmppResource;
			defaultXmlRpcServerXmppUserName = xmlRpcServerXmppUserName;
			
			base.setDefaultServerTransportToken(null);
		}
		
		public virtual RpcAgent createRpcAgent(System.String serviceName, java.lang.Class agentClass, System.String xmlRpcServerXmppUserName, System.String xmlRpcServerXmppResource)
		{
			// Same rule as createRpcProxy: the connection must already be established, or the call
			// throws RpcException.
			JID serverJid = determineJidFromConnection(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			
			return createRpcAgent(serviceName, agentClass, serverJid);
		}

		/// <summary>
		/// Open the XmppXmlRpcClient.
		/// </summary>
		/// <param name="asyncOpen">true to start the connects asynchronously</param>
		/// <throws>XmppConnectionException Indicates the connection could not be established.</throws>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void  open(bool asyncOpen)
		{
			if (!opened)
			{
				try
				{
					// A client built on an existing connection has no connector, so opening only
					// sets the flag and leaves connecting to whoever owns that connection.
					if (_connector != null)
					{
						if (asyncOpen)
						{
							_connector.startAsyncConnects();
						}
						else
						{
							_connector.startConnects();
						}
					}
				}
                catch (System.Exception t)
				{
					// The client counts as open even when starting the connects fails. A later
					// open() then only logs and does nothing until close() resets the flag.
					opened = true;
					log.debug("XmppXmlRpcClient opened.");
					throw t;
				}
				
				opened = true;
				log.debug("XmppXmlRpcClient opened.");
			}
			else
			{
				log.debug("XmppXmlRpcClient is allready open.");
			}
		}

		/// <summary>
		/// Open the XmppXmlRpcClient synchronously.
		/// </summary>
		/// <throws>XmppConnectionException Indicates the connection could not be established.</throws>
		public virtual void  open()
		{
			open(false);
		}

		/// <summary>
		/// Opens the XmppXmlRpcClient asynchronously.
		/// Errors (while opening the XmppXmlRpcClient) notification has to be triggered elsewhere.
		/// </summary>
		public virtual void  openAsync()
		{
			// Only XmppConnectionException is caught and logged here. Any other exception from
			// open(true) still reaches the caller.
			try
			{
				open(true);
            }
            catch (XmppConnectionException e)
            {
                log.warn("Asynchronous open caught exception.", e);
            }
		}
		

		/// <summary>
		/// Close the XmppXmlRpcClient synchronously.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  close()
		{
			// Only an open client is disconnected, so calling close twice is harmless. The flag is
			// cleared before disconnecting, so the client counts as closed even if disconnect
			// throws.
			if (opened)
			{
				opened = false;
				
				if (_connector != null)
				{
					// Only connections this client created are disconnected. A connection passed
					// in from outside stays as it is.
					_connector.disconnect();
				}
				log.debug("XmppXmlRpcClient closed.");
			}
			else
			{
				log.debug("XmppXmlRpcClient is not open.");
			}
		}
		

		/// <summary>
		/// Returns the jabber id of this XmppXmlRpcClient.
		/// </summary>
		/// <returns>JID created from jid-string used for XMPP connection.</returns>
		public virtual JID getJid()
		{
			// The JID depends on the current state of the connection, so it can differ before and
			// after connecting.
			return JID.fetchFromConnection(_connection);
		}
		

		/// <summary>
        /// Request caller for currently used Xmpp connection ( = from xmpp-XmppXmlRpcClient).
        /// The XmppXmlRpcClient has created this xmpp-interface instance.
		/// </summary>
		/// <returns>Initialized xmpp-XmlRpcRequestCaller</returns>
		protected internal override RpcRequestCaller createRpcRequestCaller()
		{
		    // Each caller is bound to the connection held when it is created. A later change of
		    // that connection does not reach callers already built.
		    return new XmppXmlRpcRequestCaller(_connection);
		}

        /// <summary>
        /// Any token passed in here must be a JID, or the cast throws InvalidCastException. The
        /// call resolves to the JID overload below, not back to this method.
        /// </summary>
        public override void setDefaultServerTransportToken(RpcTransportToken transportToken)
        {
            this.setDefaultServerTransportToken((JID) transportToken);
        }
	}
}
