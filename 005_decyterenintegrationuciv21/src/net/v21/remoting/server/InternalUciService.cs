using System;
using System.Collections.Generic;
using System.Threading;
using de.cyteren.integration.uci.net.v21.client;
using de.cyteren.integration.uci.net.v210.events;
using de.cyteren.integration.uci.v21.client;
using de.cyteren.integration.uci.v21.messages.events;

namespace de.cyteren.integration.uci.net.v21.remoting.server
{
	/// <summary>
	/// The service UciController builds for each connection: the client of its UciProxy, turning the proxy's
	/// callbacks into events and the requests into proxy calls. With a synchronization context (that of the
	/// thread that created the controller) the events are posted to it, so they arrive on that thread in order.
	/// </summary>
	internal sealed class InternalUciService : UciService, UciCommunicationCallEvents, UciCommunicationFaxEvents, UciProxyConnectionEvents
	{
		private readonly SynchronizationContext context;

		internal InternalUciService(SynchronizationContext context)
		{
			this.context = context;
		}

		internal UciProxy UciProxy { get; set; }

		public event ReceiveFaxStateEventHandler ReceiveFaxState;
		public event ReceiveCallStateEventHandler ReceiveCallState;
		public event ReceiveConnectionStateEventHandler ReceiveConnectionState;
		public event ReceiveConnectionErrorEventHandler ReceiveConnectionError;

		public string PlaceCallWithPhone(string number, string phoneId, string callId)
		{
			return UciProxy.placeCallWithPhone(number, phoneId, callId);
		}

		public void receiveFaxState(java.util.Map faxState)
		{
			Raise(ReceiveFaxState, handler => handler?.Invoke(ToDictionary(faxState)));
		}

		public void receiveCallState(java.util.Map callState)
		{
			Raise(ReceiveCallState, handler => handler?.Invoke(ToDictionary(callState)));
		}

		public void receiveConnectionState(bool connected)
		{
			Raise(ReceiveConnectionState, handler => handler?.Invoke(connected));
		}

		public void receiveConnectionError(UcpConnectionFailedException exception)
		{
			Raise(ReceiveConnectionError, handler => handler?.Invoke(new UciConnectionFailedException(exception)));
		}

		/// <summary>
		/// The handlers are taken when the proxy reports, so one that unsubscribes before a posted event runs
		/// still gets it.
		/// </summary>
		private void Raise<T>(T handler, Action<T> raise)
		{
			if (context == null)
			{
				raise(handler);
			}
			else
			{
				context.Post(state => raise(handler), null);
			}
		}

		/// <summary>
		/// A timestamp becomes a DateTime, so the properties can also cross to another process.
		/// </summary>
		internal static IDictionary<string, object> ToDictionary(java.util.Map map)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			for (java.util.Iterator entries = map.entrySet().iterator(); entries.hasNext();)
			{
				java.util.Map.Entry entry = (java.util.Map.Entry)entries.next();
				java.util.Date date = entry.getValue() as java.util.Date;
				dictionary[(string)entry.getKey()] = date == null ? entry.getValue() : DateTimeOffset.FromUnixTimeMilliseconds(date.getTime()).LocalDateTime;
			}
			return dictionary;
		}

		internal static IList<string> ToList(java.util.List list)
		{
			List<string> strings = new List<string>();
			for (java.util.Iterator items = list.iterator(); items.hasNext();)
			{
				strings.Add((string)items.next());
			}
			return strings;
		}
	}
}
