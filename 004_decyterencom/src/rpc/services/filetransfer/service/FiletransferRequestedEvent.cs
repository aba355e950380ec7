/*
 * Event for an incoming transfer request, carrying the file and a rejection flag. The flag is the
 * only value any holder of the event can change, so a listener can mark the request rejected for
 * whoever reads it later.
 */
using System;
using ikvm.@internal;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	[global::IKVM.Attributes.Implements(new string[] {"de.cyteren.com.rpc.services.RpcEvent"})]
	public class FiletransferRequestedEvent : java.lang.Object, de.cyteren.com.rpc.services.RpcEvent
	{
		private bool transferRejected;
		private IncomingFile file;

		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 174, 232, 59, 231, 70, 103})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FiletransferRequestedEvent(IncomingFile file)
		{
			// Starts unrejected; only an explicit setTransferRejected(true) changes that.
			transferRejected = false;
			this.file = file;
		}

		public virtual IncomingFile getFile()
		{
			return file;
		}

		public virtual bool isTransferRejected()
		{
			return transferRejected;
		}

		public virtual void setTransferRejected(bool transferRejected)
		{
			this.transferRejected = transferRejected;
		}
	}
}
