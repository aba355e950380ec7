/*
 * Carries out one client call. A caller is given a call configuration and a request, then
 * callRequest returns the result, and that call is declared to throw any Throwable.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.client
{
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcRequestCaller
	{
		void setCallConfiguration(global::de.cyteren.com.rpc.client.RpcCallConfiguration rcc);
		[Signature("(Lde/cyteren/com/rpc/common/RpcRequest<TTransportToken;>;)V")]
		void setRequest(global::de.cyteren.com.rpc.common.RpcRequest rr);
		[ThrowsAttribute(new string[] { "java.lang.Throwable" })]
		object callRequest();
	}
}
