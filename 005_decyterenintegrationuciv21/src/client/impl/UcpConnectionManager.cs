/*
 * Keeps one UCP server session open through a transport and reports attach and detach changes to a
 * connection listener. A synchronous open tries to connect at once and then starts a daemon timer
 * with a 30-second period; openAsync starts that timer with no first delay. On each tick the timer
 * probes an attached server and reconnects a detached one. Connecting opens the transport, wraps
 * the server in logging and error-intercepting decorators, and then attaches: it logs in and, if
 * the listener offers services, registers them. Every public entry point and the timer callback
 * lock the same instance, so their steps do not interleave.
 */
namespace de.cyteren.integration.uci.v21.client.impl{
using System.Runtime.CompilerServices;

using Ikvm = global::ikvm.@internal;
using global::ikvm.extensions;
using global::java.util;
using global::java.lang;
using global::de.cyteren.integration.uci.ucp.v21;
using global::de.cyteren.integration.uci.ucp.v21.server;
using global::de.cyteren.integration.uci.ucp.v21.client;
using global::de.cyteren.integration.uci.v21.client.transport;
using global::org.apache.commons.logging;
using global::org.apache.commons.lang;
using global::de.cyteren.com.rpc;
using global::de.cyteren.integration.uci.ucp.v20;
using global::de.cyteren.integration.uci.v21.client;

internal sealed class UcpConnectionManager : global::java.lang.Object, UciProxyConnectionRequests, UcpServerProvider, UcpConnection
{
    private static Log log;
    /// <summary>
    /// Counts consecutive connect failures; it is used only to throttle logging and wraps back to 0
    /// after 60.
    /// </summary>
    private int failedAttempts;
    private bool attached;
    private UcpClient ucpEventListener;
    private UcpTransport ucpTransport;
    private UciProxyConnectionEvents connectionEventListener;
    private global::java.util.List providedServices;
    private bool started;
    private global::java.util.Timer reconnectTimer;
    private UcpServer ucpServer;
    private const long PROBE_INTERVAL = 30000L;

    internal UcpConnectionManager(UcpClient ucpEventListener, UciProxyConnectionEvents connectionEventListener, UcpTransport ucpTransport)
    {
        Validate.notNull(ucpTransport, "ucpTransport=null");
        this.ucpEventListener = ucpEventListener;
        this.ucpTransport = ucpTransport;
        this.connectionEventListener = connectionEventListener;
        if (ucpEventListener != null)
        {
            // Example: a listener class that exposes no UCP services leaves providedServices null,
            // so connect opens the transport with no client and attach registers nothing;
            // otherwise the UcpClientConnection service names are added to the listener's own
            // names.
            this.providedServices = UcpServices.getServiceNames(new Class[1]
                {
                    ucpEventListener.getClass()
                });
            if (this.providedServices.isEmpty())
                this.providedServices = null;
            else
                this.providedServices.addAll(UcpServices.getServiceNames(new Class[1]
                      {
                          Ikvm.ClassLiteral<UcpClientConnection>.Value
                      }));
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void setAttached(bool value)
    {
        // Only a real change is forwarded, so attaching twice sends one true event and not two.
        bool previous = this.attached;
        this.attached = value;
        if (this.attached == previous)
            return;
        this.sendReceiveConnectionState(this.attached);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    private void onReconnectTimer()
    {
        // A probe can clear the attached flag, so a lost server is reconnected in the same tick
        // rather than 30 seconds later.
        if (this.isAttached())
            this.probe();
        if (!this.isAttached())
        {
            try
            {
                this.connect();
            }
            catch (UcpConnectionFailedException)
            {
            }
        }
    }

    private void sendReceiveConnectionState(bool connected)
    {
        try
        {
            if (this.connectionEventListener != null)
                this.connectionEventListener.receiveConnectionState(connected);
        }
        catch (System.Exception ex)
        {
            // Java exceptions thrown by the listener are logged and swallowed so that a faulty
            // listener cannot break state tracking; anything else is rethrown unchanged.
            System.Exception mapped = global::ikvm.runtime.Util.mapException(ex);
            if (!(mapped is global::java.lang.Exception))
                throw;
            UcpConnectionManager.log.warn("sendReceiveConnectionState: Error while sending event to client.", mapped);
        }
    }

    private void connect()
    {
        UcpConnectionManager.log.debug("connect: Connecting to UCP server...");
        try
        {
            UcpClient client = null;
            if (this.providedServices != null)
            {
                // The listener is wrapped first for error interception and then for logging, so
                // the logging layer is outermost on the client side; on the server side the order
                // is reversed.
                client = UcpClientErrorInterceptingDecorator.decorateUcpClient(this.ucpEventListener, this);
                client = UcpClientLoggingDecorator.decorateUcpClient(client);
            }
            // ucpServer is assigned before attach runs, so it stays set even when login then
            // fails; disconnect clears it.
            this.ucpServer = this.ucpTransport.open(client);
            this.ucpServer = UcpServerLoggingDecorator.decorateUcpServer(this.ucpServer);
            this.ucpServer = UcpServerErrorInterceptingDecorator.decorateUcpServer(this.ucpServer, this);
            this.attach();
            this.onConnectionEstablished();
        }
        catch (UcpConnectionFailedException ex)
        {
            // The failure is reported to the listener and counted before the exception is rethrown
            // to the caller.
            this.onConnectionFailed(ex);
            throw;
        }
    }

    private void startReconnectTimer(bool delayFirstRun)
    {
        // Returns at once while a timer exists, so repeated calls never schedule a second task;
        // stopReconnectTimer sets the field to null so that the timer can be started again.
        if (this.reconnectTimer != null)
            return;
        UcpConnectionManager.log.debug("startReconnectTimer: Activating reconnect timer.");
        // open has just tried to connect, so it waits one full period; openAsync has not, so its
        // first run is immediate.
        long delay = delayFirstRun ? PROBE_INTERVAL : 0L;
        // The timer thread is a daemon, so it does not keep the process alive on its own.
        this.reconnectTimer = new global::java.util.Timer("UcpConnectionManager.reconnectTimer", true);
        this.reconnectTimer.schedule(new ReconnectTask(this), delay, PROBE_INTERVAL);
    }

    private void stopReconnectTimer()
    {
        if (this.reconnectTimer == null)
            return;
        UcpConnectionManager.log.debug("stopReconnectTimer: Deactivating reconnect timer.");
        this.reconnectTimer.cancel();
        this.reconnectTimer = null;
    }

    private void disconnect()
    {
        UcpConnectionManager.log.debug("disconnect: Disconnecting from UCP server...");
        // Logout happens inside detach, before the transport is closed, while the session can
        // still reach the server.
        this.detach();
        this.ucpTransport.close();
        this.ucpServer = null;
        UcpConnectionManager.log.info("disconnect: Successfully disconected from UCP server.");
    }

    private bool isAttached()
    {
        return this.attached;
    }

    private void probe()
    {
        if (!this.isAttached())
            return;
        try
        {
            // The server's own probe answer becomes the attached state, so a false reply detaches
            // and notifies the listener just as an RPC failure does.
            this.setAttached(this.ucpServer.probe());
        }
        catch (RpcRuntimeException ex)
        {
            this.setAttached(false);
            if (this.getLogConnectionError())
                UcpConnectionManager.log.debug("probe: UCP server is no longer available.", ex);
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void open()
    {
        if (!this.started)
        {
            try
            {
                this.connect();
            }
            finally
            {
                // In finally so that the timer runs and the manager counts as started even when
                // the first connect throws; the exception still reaches the caller.
                this.startReconnectTimer(true);
                this.started = true;
            }
        }
    }

    private void attach()
    {
        if (this.isAttached())
            return;
        try
        {
            bool flag = this.ucpServer.login();
            // Login comes first; a refused login fails the attach without touching the services.
            if (!flag)
                throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.LOGIN_FAILED, "Could not login at UCP server.");
            if (this.providedServices != null)
            {
                try
                {
                    flag = this.ucpServer.setProvidedServices(this.providedServices);
                }
                catch (UcpException)
                {
                    throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.SETTING_SERVICES_FAILED, "Login at UCP server lost before setting provided services.");
                }
                if (!flag)
                {
                    try
                    {
                        // A best-effort logout, so a session whose services were rejected does not
                        // stay logged in; RPC errors here are ignored.
                        this.ucpServer.logout();
                    }
                    catch (RpcRuntimeException)
                    {
                    }
                    throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.SETTING_SERVICES_FAILED, "Could not set provided services at UCP server.");
                }
            }
            // By this point flag is true, since every false result has thrown, so a successful
            // attach always sets attached to true.
            this.setAttached(flag);
        }
        catch (RpcRuntimeException ex)
        {
            // Each RPC error code maps to its own failure code: no procedure means no UCP server,
            // an unknown auth means authentication failed, and every other code counts as a
            // transport failure.
            switch (ex.getCode())
            {
                case RpcException.Codes.Server.PROCEDURE_NOT_AVAILABLE:
                    throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.NO_UCP_SERVER, "Transport is connected but there is no UCP server responding.", ex);
                case RpcException.Codes.Server.AUTH_UNKNOWN:
                    throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, "Authentication failed at UCP server.", ex);
                default:
                    throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Failure during xml-rpc call.", ex);
            }
        }
    }

    private void onConnectionEstablished()
    {
        this.failedAttempts = 0;
        UcpConnectionManager.log.info("onConnectionEstablished: Connection to UCP server successfully initialized.");
    }

    private void onConnectionFailed(
      UcpConnectionFailedException ex)
    {
        if (this.getLogConnectionError())
            UcpConnectionManager.log.error("onConnectionFailed: Connecting to UCP server failed.", ex);
        else
            UcpConnectionManager.log.debug("onConnectionFailed: Connection to UCP server is not available.");
        ++this.failedAttempts;
        // Example: failures 1 through 59 raise the count to 59; failure 60 wraps it to 0, so
        // failure 61 is logged at error level again, just as failure 1 was.
        if (this.failedAttempts >= 60)
            this.failedAttempts = 0;
        this.sendReceiveConnectionError(ex);
    }

    private void detach()
    {
        // The flag is cleared first, so the listener hears of the disconnect even when there is no
        // server or logout fails.
        this.setAttached(false);
        if (this.ucpServer == null)
            return;
        try
        {
            this.ucpServer.logout();
        }
        catch (RpcRuntimeException)
        {
        }
    }

    private bool getLogConnectionError()
    {
        // True only when the count is 0, that is, before the first failure of a run and again
        // after each wrap at 60, which keeps repeated failures from being logged at error level on
        // every timer tick.
        return this.failedAttempts == 0;
    }

    private void sendReceiveConnectionError(
      UcpConnectionFailedException error)
    {
        try
        {
            if (this.connectionEventListener != null)
                this.connectionEventListener.receiveConnectionError(error);
        }
        catch (System.Exception ex)
        {
            System.Exception mapped = global::ikvm.runtime.Util.mapException(ex);
            if (!(mapped is global::java.lang.Exception))
                throw;
            UcpConnectionManager.log.warn("sendReceiveConnectionState: Error while sending event to client.", mapped);
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void checkUcpServerReady()
    {
        // A first use starts the manager on demand; if open's connect fails, its exception
        // propagates from here.
        if (!this.started)
            this.open();
        // A second connect attempt covers a manager that was started but has since lost its
        // session; a failed attempt throws UcpConnectionFailedException.
        if (!this.isAttached())
            this.connect();
        if (!this.isAttached())
            throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.");
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void openAsync()
    {
        if (this.started)
            return;
        this.startReconnectTimer(false);
        this.started = true;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void close()
    {
        if (!this.started)
            return;
        // The flag is cleared and the timer is stopped before disconnecting, so no reconnect tick
        // can reattach the session while it is being closed.
        this.started = false;
        this.stopReconnectTimer();
        this.disconnect();
    }

    /// <summary>
    /// Not synchronized: it only reads the flag, which can change right after it is returned.
    /// </summary>
    public bool getConnectionState()
    {
        return this.isAttached();
    }

    public UcpServer getUcpServer()
    {
        // Throws instead of returning null when no session can be made; the return that follows
        // runs outside the lock, so a concurrent close can still clear the field before it is
        // read.
        this.checkUcpServerReady();
        return this.ucpServer;
    }

    /// <summary>
    /// Static-initializer trigger; the static constructor does the work.
    /// </summary>
    internal static void initialize()
    {
    }

    /// <summary>
    /// Accessors for ReconnectTimerTask: runs onReconnectTimer, and returns the log.
    /// </summary>
    internal static void runReconnectTimer(UcpConnectionManager manager)
    {
        manager.onReconnectTimer();
    }

    internal static Log getLog()
    {
        return UcpConnectionManager.log;
    }

    static UcpConnectionManager()
    {
        // The logger is keyed to UciProxy rather than to this class, so these messages appear
        // under the proxy's log category.
        UcpConnectionManager.log = LogFactory.getLog(Ikvm.ClassLiteral<UciProxy>.Value);
    }

    /// <summary>
    /// A timer task that calls back into the manager; because onReconnectTimer is synchronized,
    /// each tick waits for any open, close or readiness check that is in progress on another
    /// thread.
    /// </summary>
    private sealed class ReconnectTask : TimerTask
    {
        private readonly UcpConnectionManager manager;

        internal ReconnectTask(UcpConnectionManager manager)
        {
            this.manager = manager;
        }

        public override void run()
        {
            this.manager.onReconnectTimer();
        }
    }
}
}
