/*
 * Represents an XML-RPC method call carried as an XMPP IQ of type SET in the jabber:iq:rpc
 * namespace. The outgoing factory serializes every parameter when the packet is created.
 * getChildElementXML then joins those cached strings into a methodCall element. The incoming
 * factory only stores the already-decoded parameters, so that packet can report its method and
 * parameters but cannot render XML when it has parameters.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org.jivesoftware.smack.packet;
using de.cyteren.com.rpc;
using java.lang;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	public class XmlRpcRequestPacket : IQ
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string _methodName;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private object[] _parameters;

		/// <summary>
		/// Filled only by serializeParameters. Index i holds the serialized form of _parameters[i].
		/// </summary>
		private string[] _serializedParameters;

		/// <summary>
		/// A null parameter array is allowed and means the call carries no params element. Only a
		/// null method name is rejected.
		/// </summary>
		[LineNumberTable(new byte[] {
			27, 104, 134, 176, 103, 103, 107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private XmlRpcRequestPacket(string methodName, object[] parameters)
		{
			if (methodName == null)
			{
				throw new IllegalArgumentException("method name must not be null");
			}
			_methodName = methodName;
			_parameters = parameters;
			setType(IQ.Type.SET);
		}

		[LineNumberTable(new byte[] {
			40, 139, 114, 143, 21, 230, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void serializeParameters()
		{
			// With no parameters the cache stays null. getChildElementXML accepts that because it
			// checks _parameters first.
			if (_parameters != null)
			{
				_serializedParameters = new string[_parameters.Length];
				for (int i = 0; i < _parameters.Length; i++)
				{
					_serializedParameters[i] = XmlRpcObjectSerializer.serialize(_parameters[i]);
				}
			}
		}

		/// <summary>
		/// Any exception from the serializer is wrapped in an RpcException with the client XML
		/// serialization code, so callers see a single failure type.
		/// </summary>
		[LineNumberTable(new byte[] {
			159, 188, 168, 255, 26, 70, 229, 60,
			129, 179
		})]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlRpcRequestPacket createOutgoingRequest(string method, object[] @params)
		{
			XmlRpcRequestPacket xmlRpcRequestPacket = new XmlRpcRequestPacket(method, @params);
			try
			{
				xmlRpcRequestPacket.serializeParameters();
			}
			catch (Exception ex)
			{
				throw new RpcException(RpcException.Codes.Client.XML_SERIALIZATION_ERROR, "Could not serialize parameter values of RPC call to XML-RPC.", ex);
			}
			return xmlRpcRequestPacket;
		}

		/// <summary>
		/// Skips serialization, so _serializedParameters stays null for this packet.
		/// </summary>
		[LineNumberTable((ushort)61)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlRpcRequestPacket createIncomingRequest(string method, object[] @params)
		{
			return new XmlRpcRequestPacket(method, @params);
		}

		[LineNumberTable(new byte[] {
			56, 102, 108, 108, 108, 109, 108, 139,
			139, 144, 108, 152, 108, 105, 236, 60,
			230, 70, 140, 108, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getChildElementXML()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.append("<query xmlns='jabber:iq:rpc'>");
			stringBuilder.append("<methodCall>");
			stringBuilder.append("<methodName>");
			stringBuilder.append(_methodName);
			stringBuilder.append("</methodName>");
			// Null parameters produce a call with no params element at all. Non-null parameters
			// need the cache that only the outgoing factory builds.
			if (_parameters != null)
			{
				if (_serializedParameters == null)
				{
					throw new IllegalStateException("This is not an outgoing XML-RPC request.");
				}
				stringBuilder.append("<params>");
				// Each cached string is placed inside a param element exactly as the serializer
				// produced it, in the original parameter order.
				foreach (string text in _serializedParameters)
				{
					stringBuilder.append("<param>");
					stringBuilder.append(text);
					stringBuilder.append("</param>");
				}
				stringBuilder.append("</params>");
			}
			stringBuilder.append("</methodCall>");
			stringBuilder.append("</query>");
			return stringBuilder.toString();
		}

		public virtual string getMethodName()
		{
			return _methodName;
		}

		/// <summary>
		/// Returns the stored array itself, so changes made by a caller are seen by the packet.
		/// </summary>
		public virtual object[] getParameters()
		{
			return _parameters;
		}
	}
}
