using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using Cyteren.Integration.Uci.V20;
using Cyteren.Integration.Uci.V20.Server;
using de.cyteren.integration.uci.net.v21.client.events;
using de.cyteren.integration.uci.net.v21.remoting.server;
using de.cyteren.integration.uci.v21.client;
using de.cyteren.integration.uci.v21.client.transport;

namespace de.cyteren.integration.uci.net.v21.client
{
	/// <summary>
	/// Holds one connection to the UCP server at a time and the local IPC service (UciServer) through which
	/// other processes use it. ConnectionStarted hands out the connection's service before the connection is
	/// opened, so its listeners get every event; the service's events arrive on the thread that created the
	/// controller when that thread has a synchronization context (a UI thread), otherwise on the proxy's.
	/// </summary>
	public class UciController
	{
		private readonly SynchronizationContext context = SynchronizationContext.Current;
		private UciService uciService;
		private IpcChannel ipcChannel;
		private UciServer uciServer;

		public event UciServiceEventHandler ConnectionStarted;
		public event UciServiceEventHandler ConnectionStopped;

		internal UciProxy UciProxy { get; private set; }

		/// <summary>
		/// Replaces any open connection. A failed login does not throw: it is reported through the service's
		/// ReceiveConnectionError, and the proxy keeps trying to connect.
		/// </summary>
		public void StartConnectionUsingUcpOverXmpp(string applicationName, string host, int port, bool useSsl, string loginId, string password)
		{
			StopConnection();
			InternalUciService internalService = new InternalUciService(context);
			UciProxyFactory factory = UciProxyFactory.createWithTransportFactory(new XmppUcpTransportFactory(applicationName, host, port, useSsl));
			UciProxy = factory.createUciProxy(internalService, loginId, password);
			internalService.UciProxy = UciProxy;
			uciService = DecorateInternalUciServicePipe(internalService);
			ConnectionStarted?.Invoke(uciService);
			try
			{
				UciProxy.open();
			}
			catch (UcpConnectionFailedException)
			{
			}
		}

		public void StopConnection()
		{
			if (UciProxy == null)
			{
				return;
			}
			UciProxy.close();
			UciService stoppedService = uciService;
			UciProxy = null;
			uciService = null;
			ConnectionStopped?.Invoke(stoppedService);
		}

		/// <summary>
		/// Every service handed out passes through here; a subclass may wrap it.
		/// </summary>
		protected virtual UciService DecorateInternalUciServicePipe(UciService uciService)
		{
			return uciService;
		}

		/// <summary>
		/// Publishes UciServer at UciServerConstants.IpcUrlForClient.
		/// </summary>
		public void StartRemotingServices()
		{
			ipcChannel = UciServer.RegisterChannel(new Hashtable { ["portName"] = UciServerConstants.IpcPortName });
			uciServer = new UciServer(this);
			ConnectionStarted += uciServer.OnConnectionStarted;
			ConnectionStopped += uciServer.OnConnectionStopped;
			RemotingServices.Marshal(uciServer, UciServerConstants.ObjectUri);
		}

		public void StopRemotingServices()
		{
			if (uciServer == null)
			{
				return;
			}
			if (uciService != null)
			{
				uciServer.OnConnectionStopped(uciService);
			}
			RemotingServices.Disconnect(uciServer);
			ConnectionStarted -= uciServer.OnConnectionStarted;
			ConnectionStopped -= uciServer.OnConnectionStopped;
			ChannelServices.UnregisterChannel(ipcChannel);
			uciServer = null;
			ipcChannel = null;
		}
	}
}
