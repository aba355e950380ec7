/*
 * Receives the service side's file transfer events: the same events as the agent listener, plus
 * onRequest for an incoming transfer request. Its event types come from the service package, so
 * they are distinct classes from the agent types even where the names match.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.services.filetransfer.service
{
	[Implements(new string[] { "de.cyteren.com.rpc.services.RpcEventListener" })]
	public interface FiletransferServiceEventListener : global::de.cyteren.com.rpc.services.RpcEventListener
	{
		void onCompletion(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferCompletedEvent fce);
		void onFailure(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferFailedEvent ffe);
		void onRequest(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferRequestedEvent fre);
		void onStart(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferStartedEvent fse);
		void onProgress(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferProgressEvent fpe);
	}
}
