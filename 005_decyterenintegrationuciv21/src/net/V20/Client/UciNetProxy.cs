using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Cyteren.Integration.Uci.V20.Server;

namespace Cyteren.Integration.Uci.V20.Client
{
	/// <summary>
	/// Another process's access to the tray client's UCP connection over the local IPC channel. The client
	/// gets the tray client's events through the interfaces of this namespace that it implements; they arrive
	/// on remoting threads. Requests throw UciOutOfServiceException while the tray client has no connection and
	/// RemotingException while it is not running.
	/// </summary>
	public class UciNetProxy
	{
		private readonly IpcChannel ipcChannel;
		private readonly UciServer server;
		private readonly Callback callback;

		public UciNetProxy(object client, string applicationName)
		{
			// The channel also serves the callback object, on a port of its own.
			ipcChannel = UciServer.RegisterChannel(new Hashtable
			{
				["name"] = UciServerConstants.ChannelGuidToClient,
				["portName"] = UciServerConstants.IpcPortName + "-" + applicationName + "-" + Guid.NewGuid()
			});
			server = (UciServer)Activator.GetObject(typeof(UciServer), UciServerConstants.IpcUrlForClient);
			callback = new Callback(client);
			try
			{
				server.AddClient(callback);
			}
			catch (Exception)
			{
				ChannelServices.UnregisterChannel(ipcChannel);
				throw;
			}
		}

		public string PlaceCall(string number, string phoneId, string callId)
		{
			return server.PlaceCall(number, phoneId, callId);
		}

		public bool HangupCall(string callId)
		{
			return server.HangupCall(callId);
		}

		public IList<string> GetPhoneIds()
		{
			return server.GetPhoneIds();
		}

		public IList<string> GetCallIds()
		{
			return server.GetCallIds();
		}

		public IDictionary<string, object> GetCallState(string callId)
		{
			return server.GetCallState(callId);
		}

		public bool GetConnectionState()
		{
			return server.GetConnectionState();
		}

		public bool GetServiceState()
		{
			return server.GetServiceState();
		}

		/// <summary>
		/// Also when the tray client has ended meanwhile.
		/// </summary>
		public void Close()
		{
			try
			{
				server.RemoveClient(callback);
			}
			catch (RemotingException)
			{
			}
			RemotingServices.Disconnect(callback);
			ChannelServices.UnregisterChannel(ipcChannel);
		}

		/// <summary>
		/// Hands each event to the client if it implements the event's interface.
		/// </summary>
		private sealed class Callback : MarshalByRefObject, UciNetProxyClientConnection, UciClientConnection, UciClientCommunicationCall
		{
			private readonly object client;

			internal Callback(object client)
			{
				this.client = client;
			}

			public override object InitializeLifetimeService()
			{
				return null;
			}

			public void ReceiveConnectionState(bool connected)
			{
				(client as UciNetProxyClientConnection)?.ReceiveConnectionState(connected);
			}

			public void ReceiveServiceState(bool serviceAvailable)
			{
				(client as UciClientConnection)?.ReceiveServiceState(serviceAvailable);
			}

			public void Reset()
			{
				(client as UciClientConnection)?.Reset();
			}

			public void ReceiveCallState(IDictionary<string, object> callProperties)
			{
				(client as UciClientCommunicationCall)?.ReceiveCallState(callProperties);
			}
		}
	}
}
