// Stand-in for Java's java.security.MessageDigest, DigestInputStream and DigestOutputStream (over System.Security.Cryptography.HashAlgorithm).
using System.Security.Cryptography;

namespace java.security
{
	public class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException(string message) : base(message) { }
	}

	public class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException(string message) : base(message) { }
	}

	public class MessageDigest : java.lang.Object
	{
		private readonly string algorithm;
		private readonly HashAlgorithm hash;
		private MessageDigest(string algorithm, HashAlgorithm hash) { this.algorithm = algorithm; this.hash = hash; }

		// Names as in Java ("MD5", "SHA" = "SHA-1", "SHA-256", ...), any case, resolved by .NET's CryptoConfig.
		public static MessageDigest getInstance(string algorithm)
		{
			if (algorithm == null) throw new java.lang.NullPointerException("null algorithm name");
			string name = string.Equals(algorithm, "SHA-1", System.StringComparison.OrdinalIgnoreCase) ? "SHA1" : algorithm;
			if (!(CryptoConfig.CreateFromName(name) is HashAlgorithm hash)) throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
			return new MessageDigest(algorithm, hash);
		}

		public string getAlgorithm() { return algorithm; }
		public virtual void update(byte input) { update(new[] { input }, 0, 1); }
		public virtual void update(byte[] input, int offset, int len) { hash.TransformBlock(input, offset, len, null, 0); }
		public virtual void update(byte[] input) { update(input, 0, input.Length); }

		// Finishes the hash and starts afresh for the next use.
		public virtual byte[] digest()
		{
			hash.TransformFinalBlock(new byte[0], 0, 0);
			byte[] result = hash.Hash;
			hash.Initialize();
			return result;
		}

		public virtual byte[] digest(byte[] input)
		{
			update(input);
			return digest();
		}

	}

	/// <summary>
	/// Always digests what it reads, unlike Java's DigestInputStream, which also has on(boolean) to
	/// pause digesting and setMessageDigest to swap the digest.
	/// </summary>
	public class DigestInputStream : java.io.FilterInputStream
	{
		protected internal MessageDigest digest;
		public DigestInputStream(java.io.InputStream stream, MessageDigest digest) : base(stream) { this.digest = digest; }
		public virtual MessageDigest getMessageDigest() { return digest; }
		public override int read()
		{
			int b = @in.read();
			if (b >= 0) digest.update((byte)b);
			return b;
		}
		public override int read(byte[] b, int off, int len)
		{
			int count = @in.read(b, off, len);
			if (count > 0) digest.update(b, off, count);
			return count;
		}
	}

	/// <summary>
	/// Always digests what it writes, unlike Java's DigestOutputStream, which also has on(boolean)
	/// and setMessageDigest.
	/// </summary>
	public class DigestOutputStream : java.io.FilterOutputStream
	{
		protected internal MessageDigest digest;
		public DigestOutputStream(java.io.OutputStream stream, MessageDigest digest) : base(stream) { this.digest = digest; }
		public virtual MessageDigest getMessageDigest() { return digest; }
		public override void write(int b)
		{
			digest.update((byte)b);
			@out.write(b);
		}
		public override void write(byte[] b, int off, int len)
		{
			digest.update(b, off, len);
			@out.write(b, off, len);
		}
	}
}
