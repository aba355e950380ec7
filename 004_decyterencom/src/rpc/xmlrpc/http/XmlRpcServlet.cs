/*
 * HTTP servlet that answers XML-RPC calls sent by POST. It parses each request body into a method
 * name and parameters and wraps them in an RpcRequest. The request's source is a callback URL
 * built from the HTTP request parameters. A new XmlRpcRequestExecutor runs the call using the
 * servlet's registry and its optional auth token converter. The result, or a fault built from any
 * exception, is written back as text/xml with status 200. The converter comes from the
 * authConverterFactory init parameter, the static factory or enableAuthentication, and a null
 * converter means authentication is off.
 */
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.xmlrpc.http
{
	using IKVM.Attributes;
	using IKVM.Runtime;
	using javax.servlet;
	using javax.servlet.http;
	using org.apache.commons.lang;
	using org.apache.commons.logging;
	using System;
	using System.Runtime.Serialization;
	using de.cyteren.com.rpc.authentication;
	using de.cyteren.com.rpc.common;
	using de.cyteren.com.rpc.server;
	using de.cyteren.com.rpc.xmlrpc;
	[Serializable]
	public class XmlRpcServlet : javax.servlet.http.HttpServlet
	{
		/// <summary>
		/// Caller identity handed to the reflective Class.forName and newInstance calls in init.
		/// </summary>
		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}

		private const long serialVersionUID = 797591838488962107L;

		private org.apache.commons.logging.Log log;

		/// <summary>
		/// Converter whose transport type is URL; null while authentication is disabled. Each
		/// executor gets the reference as it stands when the request arrives.
		/// </summary>
		[Signature("Lde/cyteren/com/rpc/authentication/RpcAuthTokenConverter<Lde/cyteren/com/rpc/xmlrpc/http/URL;+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;")]
		private RpcAuthTokenConverter authTokenConverter;

		/// <summary>
		/// Passed unchanged to every executor; null until setRegistry is called.
		/// </summary>
		private RpcProcessorRegistry registry;

		[SpecialName]
		private static ikvm.@internal.CallerID callerID;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public XmlRpcServlet()
		{
			this.log = org.apache.commons.logging.LogFactory.getLog(ikvm.@internal.ClassLiteral<XmlRpcServlet>.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void logException(string message, java.lang.Exception ex)
		{
			// With debug enabled, the full stack trace is logged at warn; otherwise only the
			// message and the exception's own message are logged, joined by a colon, at info.
			if (this.log.isDebugEnabled())
			{
				this.log.warn(message, ex);
				return;
			}
			this.log.info(new java.lang.StringBuilder().append(message).append(": ").append(ex.getMessage()).toString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/authentication/RpcAuthTokenConverter<Lde/cyteren/com/rpc/xmlrpc/http/URL;+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/xmlrpc/http/XmlRpcServlet;")]
		public static XmlRpcServlet createWithAuthenticationEnabled(RpcAuthTokenConverter authTokenConverter)
		{
			// Authentication is on from construction, but init may still replace the converter if
			// authConverterFactory is set.
			XmlRpcServlet xmlRpcServlet = new XmlRpcServlet();
			xmlRpcServlet.authTokenConverter = authTokenConverter;
			return xmlRpcServlet;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void init(ServletConfig config)
		{
			// A blank or missing parameter leaves any converter already set untouched.
			string initParameter = config.getInitParameter("authConverterFactory");
			if (StringUtils.isNotBlank(initParameter))
			{
				try
				{
					// The named class must be loadable, instantiable through newInstance and
					// castable to RpcAuthTokenConverterFactory; otherwise the catch below fails
					// init.
					java.lang.Class factoryClass = java.lang.Class.forName(initParameter, XmlRpcServlet.getCallerID());
					RpcAuthTokenConverterFactory factory = (RpcAuthTokenConverterFactory)factoryClass.newInstance(XmlRpcServlet.getCallerID());
					RpcAuthTokenConverter rpcAuthTokenConverter = factory.getConverter();
					// Only a converter whose transport type is exactly the URL class is accepted,
					// as the generic signature pairs it with URL. Any other converter is logged
					// and ignored, and authentication stays as it was.
					if (java.lang.Object.instancehelper_equals(rpcAuthTokenConverter.getTransportType(), ikvm.@internal.ClassLiteral<URL>.Value))
					{
						this.authTokenConverter = rpcAuthTokenConverter;
					}
					else
					{
						this.log.warn(new java.lang.StringBuilder().append("Incompatible auth token converter: ").append(java.lang.Object.instancehelper_getClass(rpcAuthTokenConverter).getName()).toString());
					}
				}
				catch (System.Exception ex)
				{
					// Anything thrown while loading, instantiating, casting or calling
					// getConverter aborts init with a ServletException that names the parameter
					// value.
					throw new ServletException(new java.lang.StringBuilder().append("Incompatible auth token converter factory: ").append(initParameter).toString(), ex);
				}
			}
			// base.init runs last, so a failed converter setup stops init before the base servlet
			// receives its config.
			base.init(config);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void doPost(HttpServletRequest req, HttpServletResponse resp)
		{
			if (this.log.isTraceEnabled())
			{
				this.log.trace(new java.lang.StringBuilder().append("URI: ").append(req.getRequestURI()).toString());
				this.log.trace(new java.lang.StringBuilder().append("Query: ").append(req.getQueryString()).toString());
				this.log.trace(new java.lang.StringBuilder().append("Type: ").append(req.getContentType()).toString());
				this.log.trace(new java.lang.StringBuilder().append("Host: ").append(req.getRemoteHost()).toString());
				this.log.trace(new java.lang.StringBuilder().append("Length: ").append(req.getContentLength()).toString());
			}
			// A new executor for each request, so concurrent calls share only the converter and
			// registry references.
			XmlRpcRequestExecutor xmlRpcRequestExecutor = new XmlRpcRequestExecutor();
			xmlRpcRequestExecutor.setAuthTokenConverter(this.authTokenConverter);
			xmlRpcRequestExecutor.setProcessorRegistry(this.registry);
			HttpXmlRpcObjectParser httpXmlRpcObjectParser = new HttpXmlRpcObjectParser();
			http.HttpXmlRpcResponse outgoingResponse;
			try
			{
				javax.servlet.ServletInputStream inputStream = req.getInputStream();
				// The parsed object is cast to a request; any other type throws
				// ClassCastException, which the catch below turns into a fault.
				HttpXmlRpcRequest httpXmlRpcRequest = (HttpXmlRpcRequest)httpXmlRpcObjectParser.parseStreamAsServer(inputStream);
				string methodName = httpXmlRpcRequest.getMethodName();
				java.util.List parameters = httpXmlRpcRequest.getParameters();
				// Parameters are copied into an array, and the request's source is a URL rebuilt
				// from the HTTP request's parameter map.
				RpcRequest request = RpcRequest.createRequestWithSource(methodName, parameters.toArray(), URL.createCallbackUrlFromRequestParameters(req.getParameterMap()));
				xmlRpcRequestExecutor.setRequest(request);
				object result = xmlRpcRequestExecutor.executeRequest();
				outgoingResponse = http.HttpXmlRpcResponse.createOutgoingResponse(result);
			}
			catch (java.lang.Exception ex)
			{
				// Failures in parsing, execution or result serialization are all logged and
				// answered with a fault carrying the code and message of the converted
				// RpcException.
				this.log.warn("The RPC procedure call could not be completed.", ex);
				RpcException rpcException = xmlRpcRequestExecutor.convertExceptionToRpcException(ex);
				outgoingResponse = http.HttpXmlRpcResponse.createOutgoingFaultResponse(rpcException.getCode(), rpcException.getMessage());
			}
			try
			{
				if (this.log.isTraceEnabled())
				{
					this.log.trace(new java.lang.StringBuilder().append("Sending xml-rpc result: ").append(outgoingResponse.toXml()).toString());
				}
				// Status is 200 for faults too, since XML-RPC reports errors inside the body.
				resp.setStatus(200);
				resp.setContentType("text/xml");
				javax.servlet.ServletOutputStream outputStream = resp.getOutputStream();
				// The length is that of the bytes written: the XML in UTF-8, its default encoding.
				byte[] body = java.lang.String.instancehelper_getBytes(outgoingResponse.toXml(), "UTF-8");
				resp.setContentLength(body.Length);
				outputStream.write(body);
				outputStream.flush();
				outputStream.close();
			}
			catch (java.io.IOException ex)
			{
				// Send failures are logged, with or without stack trace depending on debug, and
				// rethrown so the container sees them.
				this.logException("Sending response failed", ex);
				throw;
			}
			catch (java.lang.RuntimeException ex)
			{
				this.logException("Sending response failed", ex);
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/authentication/RpcAuthTokenConverter<Lde/cyteren/com/rpc/xmlrpc/http/URL;+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;)V")]
		public virtual void enableAuthentication(RpcAuthTokenConverter authTokenConverter)
		{
			// Takes effect from the next POST, since each request copies the current reference
			// into its executor.
			this.authTokenConverter = authTokenConverter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isAuthenticationEnabled()
		{
			return this.authTokenConverter != null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void disableAuthentication()
		{
			this.authTokenConverter = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcProcessorRegistry getRegistry()
		{
			return this.registry;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setRegistry(RpcProcessorRegistry registry)
		{
			this.registry = registry;
		}

		[SpecialName]
		private static ikvm.@internal.CallerID getCallerID()
		{
			// Created on first need and then kept for all later reflective calls.
			if (XmlRpcServlet.callerID == null)
			{
				XmlRpcServlet.callerID = new XmlRpcServlet.CallerIdImpl();
			}
			return XmlRpcServlet.callerID;
		}

		/// <summary>
		/// Static-initializer trigger; nothing to do.
		/// </summary>
		[SpecialName]
		public static void triggerStaticInitializer()
		{
		}

		[HideFromJava]
		protected XmlRpcServlet(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
