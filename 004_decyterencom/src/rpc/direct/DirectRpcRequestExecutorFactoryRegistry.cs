/*
 * Keeps a process-wide map from server name to the executor factory that serves requests for that
 * name, so in-process callers can reach a server by name. One instance is built in the static
 * constructor and returned by getInstance. Lookup, registration and removal are each a single
 * atomic ConcurrentHashMap call, so they can run concurrently from different threads. Each
 * operation reports failure by throwing an RpcException with its own code, not by returning a
 * flag.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.direct
{
    
    using RpcRequestExecutorFactory = de.cyteren.com.rpc.server.RpcRequestExecutorFactory;
	using ConcurrentHashMap = java.util.concurrent.ConcurrentHashMap;
    using ConcurrentMap = java.util.concurrent.ConcurrentMap;
    public class DirectRpcRequestExecutorFactoryRegistry : java.lang.Object
    {
		/// <summary>
		/// ConcurrentHashMap rejects null keys and values, so a null server name or factory throws
		/// NullPointerException in any of these methods.
		/// </summary>
		[Signature("Ljava/util/concurrent/ConcurrentMap<Ljava/lang/String;Lde/cyteren/com/rpc/server/RpcRequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;>;")]
		private ConcurrentMap serverNameToExecutor;

		[Modifiers(Modifiers.Static | Modifiers.Private | Modifiers.Final)]
		private static DirectRpcRequestExecutorFactoryRegistry singletonInstance;

		/// <summary>
		/// Never null after class initialisation, because the static constructor sets it.
		/// </summary>
		internal static DirectRpcRequestExecutorFactoryRegistry getInstance() {
			return singletonInstance;
		}

		[LineNumberTable(new byte[]
		{
			159, 188, 146, 134, 223, 21
		})]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[Signature("(Ljava/lang/String;)Lde/cyteren/com/rpc/server/RpcRequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual RpcRequestExecutorFactory lookupExecutorFactoryWithName(string serverName) {
			RpcRequestExecutorFactory executorFactory = (RpcRequestExecutorFactory) serverNameToExecutor.get(serverName);
			if (executorFactory == null) {
				// The lookup does not wait for registration; a name that is not yet present fails
				// at once.
				throw new RpcException(RpcException.Codes.Client.DIRECT_SERVER_NOT_REGISTERED, "A server with the name " + serverName + " is not available.");
			}
			return executorFactory;
		}

		[LineNumberTable(new byte[]
		{
			159, 158, 232, 76
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DirectRpcRequestExecutorFactoryRegistry() {
			this.serverNameToExecutor = new ConcurrentHashMap();
		}

		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			159, 175, 179, 134, 191, 21
		})]
		[Signature("(Lde/cyteren/com/rpc/server/RpcRequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;Ljava/lang/String;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void registerExecutorFactoryWithName(RpcRequestExecutorFactory executorFactory, string serverName) {
			// putIfAbsent returns null only when the name was free. For example, if two servers
			// register "calc", the first gets null and is stored, while the second gets the first
			// factory back and throws, leaving the first registration in place.
			RpcRequestExecutorFactory presentExecutorFactory = (RpcRequestExecutorFactory) this.serverNameToExecutor.putIfAbsent(serverName, executorFactory);
			if (presentExecutorFactory != null) {
				throw new RpcException(RpcException.Codes.Server.DIRECT_SERVER_ALREADY_REGISTERED, "A server with the name " + serverName + " is already registered.");
			}
		}

		[Signature("(Lde/cyteren/com/rpc/server/RpcRequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;Ljava/lang/String;)V")]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			10, 142, 134, 191, 21
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void unregisterExecutorFactoryWithName(RpcRequestExecutorFactory executorFactory, string serverName) {
			// The entry is removed only while the name still maps to this factory. If the name is
			// unknown, or another factory now holds it, the call returns false and throws, and the
			// existing entry stays.
			bool didDelete = this.serverNameToExecutor.remove(serverName, executorFactory);
			if (!didDelete) {
				throw new RpcException(RpcException.Codes.Server.DIRECT_SERVER_NOT_REGISTERED, "A server with the name " + serverName + " has not been registered.");
			}
		}

		[LineNumberTable(20)]
		static DirectRpcRequestExecutorFactoryRegistry() {
			// Built once when the class is initialised; every getInstance call returns this same
			// object.
			singletonInstance = new DirectRpcRequestExecutorFactoryRegistry();
		}
	}
}
