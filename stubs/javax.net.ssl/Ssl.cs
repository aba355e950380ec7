// Stand-in for Java's javax.net.ssl SSLContext, SSLSocketFactory, SSLSocket and trust managers (client-side TLS over System.Net.Security.SslStream).
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using java.net;

namespace javax.net.ssl
{
	public interface TrustManager { }

	public interface KeyManager { }

	public interface X509TrustManager : TrustManager
	{
		// Throws java.security.cert.CertificateException to refuse the server's chain.
		void checkServerTrusted(java.security.cert.X509Certificate[] chain, string authType);
	}

	public class SSLContext : java.lang.Object
	{
		private X509TrustManager trustManager;
		private SSLContext() { }

		// The protocol name ("SSL", "TLS") is not binding: SslStream negotiates the best version both sides have.
		public static SSLContext getInstance(string protocol) { return new SSLContext(); }

		// Client key managers are not offered to the server; without an X509TrustManager the platform's certificate check applies.
		public void init(KeyManager[] km, TrustManager[] tm, java.security.SecureRandom random)
		{
			trustManager = tm?.OfType<X509TrustManager>().FirstOrDefault();
		}

		public SSLSocketFactory getSocketFactory() { return new SSLSocketFactory(trustManager); }
	}

	public class SSLSocketFactory : java.lang.Object
	{
		private static readonly SSLSocketFactory defaultFactory = new SSLSocketFactory(null);
		private readonly X509TrustManager trustManager;
		internal SSLSocketFactory(X509TrustManager trustManager) { this.trustManager = trustManager; }

		// Checks server certificates as the platform does.
		public static SSLSocketFactory getDefault() { return defaultFactory; }

		public virtual Socket createSocket() { return new SSLSocket(new Socket(), null, trustManager, true); }

		public virtual Socket createSocket(string host, int port) { return createSocket(host, port, null, 0); }

		public virtual Socket createSocket(string host, int port, InetAddress localHost, int localPort)
		{
			Socket socket = createSocket();
			socket.bind(new InetSocketAddress(localHost, localPort));
			socket.connect(new InetSocketAddress(host, port), 0);
			return socket;
		}

		// TLS over an already connected socket; autoClose closes that socket with this one.
		public virtual Socket createSocket(Socket s, string host, int port, bool autoClose) { return new SSLSocket(s, host, trustManager, autoClose); }
	}

	// The handshake runs on first use of the stream, as in Java.
	public class SSLSocket : Socket
	{
		private readonly Socket plain;
		private readonly X509TrustManager trustManager;
		private readonly bool autoClose;
		private string host;
		private SslStream stream;

		internal SSLSocket(Socket plain, string host, X509TrustManager trustManager, bool autoClose)
		{
			this.plain = plain;
			this.host = host;
			this.trustManager = trustManager;
			this.autoClose = autoClose;
		}

		public override void bind(SocketAddress bindpoint) { plain.bind(bindpoint); }

		public override void connect(SocketAddress endpoint, int timeout)
		{
			plain.connect(endpoint, timeout);
			host = host ?? ((InetSocketAddress)endpoint).hostName;
		}

		public override void close()
		{
			stream?.Dispose();
			if (autoClose) plain.close();
		}

		internal override void setReadTimeout(int timeout) { plain.setReadTimeout(timeout); }

		internal override bool waitForData(int timeout) { return plain.waitForData(timeout); }

		internal override Stream getStream()
		{
			if (stream == null)
			{
				SslStream ssl = new SslStream(plain.getStream(), true, CheckServer);
				try { ssl.AuthenticateAsClient(host); }
				catch (System.Exception e) when (e is AuthenticationException || e is IOException)
				{
					throw new java.io.IOException("TLS handshake with " + host + " failed: " + e.Message, e);
				}
				stream = ssl;
			}
			return stream;
		}

		private bool CheckServer(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			if (trustManager == null) return errors == SslPolicyErrors.None;
			java.security.cert.X509Certificate[] certificates = chain != null && chain.ChainElements.Count > 0
				? chain.ChainElements.Cast<X509ChainElement>().Select(e => new java.security.cert.X509Certificate(e.Certificate)).ToArray()
				: new[] { new java.security.cert.X509Certificate(new X509Certificate2(certificate)) };
			try
			{
				trustManager.checkServerTrusted(certificates, certificates[0].certificate.PublicKey.Oid.FriendlyName);
				return true;
			}
			catch (java.security.cert.CertificateException)
			{
				return false;
			}
		}
	}
}
