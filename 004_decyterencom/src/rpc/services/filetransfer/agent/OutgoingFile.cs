/*
 * Extends the transfer record with the digesting input stream that the agent reads blocks from,
 * takes the whole-file hash from and closes after the transfer.
 */
namespace de.cyteren.com.rpc.services.filetransfer.agent
{
	using System.Runtime.CompilerServices;

	using global::java.security;

	public class OutgoingFile : TransferringFile
	{
		private DigestInputStream _stream;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(27)]
		public OutgoingFile()
		{
		}

		protected internal virtual void setStream(DigestInputStream stream)
		{
			_stream = stream;
		}

		protected internal virtual DigestInputStream getStream()
		{
			return _stream;
		}
	}
}
