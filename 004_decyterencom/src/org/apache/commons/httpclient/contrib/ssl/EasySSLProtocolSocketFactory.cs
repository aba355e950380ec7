/*
 * Supplies TLS sockets for HttpClient from one SSLContext whose only chosen trust manager is an
 * EasyX509TrustManager. Every createSocket overload gets the context through getSSLContext, which
 * builds it on first use and caches it, and then delegates to that context's socket factory. The
 * overload that takes connection parameters adds a connect timeout. Equality and hash code depend
 * only on the runtime class, so any two instances of exactly this class are interchangeable.
 */
using System.Runtime.CompilerServices;

namespace org.apache.commons.httpclient.contrib.ssl
{
	using IKVM.Attributes;
	using java.lang;
	using java.net;
	using javax.net.ssl;
	using org.apache.commons.httpclient;
	using org.apache.commons.httpclient.@params;
	using org.apache.commons.httpclient.protocol;
	using org.apache.commons.logging;
	[Implements(new string[] { "org.apache.commons.httpclient.protocol.SecureProtocolSocketFactory" })]
	public class EasySSLProtocolSocketFactory : java.lang.Object, org.apache.commons.httpclient.protocol.SecureProtocolSocketFactory, org.apache.commons.httpclient.protocol.ProtocolSocketFactory
	{
		// Null until the first getSSLContext call; after that the same context serves every socket
		// made by this instance.
		private SSLContext sslcontext;

		// Set in the static constructor; used only to log a failed context setup before it is
		// rethrown.
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static org.apache.commons.logging.Log LOG;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EasySSLProtocolSocketFactory()
		{
			this.sslcontext = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static SSLContext createEasySSLContext()
		{
			try
			{
				// Null key managers and a null random source leave those to the installed
				// providers' defaults; only the trust manager is chosen here.
				SSLContext context = SSLContext.getInstance("TLS");
				javax.net.ssl.TrustManager[] trustManagers = new javax.net.ssl.TrustManager[1];
				trustManagers[0] = new EasyX509TrustManager(null);
				context.init(null, trustManagers, null);
				return context;
			}
			catch (java.lang.Exception ex)
			{
				// Any setup failure, such as a missing TLS algorithm or a failed init, is logged
				// with its stack trace and rethrown as HttpClientError built from ex.toString(),
				// so only the log keeps the original stack.
				EasySSLProtocolSocketFactory.LOG.error(ex.getMessage(), ex);
				throw new org.apache.commons.httpclient.HttpClientError(ex.toString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SSLContext getSSLContext()
		{
			// Built on the first call and cached, so all sockets from this factory share one
			// context.
			if (this.sslcontext == null)
			{
				this.sslcontext = EasySSLProtocolSocketFactory.createEasySSLContext();
			}
			return this.sslcontext;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Socket createSocket(string host, int port, InetAddress clientHost, int clientPort)
		{
			return this.getSSLContext().getSocketFactory().createSocket(host, port, clientHost, clientPort);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Socket createSocket(string host, int port, InetAddress localAddress, int localPort, HttpConnectionParams @params)
		{
			// A null params is rejected before any context is built.
			if (@params == null)
			{
				throw new java.lang.IllegalArgumentException("Parameters may not be null");
			}
			int connectionTimeout = @params.getConnectionTimeout();
			SSLSocketFactory socketFactory = this.getSSLContext().getSocketFactory();
			// A timeout of 0 means no limit, so the plain factory call connects at once; for
			// example, 0 takes this path, while 5000 takes the bind-and-connect path below with a
			// 5000 ms limit.
			if (connectionTimeout == 0)
			{
				return socketFactory.createSocket(host, port, localAddress, localPort);
			}
			// Creates an unconnected socket so that the local bind and the timed connect can be
			// done as separate steps.
			Socket socket = socketFactory.createSocket();
			InetSocketAddress localAddr = new InetSocketAddress(localAddress, localPort);
			InetSocketAddress remoteAddr = new InetSocketAddress(host, port);
			// Bind must happen before connect; connect throws if the TCP connection is not made
			// within connectionTimeout milliseconds.
			socket.bind(localAddr);
			socket.connect(remoteAddr, connectionTimeout);
			return socket;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Socket createSocket(string host, int port)
		{
			return this.getSSLContext().getSocketFactory().createSocket(host, port);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Socket createSocket(Socket socket, string host, int port, bool autoClose)
		{
			// Layers TLS over a socket that is already connected; autoClose decides whether
			// closing the TLS socket also closes the one underneath.
			return this.getSSLContext().getSocketFactory().createSocket(socket, host, port, autoClose);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			// Equal to any non-null object whose runtime class is exactly this class, so
			// subclasses are not equal to it.
			return obj != null && java.lang.Object.instancehelper_equals(java.lang.Object.instancehelper_getClass(obj), ikvm.@internal.ClassLiteral<EasySSLProtocolSocketFactory>.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Every instance gets the same hash, which matches equals because equals ignores
			// instance state.
			return java.lang.Object.instancehelper_hashCode(ikvm.@internal.ClassLiteral<EasySSLProtocolSocketFactory>.Value);
		}

		static EasySSLProtocolSocketFactory()
		{
			EasySSLProtocolSocketFactory.LOG = org.apache.commons.logging.LogFactory.getLog(ikvm.@internal.ClassLiteral<EasySSLProtocolSocketFactory>.Value);
		}
	}
}
