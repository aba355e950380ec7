namespace org.apache.commons.httpclient.contrib.ssl
{
	using IKVM.Attributes;
	using java.security;
	using java.security.cert;
	using javax.net.ssl;

	/// <summary>
	/// Trust manager of the "easy" SSL socket factory: it accepts every server certificate chain,
	/// self-signed ones included, so the connection is encrypted but the server is not verified.
	/// </summary>
	[Implements(new string[] { "javax.net.ssl.X509TrustManager" })]
	public class EasyX509TrustManager : java.lang.Object, X509TrustManager
	{
		/// <summary>
		/// The key store is not consulted, since no chain is refused.
		/// </summary>
		public EasyX509TrustManager(KeyStore keystore)
		{
		}

		public virtual void checkServerTrusted(X509Certificate[] certificates, string authType)
		{
		}
	}
}
