/*
 * Builds a request packet addressed to the JID from the target token and sends it on the
 * connection; the asynchronous path stops there. The synchronous path registers a ResponseListener
 * for the packet id before sending, blocks in its await for up to the call timeout and removes the
 * listener afterwards.
 */
using System.Threading;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.xmlrpc;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	/// <summary>
	/// Sends a request as an XmlRpcRequestPacket to the target JID over one connection and, for a
	/// synchronous call, waits for the XmlRpcResponsePacket with the same packet id.
	/// </summary>
	public class XmppXmlRpcRequestCaller : XmlRpcRequestCaller
	{
		private readonly XMPPConnection _connection;

		public XmppXmlRpcRequestCaller(XMPPConnection connection)
		{
			_connection = connection;
		}

		private XmlRpcRequestPacket createPacket()
		{
			XmlRpcRequestPacket packet = XmlRpcRequestPacket.createOutgoingRequest(request.getMethodName(), request.getParameters());
			// The target transport token must be a JID; any other token type fails this cast.
			packet.setTo(((JID)request.getTargetTransportToken()).toString());
			return packet;
		}

		private void send(XmlRpcRequestPacket packet)
		{
			try
			{
				_connection.sendPacket(packet);
			}
			catch (java.lang.IllegalStateException ex)
			{
				throw new RpcException(RpcException.Codes.Client.TRANSPORT_FAILURE, "Could not send XML-RPC request: the XMPP connection is not established.", ex);
			}
		}

		protected internal override void callRequestAsynchronously()
		{
			send(createPacket());
		}

		protected internal override object callRequestSynchronously()
		{
			XmlRpcRequestPacket packet = createPacket();
			// Registering before the send means a reply that comes back quickly is still seen; the
			// listener itself filters by packet type and id.
			ResponseListener listener = new ResponseListener(packet.getPacketID());
			_connection.addPacketListener(listener, null);
			try
			{
				send(packet);
				XmlRpcResponsePacket response = listener.await(callConfiguration.getTimeout());
				if (response == null)
				{
					throw new RpcException(RpcException.Codes.Client.NO_RESPONSE_FROM_SERVER, "No response from the XML-RPC server within " + callConfiguration.getTimeout() + " ms.");
				}
				throwExceptionOnXmlRpcFault(response);
				return response.getResult();
			}
			finally
			{
				// Runs on every exit, timeout and fault included, so the connection keeps no stale
				// listener.
				_connection.removePacketListener(listener);
			}
		}

		private sealed class ResponseListener : PacketListener
		{
			private readonly string packetId;
			private XmlRpcResponsePacket response;

			internal ResponseListener(string packetId)
			{
				this.packetId = packetId;
			}

			public void processPacket(Packet packet)
			{
				lock (this)
				{
					if (packet is XmlRpcResponsePacket && packet.getPacketID() == packetId)
					{
						response = (XmlRpcResponsePacket)packet;
						Monitor.PulseAll(this);
					}
				}
			}

			internal XmlRpcResponsePacket await(long timeout)
			{
				lock (this)
				{
					// A reply that arrived before await is returned at once; otherwise there is
					// one wait of up to timeout ms, and null after it means time ran out.
					if (response == null)
					{
						Monitor.Wait(this, (int)timeout);
					}
					return response;
				}
			}
		}
	}
}
