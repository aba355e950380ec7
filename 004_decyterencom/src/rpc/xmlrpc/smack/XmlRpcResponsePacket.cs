/*
 * Represents an XML-RPC reply carried as an XMPP IQ of type RESULT, holding either a normal result
 * or a fault. The two private constructors set the fault flag and the result, and the fault one
 * builds a map with "faultCode" and "faultString" entries. The outgoing factories serialize that
 * result at once, and getChildElementXML wraps the cached string in params/param or in a fault
 * element. The incoming factories skip serialization, so only the getters work on them.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org.jivesoftware.smack.packet;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.xmlrpc;
using java.lang;
using java.util;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	[Implements(new string[] {
		"de.cyteren.com.rpc.xmlrpc.XmlRpcResponse"
	})]
	public class XmlRpcResponsePacket : IQ, XmlRpcResponse
	{
		// Decides which XML shape getChildElementXML emits and whether the fault fields below are
		// meaningful.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private bool _fault;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private object _result;

		private string _serializedResult;

		// Set only by the fault constructor. On a normal response the code stays 0 and the message
		// stays null.
		private int _faultCode;

		private string _faultMessage;

		// Normal results must be non-null, because this path has no way to encode an empty return
		// value.
		[LineNumberTable(new byte[] {
			41, 104, 134, 176, 103, 103, 107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private XmlRpcResponsePacket(object response)
		{
			if (response == null)
			{
				throw new IllegalArgumentException("XmlRpc does not allow the response to be null!");
			}
			_fault = false;
			_result = response;
			setType(IQ.Type.RESULT);
		}

		[LineNumberTable(new byte[] { 54, 139, 145 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void serializeResult()
		{
			// _result is the original object for a normal reply, or the fault map for a fault, so
			// the same serializer handles both.
			if (_result != null)
			{
				_serializedResult = XmlRpcObjectSerializer.serialize(_result);
			}
		}

		// A null faultString becomes "", so the map and getFaultMessage never hold null. For code
		// 5 and "x", the map is {faultCode=5, faultString="x"}, and the getters return 5 and "x".
		[LineNumberTable(new byte[] {
			70, 104, 134, 135, 103, 102, 119, 109,
			103, 103, 103, 107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private XmlRpcResponsePacket(int faultCode, string faultString)
		{
			if (faultString == null)
			{
				faultString = "";
			}
			_fault = true;
			HashMap hashMap = new HashMap();
			hashMap.put("faultCode", new Integer(faultCode));
			hashMap.put("faultString", faultString);
			_result = hashMap;
			_faultCode = faultCode;
			_faultMessage = faultString;
			setType(IQ.Type.RESULT);
		}

		// Serialization errors are wrapped in an RpcException with the server XML serialization
		// code.
		[LineNumberTable(new byte[] {
			3, 167, 255, 26, 70, 229, 60, 129,
			179
		})]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlRpcResponsePacket createOutgoingResponse(object response)
		{
			XmlRpcResponsePacket xmlRpcResponsePacket = new XmlRpcResponsePacket(response);
			try
			{
				xmlRpcResponsePacket.serializeResult();
			}
			catch (Exception ex)
			{
				throw new RpcException(RpcException.Codes.Server.XML_SERIALIZATION_ERROR, "Could not serialize return value of RPC call to XML-RPC.", ex);
			}
			return xmlRpcResponsePacket;
		}

		[LineNumberTable((ushort)68)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlRpcResponsePacket createIncomingResponse(object response)
		{
			return new XmlRpcResponsePacket(response);
		}

		// Unlike createOutgoingResponse, this method does not wrap serializer exceptions, so they
		// reach the caller unchanged.
		[LineNumberTable(new byte[] { 23, 104, 102 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlRpcResponsePacket createOutgoingFaultResponse(int faultCode, string faultString)
		{
			XmlRpcResponsePacket xmlRpcResponsePacket = new XmlRpcResponsePacket(faultCode, faultString);
			xmlRpcResponsePacket.serializeResult();
			return xmlRpcResponsePacket;
		}

		// No serialization happens here, so getChildElementXML throws for this packet.
		[LineNumberTable((ushort)80)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlRpcResponsePacket createIncomingFaultResponse(int faultCode, string faultString)
		{
			return new XmlRpcResponsePacket(faultCode, faultString);
		}

		[LineNumberTable(new byte[] {
			91, 102, 139, 139, 144, 108, 108, 108,
			109, 108, 108, 209, 108, 108, 139, 139,
			144, 108, 108, 109, 108, 140, 108, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getChildElementXML()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// A fault needs the cached serialized map. An incoming fault lacks it and throws here.
			if (_fault)
			{
				if (_serializedResult == null)
				{
					throw new IllegalStateException("This is not an outgoing XML-RPC response.");
				}
				stringBuilder.append("<query xmlns='jabber:iq:rpc'>");
				stringBuilder.append("<methodResponse>");
				stringBuilder.append("<fault>");
				// The serialized map goes directly inside the fault element, with no params
				// wrapper.
				stringBuilder.append(_serializedResult);
				stringBuilder.append("</fault>");
				stringBuilder.append("</methodResponse>");
				stringBuilder.append("</query>");
			}
			else
			{
				stringBuilder.append("<query xmlns='jabber:iq:rpc'>");
				stringBuilder.append("<methodResponse>");
				// Both constructors set _result, so this branch runs for every normal response,
				// and an incoming one fails the cache check.
				if (_result != null)
				{
					if (_serializedResult == null)
					{
						throw new IllegalStateException("This is not an outgoing XML-RPC response.");
					}
					stringBuilder.append("<params>");
					stringBuilder.append("<param>");
					stringBuilder.append(_serializedResult);
					stringBuilder.append("</param>");
					stringBuilder.append("</params>");
				}
				stringBuilder.append("</methodResponse>");
				stringBuilder.append("</query>");
			}
			return stringBuilder.toString();
		}

		public virtual object getResult()
		{
			return _result;
		}

		// When true, getResult returns the fault map, not a method return value.
		public virtual bool isFault()
		{
			return _fault;
		}

		public virtual string getFaultMessage()
		{
			return _faultMessage;
		}

		public virtual int getFaultCode()
		{
			return _faultCode;
		}
	}
}
