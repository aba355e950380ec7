// Stand-in for Java's java.security.KeyStore and SecureRandom (passed as null by the SSL code) and java.security.cert's X509Certificate (over System's X509Certificate2) and CertificateException.
namespace java.security
{
	public abstract class KeyStore : java.lang.Object { }

	public class SecureRandom : java.lang.Object { }
}

namespace java.security.cert
{
	public class CertificateException : GeneralSecurityException
	{
		public CertificateException(string message) : base(message) { }
	}

	public class X509Certificate : java.lang.Object
	{
		internal readonly global::System.Security.Cryptography.X509Certificates.X509Certificate2 certificate;
		internal X509Certificate(global::System.Security.Cryptography.X509Certificates.X509Certificate2 certificate) { this.certificate = certificate; }
	}
}
