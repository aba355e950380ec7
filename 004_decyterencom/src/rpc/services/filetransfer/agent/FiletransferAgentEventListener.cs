/*
 * Receives an agent's file transfer lifecycle events: start, progress, completion and failure.
 * Each event has its own type from the agent package.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.services.filetransfer.agent
{
	[Implements(new string[] { "de.cyteren.com.rpc.services.RpcEventListener" })]
	public interface FiletransferAgentEventListener : global::de.cyteren.com.rpc.services.RpcEventListener
	{
		void onStart(global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferStartedEvent fse);
		void onProgress(global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferProgressEvent fpe);
		void onCompletion(global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferCompletedEvent fce);
		void onFailure(global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedEvent ffe);
	}
}
