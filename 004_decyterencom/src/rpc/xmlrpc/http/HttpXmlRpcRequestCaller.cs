namespace de.cyteren.com.rpc.xmlrpc.http
{
	using de.cyteren.com.rpc;
	using de.cyteren.com.rpc.xmlrpc;
	using org.apache.commons.httpclient;
	using org.apache.commons.httpclient.contrib.ssl;
	using org.apache.commons.httpclient.methods;
	using org.apache.commons.httpclient.protocol;
	using org.apache.commons.logging;

	/// <summary>
	/// Posts a request to the target URL. A synchronous call reads the XML-RPC response from the
	/// reply; an asynchronous one is posted on the shared executor and its reply is not read. The
	/// call's timeout bounds connecting and each wait for the reply.
	/// </summary>
	public class HttpXmlRpcRequestCaller : XmlRpcRequestCaller
	{
		private static readonly Log log = LogFactory.getLog(ikvm.@internal.ClassLiteral<HttpXmlRpcRequestCaller>.Value);

		public HttpXmlRpcRequestCaller()
		{
		}

		internal static Log getLog()
		{
			return log;
		}

		/// <summary>
		/// https checks the server certificate as the platform does; ehttps accepts any.
		/// </summary>
		internal static HttpConnection createConnection(HttpXmlRpcRequestCaller caller, URL url)
		{
			Protocol protocol;
			if (url.getProtocol() == URL.Protocol.https)
			{
				protocol = new Protocol("https", new SSLProtocolSocketFactory(), 443);
			}
			else if (url.getProtocol() == URL.Protocol.ehttps)
			{
				protocol = new Protocol("ehttps", new EasySSLProtocolSocketFactory(), 443);
			}
			else
			{
				protocol = new Protocol("http", new DefaultProtocolSocketFactory(), 80);
			}
			HttpConnection connection = new HttpConnection(url.getHost(), url.getPort() == null ? -1 : url.getPort().intValue(), protocol);
			connection.getParams().setConnectionTimeout((int)caller.callConfiguration.getTimeout());
			connection.getParams().setSoTimeout((int)caller.callConfiguration.getTimeout());
			return connection;
		}

		protected internal override void callRequestAsynchronously()
		{
			URL url = (URL)this.request.getTargetTransportToken();
			HttpXmlRpcRequest xmlRpcRequest = HttpXmlRpcRequest.createOutgoingRequest(this.request.getMethodName(), this.request.getParameters());
			getThreadExecutor().execute(new AsyncRequestRunnable(this, xmlRpcRequest, url));
		}

		/// <summary>
		/// -9 when the server does not answer in time, -8 when the connection fails or the reply is
		/// not HTTP 200, -11 when the reply is not XML-RPC; a fault is thrown as its exception.
		/// </summary>
		protected internal override object callRequestSynchronously()
		{
			URL url = (URL)this.request.getTargetTransportToken();
			HttpXmlRpcRequest xmlRpcRequest = HttpXmlRpcRequest.createOutgoingRequest(this.request.getMethodName(), this.request.getParameters());
			HttpConnection connection = createConnection(this, url);
			PostMethod postMethod = new PostMethod(url.getPath());
			try
			{
				connection.open();
				postMethod.setQueryString(url.getParams());
				postMethod.setRequestEntity(new StringRequestEntity(xmlRpcRequest.toXml(), "text/xml", "UTF-8"));
				postMethod.execute(new HttpState(), connection);
			}
			catch (java.net.SocketTimeoutException ex)
			{
				throw new RpcException(RpcException.Codes.Client.NO_RESPONSE_FROM_SERVER, "No response from the XML-RPC server " + url + " within " + this.callConfiguration.getTimeout() + " ms.", ex);
			}
			catch (java.io.IOException ex)
			{
				throw new RpcException(RpcException.Codes.Client.TRANSPORT_FAILURE, "Could not send XML-RPC request to " + url + ".", ex);
			}
			finally
			{
				connection.close();
			}
			if (postMethod.getStatusCode() != 200)
			{
				throw new RpcException(RpcException.Codes.Client.TRANSPORT_FAILURE, "The XML-RPC server " + url + " answered with HTTP status " + postMethod.getStatusCode() + ".");
			}
			HttpXmlRpcResponse response = (HttpXmlRpcResponse)new HttpXmlRpcObjectParser().parseStreamAsClient(postMethod.getResponseBodyAsStream());
			throwExceptionOnXmlRpcFault(response);
			return response.getResult();
		}
	}
}
