/*
 * Creates executors typed to transport token T. DirectRpcServer's inner factory implements it by
 * returning a new executor on each call.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.server
{
	[Signature("<T::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcRequestExecutorFactory
	{
		[Signature("()Lde/cyteren/com/rpc/server/RpcRequestExecutor<TT;>;")]
		global::de.cyteren.com.rpc.server.RpcRequestExecutor createRpcRequestExecutor();
	}
}
