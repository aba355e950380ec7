/*
 * Sends an RPC request to a server in the same process, not over a network: the target token's
 * server name selects an executor factory in the shared registry. Both call paths build a fresh
 * executor from that factory, hand it the request, and set the callback token as the request's
 * source before anything runs. The synchronous path runs the executor on the calling thread and
 * returns its result. The asynchronous path submits a RequestExecutionRunnable built on this
 * caller to the thread executor from getThreadExecutor. The executor lives in a field, so
 * preparation must come before execution.
 */
namespace de.cyteren.com.rpc.direct {

    using RpcRequestCallerBase = de.cyteren.com.rpc.client.RpcRequestCallerBase;
    using RpcRequestExecutor = de.cyteren.com.rpc.server.RpcRequestExecutor;
    using RpcRequestExecutorFactory = de.cyteren.com.rpc.server.RpcRequestExecutorFactory;
    using Log = org.apache.commons.logging.Log;
    using LogFactory = org.apache.commons.logging.LogFactory;
    using Executor = java.util.concurrent.Executor;
    using IKVM.Attributes;
    using ikvm.@internal;
    using System.Runtime.CompilerServices;

	[Signature("Lde/cyteren/com/rpc/client/RpcRequestCallerBase<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
    public class DirectRpcRequestCaller : RpcRequestCallerBase {

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Log log;

		[Signature("Lde/cyteren/com/rpc/server/RpcRequestExecutor<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        private RpcRequestExecutor requestExecutor = null;
		/// <summary>
		/// Set once in the constructor and never null, so every request sent through this caller
		/// carries the same source token.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private DirectTransportToken callbackServerToken;

        [LineNumberTable(new byte[]
        {
            159, 179, 232, 54, 231, 75, 134, 208, 135
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DirectRpcRequestCaller(DirectTransportToken transportToken) {
			// A null token is replaced by a new DirectTransportToken, so
			// setCallbackAddressForRequest never sets a null source.
			if (transportToken == null) {
				callbackServerToken = new DirectTransportToken();
			} else {
				callbackServerToken = transportToken;
			}
        }

		[LineNumberTable((ushort)21)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static RpcRequestExecutor accessRequestExecutor(DirectRpcRequestCaller caller) {
			// Lets code outside this instance, such as the runnable built in
			// executeRequestAsynchronously, reach the private executor field.
			return caller.requestExecutor;
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static Log accessLog() {
			return log;
		}

		[LineNumberTable(new byte[]
		{
			30, 113, 135, 102, 136, 108, 113
		})]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void prepareRequestExecutor() {
			// The target token must be a DirectTransportToken; any other token type makes this
			// cast fail.
			DirectTransportToken token = (DirectTransportToken) request.getTargetTransportToken();
			string serverName = token.getServerName();
			DirectRpcRequestExecutorFactoryRegistry registry = 
				DirectRpcRequestExecutorFactoryRegistry.getInstance();
			// An unregistered name throws RpcException here, before a new executor is created or
			// the field changes.
			RpcRequestExecutorFactory executorFactory = registry.lookupExecutorFactoryWithName(serverName);
			// A new executor is made for each call and overwrites the previous one.
			requestExecutor = executorFactory.createRpcRequestExecutor();
			requestExecutor.setRequest(request);
		}

		[LineNumberTable(new byte[]
		{
			42, 113
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void setCallbackAddressForRequest() {
			// Gives the receiving side a token for this caller, so it can address the caller in
			// return.
			request.setSourceTransportToken(callbackServerToken);
		}

		[LineNumberTable(new byte[]
		{
			47, 231, 79, 107
		})]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void executeRequestAsynchronously() {
			RequestExecutionRunnable callback = new RequestExecutionRunnable(this);
			Executor executor = getThreadExecutor();
			// The request runs on a thread from this executor, and this method does not wait for
			// the result.
			executor.execute(callback);
		}

		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			6, 134, 134, 102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void callRequestAsynchronously() {
			// The executor must be prepared before the asynchronous step, because the runnable
			// reads requestExecutor through accessRequestExecutor.
			prepareRequestExecutor();
			setCallbackAddressForRequest();
			executeRequestAsynchronously();
		}

		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			21, 134, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object callRequestSynchronously() {
			prepareRequestExecutor();
			setCallbackAddressForRequest();
			// Runs on the calling thread and returns the executor's result unchanged.
			return this.requestExecutor.executeRequest();
		}

        [LineNumberTable((ushort)23)]
        static DirectRpcRequestCaller() {
            log = LogFactory.getLog(ClassLiteral<DirectRpcRequestCaller>.Value);
        }


    }
}
