/*
 * Outgoing requests serialize every parameter once, in createOutgoingRequest, so toXml only joins
 * strings; incoming requests come from createIncomingRequest with an already parsed list, and
 * toXml rejects them because their serializedParameters stays null.
 */
namespace de.cyteren.com.rpc.xmlrpc.http
{
	using de.cyteren.com.rpc;
	using de.cyteren.com.rpc.xmlrpc;
	using IKVM.Attributes;
	using java.lang;

	/// <summary>
	/// An XML-RPC methodCall sent over HTTP. Outgoing requests keep only their serialized
	/// parameters; incoming ones keep the parsed values and cannot be written out.
	/// </summary>
	[Implements(new string[] { "de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject" })]
	public class HttpXmlRpcRequest : Object, XmlRpcObject
	{
		private readonly string methodName;

		private readonly java.util.List parameters;

		// Set only by createOutgoingRequest, so a non-null array, even an empty one, marks an
		// outgoing request.
		private string[] serializedParameters;

		private HttpXmlRpcRequest(string methodName, java.util.List parameters)
		{
			this.methodName = methodName;
			this.parameters = parameters;
		}

		/// <summary>
		/// Null parameters send an empty params element; a value the serializer does not support
		/// fails with code -12.
		/// </summary>
		public static HttpXmlRpcRequest createOutgoingRequest(string methodName, object[] parameters)
		{
			// A null array gives length 0, so the loop is skipped and toXml still writes an empty
			// params element.
			string[] serialized = new string[parameters == null ? 0 : parameters.Length];
			try
			{
				for (int i = 0; i < serialized.Length; i++)
				{
					serialized[i] = XmlRpcObjectSerializer.serialize(parameters[i]);
				}
			}
			catch (System.Exception ex)
			{
				// Any failure of any single parameter aborts the whole request; no partly
				// serialized request is returned.
				throw new RpcException(RpcException.Codes.Client.XML_SERIALIZATION_ERROR, "Could not serialize parameter values of RPC call to XML-RPC.", ex);
			}
			HttpXmlRpcRequest request = new HttpXmlRpcRequest(methodName, null);
			request.serializedParameters = serialized;
			return request;
		}

		public static HttpXmlRpcRequest createIncomingRequest(string methodName, java.util.List parameters)
		{
			return new HttpXmlRpcRequest(methodName, parameters);
		}

		public virtual string getMethodName()
		{
			return this.methodName;
		}

		public virtual java.util.List getParameters()
		{
			return this.parameters;
		}

		public virtual string toXml()
		{
			// Incoming requests have no serialized form here, so writing one out is refused
			// instead of producing XML without parameters.
			if (this.serializedParameters == null)
			{
				throw new IllegalStateException("This is not an outgoing XML-RPC request.");
			}
			StringBuilder builder = new StringBuilder();
			builder.append("<?xml version=\"1.0\"?>");
			builder.append("<methodCall>");
			builder.append("<methodName>").append(this.methodName).append("</methodName>");
			builder.append("<params>");
			// One param element per serialized value, in call order; two parameters give two param
			// elements inside params.
			foreach (string parameter in this.serializedParameters)
			{
				builder.append("<param>").append(parameter).append("</param>");
			}
			builder.append("</params>");
			builder.append("</methodCall>");
			return builder.toString();
		}
	}
}
