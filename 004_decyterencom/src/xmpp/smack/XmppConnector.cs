/*
 * Manages one Smack XMPP connection for a single user: it connects and logs in on demand, reports
 * each outcome to registered listeners, and can keep retrying on a daemon timer every 60000 ms.
 * doConnect is the shared step: it opens the socket only if it is closed, logs in only if not
 * authenticated, and turns Smack failures into XmppConnectionException with a code after notifying
 * listeners. connect, startConnects and startAsyncConnects differ only in whether the first
 * attempt runs on the caller's thread and when the timer starts. Most public methods and doConnect
 * are synchronized on the instance, so attempts, timer changes and listener notifications never
 * interleave.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;


#pragma warning disable 626
#pragma warning disable 169

namespace de.cyteren.com.xmpp.smack
{
	public class XmppConnector : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTable(32)]
		static XmppConnector()
		{
			global::de.cyteren.com.xmpp.smack.XmppConnector.log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.xmpp.smack.XmppConnector>.Value);
		}

		/// <summary>
		/// Builds its own Smack configuration and connection from the server details before storing
		/// the user credentials.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 117, 137, 104, 144 })]
		public XmppConnector(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			this.init(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
		}

		/// <summary>
		/// Wraps a caller-made connection as it is; no configuration is applied to it, so its
		/// security, reconnection and presence settings stay whatever the caller chose.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 124, 131, 104, 108
		})]
		public XmppConnector(global::org.jivesoftware.smack.XMPPConnection connection, string xmppUserName, string xmppResource, string xmppPassword, bool xmppAutoReconnect)
		{
			this.init(connection, xmppUserName, xmppResource, xmppPassword, xmppAutoReconnect);
		}

		/// <summary>
		/// These static helpers expose doConnect, the auto-reconnect flag, timer shutdown and the
		/// logger to other types in the assembly, such as the task the timer runs with this
		/// connector; doConnect still takes the instance lock, but this path never starts a timer.
		/// </summary>
		[LineNumberTable(29)]
		[ThrowsAttribute(new string[]
		{
			"de.cyteren.com.xmpp.smack.XmppConnectionException"
		})]
		internal static void accessDoConnect(global::de.cyteren.com.xmpp.smack.XmppConnector connector)
		{
			connector.doConnect();
		}

		[LineNumberTable(29)]
		internal static bool accessAutoReconnect(global::de.cyteren.com.xmpp.smack.XmppConnector connector)
		{
			return connector.xmppAutoReconnect;
		}

		[LineNumberTable(29)]
		internal static void accessStopReconnectTimer(global::de.cyteren.com.xmpp.smack.XmppConnector connector)
		{
			connector.stopReconnectTimer();
		}

		internal static global::org.apache.commons.logging.Log accessLog()
		{
			return global::de.cyteren.com.xmpp.smack.XmppConnector.log;
		}

		[LineNumberTable(new byte[] { 159, 110, 169, 108, 121, 138, 134, 208, 107, 231, 69, 167, 199, 135, 109, 108 })]
		private void init(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			// Validate throws IllegalArgumentException here, so no connection is built for an
			// empty host or a port of 0 or less.
			global::org.apache.commons.lang.Validate.notEmpty(xmppServerHostName, "xmppServerHostName=empty");
			global::org.apache.commons.lang.Validate.isTrue(xmppServerPort > 0, "xmppServerPort<=0");
			global::org.jivesoftware.smack.ConnectionConfiguration connectionConfiguration = new global::org.jivesoftware.smack.ConnectionConfiguration(xmppServerHostName, xmppServerPort);
			// With SSL the connection must be secured; without it, security and SASL
			// authentication are both switched off.
			if (xmppUseSSL)
			{
				connectionConfiguration.setSecurityMode(global::org.jivesoftware.smack.ConnectionConfiguration.SecurityMode.required);
			}
			else
			{
				connectionConfiguration.setSecurityMode(global::org.jivesoftware.smack.ConnectionConfiguration.SecurityMode.disabled);
				connectionConfiguration.setSASLAuthenticationEnabled(false);
			}
			// Smack's own reconnection is off so that this class's timer is the only retry
			// mechanism.
			connectionConfiguration.setReconnectionAllowed(false);
			connectionConfiguration.setRosterLoadedAtLogin(false);
			connectionConfiguration.setSendPresence(xmppSendPresence);
			global::org.jivesoftware.smack.XMPPConnection xmppconnection = new global::org.jivesoftware.smack.XMPPConnection(connectionConfiguration);
			this.init(xmppconnection, xmppUserName, xmppResource, xmppPassword, xmppAutoReconnect);
		}

		/// <summary>
		/// Schedules the first attempt with no delay on the timer thread, so the caller never
		/// blocks and failures reach only the listeners.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 160, 165, 103 })]
		public virtual void startAsyncConnects()
		{
			this.startReconnectTimer(false);
		}

		/// <summary>
		/// A socket that is open but not logged in counts as disconnected, which makes doConnect
		/// retry just the login.
		/// </summary>
		[LineNumberTable(369)]
		public virtual bool isConnected()
		{
			return this.connection.isConnected() && this.connection.isAuthenticated();
		}

		/// <summary>
		/// Tries once on the caller's thread; the finally block starts the timer whether that
		/// attempt succeeded or threw, and the exception still propagates. If connect already
		/// started a timer, the second start does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 160, 211, 223, 3, 103, 39, 159, 9 })]
		[ThrowsAttribute(new string[]
		{
			"de.cyteren.com.xmpp.smack.XmppConnectionException"
		})]
		public virtual void startConnects()
		{
			try
			{
				this.connect();
			}
			finally
			{
				this.startReconnectTimer(true);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 160, 225, 102, 144, 111, 107, 135 })]
		public virtual void disconnect()
		{
			// The timer is stopped first so a pending task cannot reconnect right after the
			// disconnect.
			this.stopReconnectTimer();
			if (this.connection.isConnected())
			{
				global::de.cyteren.com.xmpp.smack.XmppConnector.log.debug("disconnect: Disconnect from XMPP server.");
				this.connection.disconnect();
				// CONNECTION_CLOSED is sent only when a connection was actually open.
				this.onConnectionEvent(global::de.cyteren.com.xmpp.smack.XmppConnectionEvent.Codes.CONNECTION_CLOSED);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[ThrowsAttribute(new string[]
		{
			"de.cyteren.com.xmpp.smack.XmppConnectionException"
		})]
		[LineNumberTable(new byte[] { 160, 80, 171, 138, 144, 175, 255, 10, 86, 229, 44, 129, 103, 134, 162, 139, 199, 130, 159, 9, 104, 168, 144, 175, 144, 220, 255, 41, 88, 229, 43, 129, 103, 134, 130, 191, 9, 104, 168, 129, 191, 18, 104, 136, 103, 
175 })]
		private void doConnect()
		{
			if (!this.isConnected())
			{
				// Sets the process-wide Smack default so rosters reject every subscription
				// request.
				global::org.jivesoftware.smack.Roster.setDefaultSubscriptionMode(global::org.jivesoftware.smack.Roster.SubscriptionMode.reject_all);
				// Skipping connect when the socket is already open lets a retry after a failed
				// login go straight to authentication.
				if (!this.connection.isConnected())
				{
					global::de.cyteren.com.xmpp.smack.XmppConnector.log.debug("doConnect: Trying to connect with XMPP server...");
					try
					{
						this.connection.connect();
					}
					catch (global::org.jivesoftware.smack.XMPPException ex)
					{
						// The underlying cause is preferred so that an unresolvable host surfaces
						// as UnknownHostException and gets code 2; any other failure gets code 1.
						global::System.Exception cause = global::java.lang.Throwable.instancehelper_getCause(ex);
						if (cause == null)
						{
							cause = ex;
						}
						global::de.cyteren.com.xmpp.smack.XmppConnectionException connectionException = new global::de.cyteren.com.xmpp.smack.XmppConnectionException((cause is global::java.net.UnknownHostException) ? global::de.cyteren.com.xmpp.smack.XmppConnectionException.Codes.UNKNOWN_HOST : global::de.cyteren.com.xmpp.smack.XmppConnectionException.Codes.IO_ERROR, new global::java.lang.StringBuilder().append("Could not connect to XMPP server for user ").append(this.xmppUserName).toString(), cause);
						// Listeners hear of the failure before the exception is thrown to the
						// caller.
						this.onConnectionFailure(connectionException);
						throw connectionException;
					}
				}
				if (!this.connection.isAuthenticated())
				{
					global::de.cyteren.com.xmpp.smack.XmppConnector.log.debug("doConnect: Trying to authenticate with XMPP server...");
					try
					{
						// An empty or null resource uses the two-argument login, leaving the
						// resource to Smack.
						if (global::org.apache.commons.lang.StringUtils.isEmpty(this.xmppResource))
						{
							this.connection.login(this.xmppUserName, this.xmppPassword);
						}
						else
						{
							this.connection.login(this.xmppUserName, this.xmppPassword, this.xmppResource);
						}
					}
					catch (global::org.jivesoftware.smack.XMPPException ex)
					{
						global::System.Exception cause = global::java.lang.Throwable.instancehelper_getCause(ex);
						if (cause == null)
						{
							cause = ex;
						}
						global::de.cyteren.com.xmpp.smack.XmppConnectionException connectionException = new global::de.cyteren.com.xmpp.smack.XmppConnectionException(global::de.cyteren.com.xmpp.smack.XmppConnectionException.Codes.AUTHENTICATION_FAILED, new global::java.lang.StringBuilder().append("Could not authenticate at XMPP server user ").append(this.xmppUserName).toString(), cause);
						this.onConnectionFailure(connectionException);
						throw connectionException;
					}
					catch (global::java.lang.IllegalStateException)
					{
						global::de.cyteren.com.xmpp.smack.XmppConnectionException connectionException = new global::de.cyteren.com.xmpp.smack.XmppConnectionException(global::de.cyteren.com.xmpp.smack.XmppConnectionException.Codes.IO_ERROR, new global::java.lang.StringBuilder().append("Could not connect to XMPP server for user ").append(this.xmppUserName).append(". Connection has been lost straight after beeing established.").toString());
						this.onConnectionFailure(connectionException);
						throw connectionException;
					}
					// CONNECTION_ESTABLISHED fires only when this call performed the login;
					// calling doConnect while already authenticated sends no event.
					this.onConnectionEvent(global::de.cyteren.com.xmpp.smack.XmppConnectionEvent.Codes.CONNECTION_ESTABLISHED);
					global::de.cyteren.com.xmpp.smack.XmppConnector.log.debug("doConnect: Successfully connected to XMPP server.");
				}
			}
		}

		/// <summary>
		/// The timer starts only after a successful doConnect and only with auto-reconnect on, with
		/// its first run delayed by 60000 ms; a thrown failure leaves no timer running.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 160, 188, 134, 139, 135 })]
		[ThrowsAttribute(new string[]
		{
			"de.cyteren.com.xmpp.smack.XmppConnectionException"
		})]
		public virtual void connect()
		{
			this.doConnect();
			if (this.xmppAutoReconnect)
			{
				this.startReconnectTimer(true);
			}
		}

		/// <summary>
		/// The username must be non-empty and the password non-null, though it may be empty; the
		/// resource and the connection are stored without checks.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 98, 99, 107, 108, 103, 103, 104, 103, 103 })]
		private void init(global::org.jivesoftware.smack.XMPPConnection connection, string xmppUserName, string xmppResource, string xmppPassword, bool xmppAutoReconnect)
		{
			global::org.apache.commons.lang.Validate.notEmpty(xmppUserName, "xmppUserName=empty");
			global::org.apache.commons.lang.Validate.notNull(xmppPassword, "xmppPassowrd=null");
			this.xmppUserName = xmppUserName;
			this.xmppResource = xmppResource;
			this.xmppPassword = xmppPassword;
			this.xmppAutoReconnect = xmppAutoReconnect;
			this.connection = connection;
		}

		/// <summary>
		/// Only cancels future retries; an open connection stays open.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 160, 173, 102 })]
		public virtual void abortConnects()
		{
			this.stopReconnectTimer();
		}

		/// <summary>
		/// Not synchronized itself; it is reached through synchronized methods or
		/// accessStopReconnectTimer. The field is cleared after cancel so the next start creates a
		/// fresh Timer, since a cancelled java.util.Timer cannot schedule again.
		/// </summary>
		[LineNumberTable(new byte[] { 161, 55, 139, 111, 107, 135 })]
		private void stopReconnectTimer()
		{
			if (this.reconnectTimer != null)
			{
				global::de.cyteren.com.xmpp.smack.XmppConnector.log.debug("stopReconnectTimer: Deactivating reconnect timer.");
				this.reconnectTimer.cancel();
				this.reconnectTimer = null;
			}
		}

		/// <summary>
		/// Listeners are called in registration order on the failing thread; an exception thrown by
		/// one stops the loop and propagates in place of the connection exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 161, 89, 139, 159, 4, 170 })]
		private void onConnectionFailure(global::de.cyteren.com.xmpp.smack.XmppConnectionException exception)
		{
			if (this.listenerList != null)
			{
				global::java.util.Iterator iterator = this.listenerList.iterator();
				while (iterator.hasNext())
				{
					global::de.cyteren.com.xmpp.smack.XmppConnectorListener xmppConnectorListener = (global::de.cyteren.com.xmpp.smack.XmppConnectorListener)iterator.next();
					xmppConnectorListener.onConnectionFailure(this, exception);
				}
			}
		}

		/// <summary>
		/// One event object is built and shared by all listeners.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			161, 71, 139, 103, 159, 4, 170
		})]
		private void onConnectionEvent(int xmppConnectionEvent)
		{
			if (this.listenerList != null)
			{
				global::de.cyteren.com.xmpp.smack.XmppConnectionEvent xmppConnectionEvent2 = new global::de.cyteren.com.xmpp.smack.XmppConnectionEvent(xmppConnectionEvent);
				global::java.util.Iterator iterator = this.listenerList.iterator();
				while (iterator.hasNext())
				{
					global::de.cyteren.com.xmpp.smack.XmppConnectorListener xmppConnectorListener = (global::de.cyteren.com.xmpp.smack.XmppConnectorListener)iterator.next();
					xmppConnectorListener.onConnectionEvent(this, xmppConnectionEvent2);
				}
			}
		}

		/// <summary>
		/// Duplicates are not checked, so a listener added twice is notified twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 161, 106, 107, 139, 139, 109 })]
		public virtual void addXmppConnectorListener(global::de.cyteren.com.xmpp.smack.XmppConnectorListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (this.listenerList == null)
			{
				this.listenerList = new global::java.util.LinkedList();
			}
			this.listenerList.add(listener);
		}

		/// <summary>
		/// Does nothing while a timer exists, so repeated starts never stack timers. The timer
		/// thread is a daemon and does not keep the JVM alive. Trace: connectImmediately true gives
		/// a first run after 60000 ms, false gives a first run at 0 ms; either way it then repeats
		/// every 60000 ms.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 47, 99, 139, 111, 231, 90, 113, 99, 134, 135, 147 })]
		private void startReconnectTimer(bool connectImmediately)
		{
			if (this.reconnectTimer == null)
			{
				global::de.cyteren.com.xmpp.smack.XmppConnector.log.debug("startReconnectTimer: Activating reconnect timer.");
				global::de.cyteren.com.xmpp.smack.ReconnectTimerTask reconnectTask = new global::de.cyteren.com.xmpp.smack.ReconnectTimerTask(this);
				this.reconnectTimer = new global::java.util.Timer("XmppConnector.reconnectTimer", true);
				long delay = 0L;
				if (connectImmediately)
				{
					delay = 60000L;
				}
				this.reconnectTimer.schedule(reconnectTask, delay, 60000L);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 161, 122, 107, 139, 141 })]
		public virtual void removeXmppConnectorListener(global::de.cyteren.com.xmpp.smack.XmppConnectorListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (this.listenerList != null)
			{
				// LinkedList.remove drops only the first matching entry, so a listener added twice
				// must be removed twice.
				this.listenerList.remove(listener);
			}
		}

		public virtual global::org.jivesoftware.smack.XMPPConnection getConnection()
		{
			return this.connection;
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;

		/// <summary>
		/// Read by connect and by the timer through accessAutoReconnect.
		/// </summary>
		private bool xmppAutoReconnect;

		private string xmppUserName;

		private string xmppResource;

		private string xmppPassword;

		private global::org.jivesoftware.smack.XMPPConnection connection;

		/// <summary>
		/// Null whenever no retry timer is active; only startReconnectTimer and stopReconnectTimer
		/// change it.
		/// </summary>
		private global::java.util.Timer reconnectTimer;

		/// <summary>
		/// Stays null until the first listener is added, which is why both notification methods
		/// check for null.
		/// </summary>
		[Signature("Ljava/util/List<Lde/cyteren/com/xmpp/smack/XmppConnectorListener;>;")]
		private global::java.util.List listenerList;

		private const int RECONNECT_INTERVAL = 60;
	}
}
