/*
 * Sends one XML-RPC request by HTTP POST from a separate thread and ignores the reply. It opens a
 * connection through HttpXmlRpcRequestCaller.createConnection and posts the request's XML as a
 * UTF-8 text/xml body to the URL's path, with the URL's params as the query string. It then closes
 * the connection. Any exception is logged at info level and swallowed, so the thread running it
 * never sees a failure.
 */
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.xmlrpc.http
{
	using IKVM.Attributes;
	using java.lang;
	using org.apache.commons.httpclient;
	using org.apache.commons.httpclient.methods;
	[Modifiers(Modifiers.Super), Implements(new string[] { "java.lang.Runnable" }), SourceFile("HttpXmlRpcRequestCaller.java"), EnclosingMethod("de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcRequestCaller", "callRequestAsynchronously", "()V"), InnerClass(null, default(Modifiers))]
	internal sealed class AsyncRequestRunnable : java.lang.Object, java.lang.Runnable
	{
		// Captured when the enclosing callRequestAsynchronously creates the runnable and fixed
		// from then on; caller supplies the connection.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal http.HttpXmlRpcRequestCaller caller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal http.HttpXmlRpcRequest request;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal http.URL url;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AsyncRequestRunnable(http.HttpXmlRpcRequestCaller caller, http.HttpXmlRpcRequest request, http.URL url)
		{
			this.caller = caller;
			this.request = request;
			this.url = url;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void run()
		{
			try
			{
				// Guarded so the request XML is built for logging only when trace is enabled.
				if (http.HttpXmlRpcRequestCaller.getLog().isTraceEnabled())
				{
					http.HttpXmlRpcRequestCaller.getLog().trace(new java.lang.StringBuilder().append("Sending XML-RPC call: ").append(this.request.toXml()).toString());
				}
				// A new HttpState for each call, so cookies or credentials are not carried over
				// from earlier calls.
				HttpState httpState = new HttpState();
				HttpConnection httpConnection = http.HttpXmlRpcRequestCaller.createConnection(this.caller, this.url);
				// The connection must be open before execute, which runs the POST over this
				// connection.
				httpConnection.open();
				PostMethod postMethod = new PostMethod(this.url.getPath());
				postMethod.setQueryString(this.url.getParams());
				StringRequestEntity requestEntity = new StringRequestEntity(this.request.toXml(), "text/xml", "UTF-8");
				postMethod.setRequestEntity(requestEntity);
				postMethod.execute(httpState, httpConnection);
				// The response body is never read; the connection is closed as soon as execute
				// returns.
				httpConnection.close();
			}
			catch (java.lang.Exception ex)
			{
				http.HttpXmlRpcRequestCaller.getLog().info("Could not send XML-RPC call over HTTP", ex);
			}
		}
	}
}
