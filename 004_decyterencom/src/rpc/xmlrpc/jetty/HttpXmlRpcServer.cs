/*
 * Hosts an XML-RPC servlet inside an embedded Jetty server, over plain HTTP or over SSL. Static
 * factories check the host, port, path and any key/trust store settings, then fill the fields of a
 * privately constructed instance. No Jetty server exists until startupImpl runs. It picks a
 * connector by protocol, mounts the servlet, then starts the server. Any failure clears the server
 * field and is rethrown as an RpcException with the transport-failure code. Authentication and
 * registry setters update both the base class and the servlet, while the matching getters read
 * only the servlet.
 */
namespace de.cyteren.com.rpc.xmlrpc.jetty
{
	[global::IKVM.Attributes.SignatureAttribute("Lde/cyteren/com/rpc/server/RpcServerBase<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
	public partial class HttpXmlRpcServer : global::de.cyteren.com.rpc.server.RpcServerBase
	{
		
		#region Constructors
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void triggerStaticInitializer()
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)3, (byte)232, (byte)43, (byte)240, (byte)74, (byte)235, (byte)77 })]
		private HttpXmlRpcServer() 
		{
				// The servlet is created once for each server object and is not replaced by
				// startupImpl, so its registry and authentication settings carry over a shutdown
				// followed by a new startup.
				global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet.triggerStaticInitializer();
				this.servlet = new global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet();
				
				// This is the default protocol. Only the HTTPS factory changes it, and
				// createNewServer reads it to choose between a plain and an SSL connector.
				serverProtocol = global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.http;
			
		}
		
		#endregion
		#region Instance Methods
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)38, (byte)102, (byte)159, (byte)14, (byte)129 })]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
"de.cyteren.com.rpc.RpcException"})]
		private static global::System.String determinHostName()
		{
			{
				// Resolves the local machine's canonical host name through the system resolver.
				// Only the two automatic-host-name factories use it.
				try
				{
					global::java.net.InetAddress localhost = global::java.net.InetAddress.getLocalHost();
					return localhost.getCanonicalHostName();
				}
				catch (global::java.net.UnknownHostException e)
				{
					// A resolver failure is rethrown as an RpcException with the transport-failure
					// code, so callers of the automatic factories handle a single exception type.
					global::java.lang.Throwable.mapException(e, true);
					global::java.lang.Throwable.suppressFillInStackTrace();
					throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not determine host name", e);
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)10, (byte)107, (byte)135, (byte)144, (byte)139, (byte)135, (byte)102, (byte)103, (byte)103, (byte)103 })]
		public static global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer createHttpServerWithHostName(global::System.String serverHostName, int serverPort, global::System.String serverPath)
		{
				// The host must be non-null and non-empty, and the port must be at least 1. A null
				// or empty path falls back to the root, so ("host", 8080, null) yields the path
				// "/".
				global::org.apache.commons.lang.Validate.notEmpty(serverHostName, "serverHostName=empty");
				if (serverPort <= 0)
				{
					global::java.lang.Throwable.suppressFillInStackTrace();
					throw new global::java.lang.IllegalArgumentException("serverPort<=0");
				}
				if (global::org.apache.commons.lang.StringUtils.isEmpty(serverPath))
				{
					serverPath = "/";
				}
				// The fields are only assigned here; the Jetty server itself is built later by
				// startupImpl.
				global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer rpcServer = new global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer();
				rpcServer.serverHost = serverHostName;
				rpcServer.serverPort = serverPort;
				rpcServer.serverPath = serverPath;
				return rpcServer;
			
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)52, (byte)107, (byte)108, (byte)108, (byte)108, (byte)105, (byte)103, (byte)104, (byte)104, (byte)104, (byte)107 })]
		public static global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer createHttpsServerWithHostName(global::System.String serverHostName, int serverPort, global::System.String serverPath, global::System.String keyStorePath, global::System.String keyStorePassword, global::System.String trustStorePath, global::System.String trustStorePassword)
		{
				// The store paths must be non-empty, but the passwords need only be non-null, so
				// an empty password passes. These checks run before the host, port and path checks
				// in the HTTP factory.
				global::org.apache.commons.lang.Validate.notEmpty(keyStorePath, "keyStorePath=empty");
				global::org.apache.commons.lang.Validate.notNull(keyStorePassword, "keyStorePassword=null");
				global::org.apache.commons.lang.Validate.notEmpty(trustStorePath, "trustStorePath=empty");
				global::org.apache.commons.lang.Validate.notNull(trustStorePassword, "trustStorePassword=null");
				// The HTTP factory is reused for the host, port and path checks. The protocol is
				// then switched to https so that createNewServer picks the SSL connector.
				global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer rpcServer = createHttpServerWithHostName(serverHostName, serverPort, serverPath);
				rpcServer.keyStorePath = keyStorePath;
				rpcServer.keyStorePassword = keyStorePassword;
				rpcServer.trustStorePath = trustStorePath;
				rpcServer.trustStorePassword = trustStorePassword;
				rpcServer.serverProtocol = global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.https;
				return rpcServer;
			
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)122, (byte)159, (byte)1, (byte)203, (byte)134 })]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
"de.cyteren.com.rpc.RpcException"})]
		private void createNewServer()
		{
				// Both https and ehttps get the SSL connector. Every other protocol value,
				// including the default http, gets a plain connector on serverPort.
				if (serverProtocol == global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.https || serverProtocol == global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.ehttps)
				{
					createNewHttpsServer();
				}
				else
				{
					createNewHttpServer();
				}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)87, (byte)119, (byte)119 })]
		private void deployRpcServlet()
		{
				// This needs this.server to be set already, because the context is built against
				// that server. The servlet is mapped at serverPath beneath a root context created
				// with sessions enabled.
				global::org.mortbay.jetty.servlet.Context.triggerStaticInitializer();
				global::org.mortbay.jetty.servlet.Context handlerContext = new global::org.mortbay.jetty.servlet.Context(this.server, "/", global::org.mortbay.jetty.servlet.Context.SESSIONS);
				handlerContext.addServlet(new global::org.mortbay.jetty.servlet.ServletHolder(servlet), serverPath);
			
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)75, (byte)107, (byte)108, (byte)108, (byte)108, (byte)108, (byte)108, (byte)112, (byte)108 })]
		private void createNewHttpsServer()
		{
				{
					global::org.mortbay.jetty.security.SslSocketConnector.triggerStaticInitializer();
					// The SSL connector listens on serverPort and loads the key store and trust
					// store from their paths. The key password is taken from keyStorePassword.
					global::org.mortbay.jetty.security.SslSocketConnector sslConnector = new global::org.mortbay.jetty.security.SslSocketConnector();
					sslConnector.setPort(serverPort);
					sslConnector.setKeystore(keyStorePath);
					sslConnector.setKeyPassword(keyStorePassword);
					sslConnector.setTruststore(trustStorePath);
					sslConnector.setTrustPassword(trustStorePassword);
					global::org.mortbay.jetty.Server.triggerStaticInitializer();
					// The server is created without a port of its own, and the SSL connector is
					// the only connector added to it.
					this.server = new global::org.mortbay.jetty.Server();
					this.server.addConnector(sslConnector);
				}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)70, (byte)118 })]
		private void createNewHttpServer()
		{
				global::org.mortbay.jetty.Server.triggerStaticInitializer();
				// The port constructor gives the server a plain listener on serverPort.
				this.server = new global::org.mortbay.jetty.Server(serverPort);
			
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)274)]
		public virtual global::de.cyteren.com.rpc.xmlrpc.http.URL getServerAddress()
		{
			{
				global::de.cyteren.com.rpc.xmlrpc.http.URL.triggerStaticInitializer();
				// A new URL is built on every call from the current protocol, host, boxed port and
				// path, for example (http, "myhost", 8080, "/"). The result does not depend on
				// whether the server is running.
				return new global::de.cyteren.com.rpc.xmlrpc.http.URL(serverProtocol, serverHost, global::java.lang.Integer.valueOf(serverPort), serverPath);
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.NameSigAttribute("getServerAddress", "()Lde.cyteren.com.rpc.common.RpcTransportToken;")]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)30)]
		public override global::de.cyteren.com.rpc.common.RpcTransportToken getServerAddressBridge()
		{
			{
				// Callers typed against the base class get the same URL back as an
				// RpcTransportToken.
				return getServerAddress();
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)29, (byte)102 })]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
"de.cyteren.com.rpc.RpcException"})]
		public static global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer createHttpServerWithAutomaticHostName(int serverPort, global::System.String serverPath)
		{
				// The host lookup runs first, so a resolver failure throws an RpcException before
				// the port and path are checked.
				global::System.String hostName = determinHostName();
				return createHttpServerWithHostName(hostName, serverPort, serverPath);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)72, (byte)102 })]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
"de.cyteren.com.rpc.RpcException"})]
		public static global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer createHttpsServerWithAutomaticHostName(int serverPort, global::System.String serverPath, global::System.String keyStorePath, global::System.String keyStorePassword, global::System.String trustStorePath, global::System.String trustStorePassword)
		{
				// As in the HTTP variant, the host is resolved before any store or port argument
				// is validated.
				global::System.String hostName = determinHostName();
				return createHttpsServerWithHostName(hostName, serverPort, serverPath, keyStorePath, keyStorePassword, trustStorePath, trustStorePassword);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
"de.cyteren.com.rpc.RpcException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)87, (byte)255, (byte)49, (byte)72, (byte)103, (byte)231, (byte)57, (byte)129, (byte)223, (byte)6, (byte)159, (byte)13 })]
		protected internal override void shutdownImpl()
		{
				try
				{
					this.server.stop();
				}
				catch (global::System.Exception x)
				{
					// An exception that maps to null is rethrown unchanged. Any other exception
					// becomes an RpcException with the transport-failure code.
					global::java.lang.Exception e = (global::java.lang.Exception)global::java.lang.Throwable.mapException(x, typeof(global::java.lang.Exception), true);
					if (e == null)
					{
						throw;
					}
					global::java.lang.Throwable.suppressFillInStackTrace();
					throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not stop Jetty server.", e);
				}
				finally
				{
					// Clearing the field in finally leaves it null after every shutdown attempt,
					// even a failed stop. The next startup therefore builds a fresh server.
					this.server = null;
				}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
"de.cyteren.com.rpc.RpcException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)109, (byte)102, (byte)102, (byte)255, (byte)31, (byte)70, (byte)229, (byte)60, (byte)129, (byte)103, (byte)146 })]
		protected internal override void startupImpl()
		{
			try
			{
				// The order matters: the server must exist before deployRpcServlet can attach a
				// context to it, and the servlet is mounted before start.
				createNewServer();
				deployRpcServlet();
				this.server.start();
			}
			catch (global::System.Exception x)
			{
				// An exception that maps to null propagates as is. Any other exception is wrapped
				// below after the server field is cleared.
				global::java.lang.Exception e = (global::java.lang.Exception)global::java.lang.Throwable.mapException(x, typeof(global::java.lang.Exception), true);
				if (e == null)
				{
					throw;
				}
				// Dropping the server reference means a later startup rebuilds the server from
				// scratch instead of reusing a partly configured one.
				this.server = null;
				global::java.lang.Throwable.suppressFillInStackTrace();
				throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not start Jetty server.", e);
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/authentication/RpcAuthTokenConverter<Lde/cyteren/com/rpc/xmlrpc/http/UR" +
"L;+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)99, (byte)103, (byte)108 })]
		public override void enableAuthentication(global::de.cyteren.com.rpc.authentication.RpcAuthTokenConverter authTokenConverter)
		{
				{
					// The base class and the servlet each keep the converter.
					// isAuthenticationEnabled reads only the servlet, so both updates are needed
					// to keep the two in agreement.
					base.enableAuthentication(authTokenConverter);
					this.servlet.enableAuthentication(authTokenConverter);
				}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)226)]
		public override bool isAuthenticationEnabled()
		{
				// Only the servlet's flag is consulted, not the base class's.
				return this.servlet.isAuthenticationEnabled();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)124, (byte)102, (byte)107 })]
		public override void disableAuthentication()
		{
				{
					// This mirrors enableAuthentication, clearing the setting in both the base
					// class and the servlet.
					base.disableAuthentication();
					this.servlet.disableAuthentication();
				}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)251)]
		public override global::de.cyteren.com.rpc.server.RpcProcessorRegistry getRegistry()
		{
				// The registry is read from the servlet rather than the base class. setRegistry
				// keeps the two copies in step.
				return this.servlet.getRegistry();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)149, (byte)103, (byte)108 })]
		public override void setRegistry(global::de.cyteren.com.rpc.server.RpcProcessorRegistry registry)
		{
				{
					// Setting both places means getRegistry, which reads the servlet, returns the
					// same registry the base class holds.
					base.setRegistry(registry);
					this.servlet.setRegistry(registry);
				}
		}
		#endregion
		
		#region Type Initialization
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		static HttpXmlRpcServer()
		{
			// Runs the base class's static initialisation before this type's static state is used.
			global::de.cyteren.com.rpc.server.RpcServerBase.triggerStaticInitializer();
		}
		#endregion
	}
}
