using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using Cyteren.Integration.Uci.V20.Client;
using de.cyteren.integration.uci.net.v21.client;
using de.cyteren.integration.uci.net.v21.remoting.server;
using de.cyteren.integration.uci.ucp.v20;
using de.cyteren.integration.uci.v21.client;

namespace Cyteren.Integration.Uci.V20.Server
{
	/// <summary>
	/// The tray client's UCP connection for other local processes, published by
	/// UciController.StartRemotingServices. Every request throws UciOutOfServiceException while the controller
	/// has no connection; registered clients get the connection's call and connection states.
	/// </summary>
	public class UciServer : MarshalByRefObject
	{
		private readonly UciController controller;
		private readonly List<UciNetProxyClientConnection> clients = new List<UciNetProxyClientConnection>();
		private UciService uciService;

		internal UciServer(UciController controller)
		{
			this.controller = controller;
		}

		/// <summary>
		/// Registers an IPC channel that also serves: the tray client's, for this object, or a UciNetProxy's, for
		/// its callback object. A callback object arrives here as an argument, which needs the full filter level.
		/// </summary>
		internal static IpcChannel RegisterChannel(Hashtable properties)
		{
			BinaryServerFormatterSinkProvider serverSinkProvider = new BinaryServerFormatterSinkProvider();
			serverSinkProvider.TypeFilterLevel = TypeFilterLevel.Full;
			IpcChannel ipcChannel = new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverSinkProvider);
			ChannelServices.RegisterChannel(ipcChannel, false);
			return ipcChannel;
		}

		/// <summary>
		/// Published for as long as the remoting services run, not for a lease.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// Empty phoneId or callId leave the choice to the server. Returns the call id.
		/// </summary>
		public string PlaceCall(string phoneNumber, string phoneId, string callId)
		{
			return Request(uciProxy => uciService.PlaceCallWithPhone(phoneNumber, phoneId, callId));
		}

		public bool HangupCall(string callId)
		{
			return Request(uciProxy => uciProxy.hangupCall(callId));
		}

		public IList<string> GetPhoneIds()
		{
			return Request(uciProxy => InternalUciService.ToList(uciProxy.getPhoneIds()));
		}

		public IList<string> GetCallIds()
		{
			return Request(uciProxy => InternalUciService.ToList(uciProxy.getCallIds()));
		}

		public IDictionary<string, object> GetCallState(string callId)
		{
			return Request(uciProxy => InternalUciService.ToDictionary(uciProxy.getCallState(callId)));
		}

		/// <summary>
		/// Whether the tray client is logged in at the UCP server.
		/// </summary>
		public bool GetConnectionState()
		{
			UciProxy uciProxy = controller.UciProxy;
			return uciProxy != null && uciProxy.getConnectionState();
		}

		/// <summary>
		/// Whether the tray client has a connection started.
		/// </summary>
		public bool GetServiceState()
		{
			return uciService != null;
		}

		/// <summary>
		/// The client, a UciNetProxy's callback object, also implements UciClientConnection and
		/// UciClientCommunicationCall.
		/// </summary>
		public void AddClient(UciNetProxyClientConnection client)
		{
			lock (clients)
			{
				clients.Add(client);
			}
		}

		public void RemoveClient(UciNetProxyClientConnection client)
		{
			lock (clients)
			{
				clients.Remove(client);
			}
		}

		internal void OnConnectionStarted(UciService service)
		{
			uciService = service;
			service.ReceiveCallState += OnReceiveCallState;
			service.ReceiveConnectionState += OnReceiveConnectionState;
			Notify(client => ((UciClientConnection)client).ReceiveServiceState(true));
		}

		/// <summary>
		/// The calls of the stopped connection are gone, so the clients are reset.
		/// </summary>
		internal void OnConnectionStopped(UciService service)
		{
			service.ReceiveCallState -= OnReceiveCallState;
			service.ReceiveConnectionState -= OnReceiveConnectionState;
			uciService = null;
			Notify(client =>
			{
				((UciClientConnection)client).Reset();
				((UciClientConnection)client).ReceiveServiceState(false);
			});
		}

		private void OnReceiveCallState(IDictionary<string, object> callProperties)
		{
			Notify(client => ((UciClientCommunicationCall)client).ReceiveCallState(callProperties));
		}

		private void OnReceiveConnectionState(bool connected)
		{
			Notify(client => client.ReceiveConnectionState(connected));
		}

		/// <summary>
		/// A client that cannot be reached any more (its process has ended) is dropped.
		/// </summary>
		private void Notify(Action<UciNetProxyClientConnection> callback)
		{
			lock (clients)
			{
				foreach (UciNetProxyClientConnection client in clients.ToArray())
				{
					try
					{
						callback(client);
					}
					catch (Exception)
					{
						// By reference: Equals on a dead remote proxy throws too.
						clients.RemoveAll(c => ReferenceEquals(c, client));
					}
				}
			}
		}

		private T Request<T>(Func<UciProxy, T> request)
		{
			UciProxy uciProxy = controller.UciProxy;
			if (uciService == null || uciProxy == null)
			{
				throw new UciOutOfServiceException("The client has no connection to the UCP server.");
			}
			try
			{
				return request(uciProxy);
			}
			catch (UcpNotConnectedException e)
			{
				throw new UciOutOfServiceException(e.Message);
			}
		}
	}
}
