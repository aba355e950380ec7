/*
 * Keeps per-transfer state for a file being received: a random id, a DigestOutputStream, an auth
 * token and a block counter. The id is fixed at construction. The stream, token and block number
 * start unset (null, null, 0) and change only through protected-internal setters, while the id and
 * token can be read publicly.
 */
namespace de.cyteren.com.rpc.services.filetransfer.service
{
	public class IncomingFile : TransferringFile
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string _uuid;
		private java.security.DigestOutputStream _stream;
		private de.cyteren.com.rpc.authentication.RpcAuthToken authToken;
		/// <summary>
		/// Stays 0 until setBlockNumber is called; nothing in this class increments it.
		/// </summary>
		private int blockNumber;

		protected internal virtual java.security.DigestOutputStream getStream()
		{
			return _stream;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 182, 104, 112})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IncomingFile()
		{
			// randomUUID yields a random UUID, and toString renders it as a 36-character
			// hyphenated string, so each instance gets a distinct id without any coordination.
			_uuid = java.util.UUID.randomUUID().toString();
		}

		protected internal virtual void setAuthToken(de.cyteren.com.rpc.authentication.RpcAuthToken authToken)
		{
			this.authToken = authToken;
		}

		protected internal virtual void setStream(java.security.DigestOutputStream stream)
		{
			_stream = stream;
		}

		public virtual string getId()
		{
			return _uuid;
		}

		public virtual de.cyteren.com.rpc.authentication.RpcAuthToken getAuthToken()
		{
			return authToken;
		}

		protected internal virtual int getBlockNumber()
		{
			return blockNumber;
		}

		protected internal virtual void setBlockNumber(int blockNumber)
		{
			this.blockNumber = blockNumber;
		}
	}
}
