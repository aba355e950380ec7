// Stand-in for Smack's org.jivesoftware.smack.XMPPConnection (XMPP client over TcpClient/SslStream and XmlReader).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.provider;

namespace org.jivesoftware.smack
{
	/// <summary>
	/// One client stream: connect() opens the socket, the stream and (if required) STARTTLS;
	/// login() authenticates with SASL PLAIN or jabber:iq:auth, binds the resource and starts the
	/// reader thread, which hands incoming IQs to the IQ providers and packet listeners.
	/// </summary>
	public class XMPPConnection
	{
		private static readonly List<ConnectionCreationListener> creationListeners = new List<ConnectionCreationListener>();
		private static readonly XNamespace Streams = "http://etherx.jabber.org/streams", Tls = "urn:ietf:params:xml:ns:xmpp-tls",
			Sasl = "urn:ietf:params:xml:ns:xmpp-sasl", Bind = "urn:ietf:params:xml:ns:xmpp-bind";

		private readonly ConnectionConfiguration config;
		private readonly Dictionary<PacketListener, PacketFilter> packetListeners = new Dictionary<PacketListener, PacketFilter>();
		private readonly object stateLock = new object(), writeLock = new object();
		private Socket socket;
		private Stream stream;
		private XmlReader reader;
		private XElement features;
		private string user;
		private bool connected, authenticated;
		private int loginQueries;

		public XMPPConnection(ConnectionConfiguration config)
		{
			this.config = config;
		}

		public static void addConnectionCreationListener(ConnectionCreationListener listener)
		{
			lock (creationListeners) creationListeners.Add(listener);
		}

		public static void removeConnectionCreationListener(ConnectionCreationListener listener)
		{
			lock (creationListeners) creationListeners.Remove(listener);
		}

		public virtual bool isConnected() { return connected; }

		public virtual bool isAuthenticated() { return authenticated; }

		/// <summary>The full address user@server/resource while logged in, else null.</summary>
		public virtual string getUser() { return authenticated ? user : null; }

		public virtual void connect()
		{
			IPAddress[] addresses;
			try
			{
				addresses = Dns.GetHostAddresses(config.host);
			}
			catch (SocketException e)
			{
				throw new XMPPException("Could not resolve " + config.host, new java.net.UnknownHostException(config.host + ": " + e.Message));
			}
			try
			{
				lock (stateLock)
				{
					closeSocket();
					foreach (IPAddress address in addresses)
					{
						socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 10000 };
						try
						{
							socket.Connect(address, config.port);
							break;
						}
						catch (SocketException) when (address != addresses.Last())
						{
							socket.Close();
						}
					}
					stream = new NetworkStream(socket);
					openStream();
					if (config.securityMode == ConnectionConfiguration.SecurityMode.required)
					{
						if (features.Element(Tls + "starttls") == null)
						{
							throw new XMPPException("The server does not offer TLS.");
						}
						send("<starttls xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>");
						if (readElement().Name.LocalName != "proceed")
						{
							throw new XMPPException("The server refused TLS.");
						}
						// The server's certificate is self-signed, so any certificate is accepted.
						SslStream sslStream = new SslStream(stream, false, (sender, certificate, chain, errors) => true);
						sslStream.AuthenticateAsClient(config.host);
						stream = sslStream;
						openStream();
					}
					connected = true;
				}
			}
			catch (Exception e)
			{
				closeSocket();
				throw e as XMPPException ?? new XMPPException("Could not connect to " + config.host + ":" + config.port, e);
			}
			ConnectionCreationListener[] listeners;
			lock (creationListeners) listeners = creationListeners.ToArray();
			foreach (ConnectionCreationListener listener in listeners)
			{
				listener.connectionCreated(this);
			}
		}

		public virtual void login(string username, string password)
		{
			login(username, password, "Smack");
		}

		public virtual void login(string username, string password, string resource)
		{
			lock (stateLock)
			{
				// A second login while already authenticated is not refused here, whereas Smack's
				// login throws IllegalStateException ("Already logged in to server.").
				if (!connected)
				{
					throw new java.lang.IllegalStateException("Not connected to server.");
				}
				try
				{
					XElement mechanisms = features.Element(Sasl + "mechanisms");
					// Only the PLAIN mechanism is tried here, and any other offer falls back to
					// jabber:iq:auth, whereas Smack's SASLAuthentication also knows mechanisms
					// such as DIGEST-MD5.
					if (config.saslAuthenticationEnabled && mechanisms != null && mechanisms.Elements().Any(m => m.Value == "PLAIN"))
					{
						string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + username + "\0" + password));
						send("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='PLAIN'>" + credentials + "</auth>");
						if (readElement().Name.LocalName != "success")
						{
							throw new XMPPException("SASL authentication failed for " + username);
						}
						openStream();
						XElement bound = query("set", "<bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'><resource>" + SecurityElement.Escape(resource) + "</resource></bind>");
						user = bound?.Element(Bind + "bind")?.Element(Bind + "jid")?.Value;
						if (user == null)
						{
							throw new XMPPException("Resource binding failed for " + username);
						}
						query("set", "<session xmlns='urn:ietf:params:xml:ns:xmpp-session'/>");
					}
					else
					{
						if (query("set", "<query xmlns='jabber:iq:auth'><username>" + SecurityElement.Escape(username) + "</username><password>"
							+ SecurityElement.Escape(password) + "</password><resource>" + SecurityElement.Escape(resource) + "</resource></query>") == null)
						{
							throw new XMPPException("Authentication failed for " + username);
						}
						user = username + "@" + config.host + "/" + resource;
					}
					if (config.sendPresence)
					{
						send("<presence/>");
					}
					socket.ReceiveTimeout = 0;
					authenticated = true;
				}
				catch (Exception e) when (e is IOException || e is SocketException || e is XmlException)
				{
					closeSocket();
					throw new XMPPException("Connection lost during login of " + username, e);
				}
				Socket readerSocket = socket;
				XmlReader readerOfStream = reader;
				// Stanzas are read and dispatched only from login on, so listeners added after
				// connect() get nothing before it, whereas Smack starts its packet reader in
				// connect().
				new Thread(() => readStanzas(readerSocket, readerOfStream)) { IsBackground = true, Name = "XMPPConnection reader" }.Start();
			}
		}

		public virtual void disconnect()
		{
			lock (stateLock)
			{
				if (connected)
				{
					try
					{
						send("<presence type='unavailable'/></stream:stream>");
					}
					catch (Exception e) when (e is IOException || e is ObjectDisposedException)
					{
					}
				}
				closeSocket();
			}
		}

		public virtual void addPacketListener(PacketListener listener, PacketFilter filter)
		{
			lock (packetListeners) packetListeners[listener] = filter;
		}

		public virtual void removePacketListener(PacketListener listener)
		{
			lock (packetListeners) packetListeners.Remove(listener);
		}

		public virtual void sendPacket(Packet packet)
		{
			if (!connected)
			{
				throw new java.lang.IllegalStateException("Not connected to server.");
			}
			try
			{
				send(packet.toXML());
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException)
			{
				// A failed write closes the connection silently, whereas Smack's packet writer
				// reports the error to its connection listeners.
				closeSocket();
			}
		}

		private void send(string xml)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(xml);
			lock (writeLock)
			{
				stream.Write(bytes, 0, bytes.Length);
				stream.Flush();
			}
		}

		/// <summary>Sends a stream header and reads the server's header and features.</summary>
		private void openStream()
		{
			send("<?xml version='1.0'?><stream:stream to='" + SecurityElement.Escape(config.host)
				+ "' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
			reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false, IgnoreComments = true });
			reader.MoveToContent();
			features = readElement();
			if (features.Name != Streams + "features")
			{
				throw new XMPPException("The server sent no stream features: " + features);
			}
		}

		/// <summary>The next top-level element of the stream; EndOfStreamException when the stream ends.</summary>
		private static XElement readElement(XmlReader reader)
		{
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element && reader.Depth == 1)
				{
					using (XmlReader stanza = reader.ReadSubtree())
					{
						return XElement.Load(stanza, LoadOptions.PreserveWhitespace);
					}
				}
			}
			throw new EndOfStreamException("The server closed the stream.");
		}

		private XElement readElement() { return readElement(reader); }

		/// <summary>Sends an IQ during login and returns its result, or null for an error reply.</summary>
		private XElement query(string type, string childXml)
		{
			string id = "login" + ++loginQueries;
			send("<iq type='" + type + "' id='" + id + "'>" + childXml + "</iq>");
			XElement reply;
			while ((reply = readElement()).Name.LocalName != "iq" || (string)reply.Attribute("id") != id)
			{
			}
			return (string)reply.Attribute("type") == "result" ? reply : null;
		}

		private void readStanzas(Socket readerSocket, XmlReader readerOfStream)
		{
			try
			{
				while (true)
				{
					XElement stanza = readElement(readerOfStream);
					// Only IQs reach packet listeners here, and other stanzas are dropped apart
					// from the subscription reply below, whereas Smack hands messages and
					// presences to listeners too.
					if (stanza.Name.LocalName == "iq")
					{
						dispatch(parseIQ(stanza));
					}
					else if (stanza.Name.LocalName == "presence" && (string)stanza.Attribute("type") == "subscribe" && Roster.defaultSubscriptionMode == Roster.SubscriptionMode.reject_all)
					{
						send("<presence type='unsubscribed' to='" + SecurityElement.Escape((string)stanza.Attribute("from")) + "'/>");
					}
				}
			}
			catch (Exception)
			{
				// A lost socket or a closed stream leaves the connection disconnected.
				lock (stateLock)
				{
					if (socket == readerSocket)
					{
						closeSocket();
					}
				}
			}
		}

		private static IQ parseIQ(XElement stanza)
		{
			XElement child = stanza.Elements().FirstOrDefault(e => e.Name.LocalName != "error");
			// A provider registered as a class object rather than an IQProvider instance is
			// ignored here, whereas Smack builds an IQ of that class by bean introspection.
			IQProvider provider = child == null ? null : ProviderManager.getInstance().getIQProvider(child.Name.LocalName, child.Name.NamespaceName) as IQProvider;
			IQ iq = null;
			if (provider != null)
			{
				try
				{
					iq = provider.parseIQ(new org.xmlpull.v1.XmlPullParser(child.CreateReader()));
				}
				catch (Exception)
				{
					// A child the provider cannot read is passed on unparsed.
				}
			}
			iq = iq ?? new UnparsedIQ(child);
			iq.setType(IQ.Type.fromString((string)stanza.Attribute("type")));
			iq.setPacketID((string)stanza.Attribute("id"));
			iq.setFrom((string)stanza.Attribute("from"));
			iq.setTo((string)stanza.Attribute("to"));
			return iq;
		}

		private void dispatch(Packet packet)
		{
			KeyValuePair<PacketListener, PacketFilter>[] listeners;
			lock (packetListeners) listeners = packetListeners.ToArray();
			foreach (KeyValuePair<PacketListener, PacketFilter> listener in listeners)
			{
				if (listener.Value == null || listener.Value.accept(packet))
				{
					try
					{
						listener.Key.processPacket(packet);
					}
					catch (Exception e)
					{
						Console.Error.WriteLine("XMPPConnection: packet listener failed: " + e);
					}
				}
			}
		}

		private void closeSocket()
		{
			lock (stateLock)
			{
				connected = authenticated = false;
				socket?.Close();
				socket = null;
			}
		}

		private class UnparsedIQ : IQ
		{
			private readonly XElement child;

			internal UnparsedIQ(XElement child) { this.child = child; }

			public override string getChildElementXML() { return child?.ToString(SaveOptions.DisableFormatting) ?? ""; }
		}
	}
}
