/*
 * Creates RpcRequestCaller instances whose transport token type matches the factory's T, as its
 * generic signature states.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.client
{
	[Signature("<T::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcRequestCallerFactory
	{
		[Signature("()Lde/cyteren/com/rpc/client/RpcRequestCaller<TT;>;")]
		global::de.cyteren.com.rpc.client.RpcRequestCaller createRpcRequestCaller();
	}
}
