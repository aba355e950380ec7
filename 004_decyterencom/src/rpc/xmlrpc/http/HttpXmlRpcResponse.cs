/*
 * Holds an XML-RPC method response, either a normal result or a fault with a code and message, and
 * renders it as a methodResponse document. Both constructors store the value and serialize it at
 * once through XmlRpcObjectSerializer. For a fault, the value serialized is a two-entry map of
 * faultCode and faultString. Instances come only from the static create methods. The outgoing ones
 * serialize a second time, and createOutgoingResponse wraps any failure in an RpcException with
 * XML_SERIALIZATION_ERROR. toXml reads only the cached text and the fault flag.
 */
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.xmlrpc.http
{
	using IKVM.Attributes;
	using java.lang;
	using de.cyteren.com.rpc.common;
	using de.cyteren.com.rpc.xmlrpc;
	[Implements(new string[] { "de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject", "de.cyteren.com.rpc.xmlrpc.XmlRpcResponse" })]
	public class HttpXmlRpcResponse : java.lang.Object, de.cyteren.com.rpc.xmlrpc.XmlRpcResponse, XmlRpcObject
	{
		// Cached XML for _result; written by serializeResult and read only by toXml.
		private string _serializedResult;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private object _result;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private bool _fault;

		private int _faultCode;

		private string _faultMessage;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static http.HttpXmlRpcResponse createIncomingResponse(object response)
		{
			return new http.HttpXmlRpcResponse(response);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static http.HttpXmlRpcResponse createIncomingFaultResponse(int faultCode, string faultString)
		{
			return new http.HttpXmlRpcResponse(faultCode, faultString);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private HttpXmlRpcResponse(object response)
		{
			_serializedResult = null;
			// A normal response must carry a value; only the fault constructor builds its own
			// result.
			if (response == null)
			{
				throw new java.lang.IllegalArgumentException("XmlRpc does not allow the response to be null!");
			}
			_result = response;
			_fault = false;
			serializeResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void serializeResult()
		{
			if (_result != null)
			{
				// For a fault, _result is the map built by the fault constructor, so the fault's
				// XML is that serialized map.
				_serializedResult = de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize(_result);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private HttpXmlRpcResponse(int faultCode, string faultString)
		{
			_serializedResult = null;
			if (faultString == null)
			{
				// A null fault string becomes empty, so neither the map nor getFaultMessage ever
				// holds null.
				faultString = "";
			}
			_fault = true;
			// LinkedHashMap keeps insertion order, so iteration yields faultCode and then
			// faultString; the capacity of 2 matches the two entries.
			java.util.LinkedHashMap faultStruct = new java.util.LinkedHashMap(2);
			faultStruct.put("faultCode", new java.lang.Integer(faultCode));
			faultStruct.put("faultString", faultString);
			_result = faultStruct;
			_faultCode = faultCode;
			_faultMessage = faultString;
			serializeResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static http.HttpXmlRpcResponse createOutgoingResponse(object response)
		{
			http.HttpXmlRpcResponse httpXmlRpcResponse;
			try
			{
				// The constructor already serializes the result, so it runs inside the try too.
				httpXmlRpcResponse = new http.HttpXmlRpcResponse(response);
				// Exceptions from the null check or from either serialization are all wrapped in
				// the RpcException below.
				httpXmlRpcResponse.serializeResult();
			}
			catch (java.lang.Exception ex)
			{
				throw new de.cyteren.com.rpc.RpcException(de.cyteren.com.rpc.RpcException.Codes.Server.XML_SERIALIZATION_ERROR, "Could not serialize return value of RPC call to XML-RPC.", ex);
			}
			return httpXmlRpcResponse;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static http.HttpXmlRpcResponse createOutgoingFaultResponse(int faultCode, string faultString)
		{
			// Unlike createOutgoingResponse, a serialization failure here propagates without being
			// wrapped.
			http.HttpXmlRpcResponse httpXmlRpcResponse = new http.HttpXmlRpcResponse(faultCode, faultString);
			httpXmlRpcResponse.serializeResult();
			return httpXmlRpcResponse;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string toXml()
		{
			java.lang.StringBuilder builder = new java.lang.StringBuilder();
			builder.append("<?xml version=\"1.0\"?>");
			builder.append("<methodResponse>");
			// A fault puts the serialized map inside fault with no params; for example, code 4
			// with message x gives fault tags around the serialized map of 4 and x.
			if (_fault)
			{
				if (_serializedResult == null)
				{
					throw new java.lang.IllegalStateException("This is not an outgoing XML-RPC response.");
				}
				builder.append("<fault>");
				builder.append(_serializedResult);
				builder.append("</fault>");
			}
			else if (_result != null)
			{
				// Both branches throw if serialization produced no text, since toXml would then
				// have nothing to emit.
				if (_serializedResult == null)
				{
					throw new java.lang.IllegalStateException("This is not an outgoing XML-RPC response.");
				}
				builder.append("<params>");
				builder.append("<param>");
				builder.append(_serializedResult);
				builder.append("</param>");
				builder.append("</params>");
			}
			builder.append("</methodResponse>");
			return builder.toString();
		}

		public virtual object getResult()
		{
			return _result;
		}

		public virtual bool isFault()
		{
			return _fault;
		}

		// The code and message are set only by the fault constructor; on a normal response they
		// stay 0 and null.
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
