/*
 * Both parse methods buffer the HTTP body through createParser, which also checks the root
 * element, then walk the pull events for the start tags they need and leave the value markup to
 * XmlRpcObjectParser. Any exception other than RpcException is wrapped, by the server method into
 * a server XML_PARSE_ERROR and by the client method into a client one.
 */
namespace de.cyteren.com.rpc.xmlrpc.http
{
	using System.IO;
	using System.Xml;
	using de.cyteren.com.rpc;
	using de.cyteren.com.rpc.xmlrpc;
	using java.lang;
	using org.xmlpull.v1;

	/// <summary>
	/// Reads an XML-RPC document from an HTTP body: the servlet reads a methodCall, the client a
	/// methodResponse. Anything that cannot be read fails with code -11.
	/// </summary>
	public class HttpXmlRpcObjectParser : Object
	{
		public HttpXmlRpcObjectParser()
		{
		}

		/// <summary>
		/// Returns an incoming HttpXmlRpcRequest.
		/// </summary>
		public virtual object parseStreamAsServer(java.io.InputStream stream)
		{
			try
			{
				XmlPullParser parser = createParser(stream, "methodCall");
				string methodName = null;
				java.util.List parameters = new java.util.ArrayList();
				// The loop runs to the end of the document, so methodName and params may come in
				// either order; a second methodName replaces the first and a second params block
				// adds to the list.
				for (int eventType = parser.next(); eventType != XmlPullParser.__Fields.END_DOCUMENT; eventType = parser.next())
				{
					if (eventType == XmlPullParser.__Fields.START_TAG && String.instancehelper_equals(parser.getName(), "methodName"))
					{
						methodName = String.instancehelper_trim(parser.nextText());
					}
					else if (eventType == XmlPullParser.__Fields.START_TAG && String.instancehelper_equals(parser.getName(), "params"))
					{
						foreach (object parameter in XmlRpcObjectParser.parseParams(parser))
						{
							parameters.add(parameter);
						}
					}
				}
				// A call without methodName is rejected, while a call without params gets an empty
				// parameter list.
				if (methodName == null)
				{
					throw new IllegalArgumentException("methodCall without methodName");
				}
				return HttpXmlRpcRequest.createIncomingRequest(methodName, parameters);
			}
			catch (System.Exception ex) when (!(ex is RpcException))
			{
				// The when filter lets an RpcException pass unwrapped, so it keeps its own code.
				throw new RpcException(RpcException.Codes.Server.XML_PARSE_ERROR, "Could not parse XML-RPC request.", ex);
			}
		}

		/// <summary>
		/// Returns an incoming HttpXmlRpcResponse, a fault response for a fault.
		/// </summary>
		public virtual object parseStreamAsClient(java.io.InputStream stream)
		{
			try
			{
				XmlPullParser parser = createParser(stream, "methodResponse");
				// Whichever of a params or value start tag comes first decides the result. A value
				// met outside params is read as the fault struct; if faultCode is not an Integer
				// or faultString not a string, the cast fails and is wrapped like a parse error.
				for (int eventType = parser.next(); eventType != XmlPullParser.__Fields.END_DOCUMENT; eventType = parser.next())
				{
					if (eventType == XmlPullParser.__Fields.START_TAG && String.instancehelper_equals(parser.getName(), "params"))
					{
						object[] values = XmlRpcObjectParser.parseParams(parser);
						// A response must carry exactly one value, so zero or two values are
						// rejected.
						if (values.Length != 1)
						{
							throw new IllegalArgumentException("malorganized response");
						}
						return HttpXmlRpcResponse.createIncomingResponse(values[0]);
					}
					if (eventType == XmlPullParser.__Fields.START_TAG && String.instancehelper_equals(parser.getName(), "value"))
					{
						java.util.Map fault = (java.util.Map)XmlRpcObjectParser.parseValue(parser);
						return HttpXmlRpcResponse.createIncomingFaultResponse(((Integer)fault.get("faultCode")).intValue(), (string)fault.get("faultString"));
					}
				}
				throw new IllegalArgumentException("methodResponse without params or fault");
			}
			catch (System.Exception ex) when (!(ex is RpcException))
			{
				throw new RpcException(RpcException.Codes.Client.XML_PARSE_ERROR, "Could not parse XML-RPC response.", ex);
			}
		}

		/// <summary>
		/// Reads the whole body and returns a parser on the root element, which must be rootName.
		/// </summary>
		private static XmlPullParser createParser(java.io.InputStream stream, string rootName)
		{
			MemoryStream body = new MemoryStream();
			byte[] buffer = new byte[8192];
			// The whole body is copied into memory in 8192-byte chunks before parsing; the loop
			// stops when read returns -1 or 0.
			for (int count = stream.read(buffer); count > 0; count = stream.read(buffer))
			{
				body.Write(buffer, 0, count);
			}
			body.Position = 0;
			XmlPullParser parser = new XmlPullParser(XmlReader.Create(body));
			// Right after construction the parser has to stand on the root element, so a document
			// with another root fails here.
			if (!String.instancehelper_equals(parser.getName(), rootName))
			{
				throw new IllegalArgumentException("Expected " + rootName + " but found " + parser.getName());
			}
			return parser;
		}
	}
}
