/*
 * Gives empty bodies for all five listener callbacks, so a subclass overrides only the events it
 * needs and can be registered through either addEventListener overload.
 */
using System;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener" })]
	public class FiletransferServiceEventListenerHelper : global::java.lang.Object, global::de.cyteren.com.rpc.services.RpcEventListener, global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public FiletransferServiceEventListenerHelper()
		{
		}
		public virtual void onCompletion(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferCompletedEvent @event)
		{
		}
		public virtual void onFailure(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferFailedEvent @event)
		{
		}
		public virtual void onProgress(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferProgressEvent @event)
		{
		}
		// Leaving this empty keeps the rejected flag as the server's denyByDefault setting put it.
		public virtual void onRequest(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferRequestedEvent @event)
		{
		}
		public virtual void onStart(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferStartedEvent @event)
		{
		}
	}
}
