/*
 * Carries the IncomingFile of a transfer that was accepted and set up, handed to onStart
 * listeners. When it is sent, the file already has its temporary file, digests and open stream,
 * and is registered for sendBlock.
 */
using System;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.services.RpcEvent" })]
	public class FiletransferStartedEvent : global::java.lang.Object, global::de.cyteren.com.rpc.services.RpcEvent
	{
		// Set once in the constructor; it holds the server's own IncomingFile object, so later
		// changes to it are visible through getFile.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private readonly global::de.cyteren.com.rpc.services.filetransfer.service.IncomingFile @_file;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 172, 104, 103 })]
		public FiletransferStartedEvent(global::de.cyteren.com.rpc.services.filetransfer.service.IncomingFile file)
		{
			this._file = file;
		}
		public virtual global::de.cyteren.com.rpc.services.filetransfer.service.IncomingFile getFile()
		{
			return this._file;
		}
	}
}
