/*
 * Runs one request on the server. An executor receives a request, the processor registry and an
 * auth token converter, then executeRequest runs the request and returns its result.
 * convertExceptionToRpcException maps other exceptions to the RpcException type that
 * executeRequest is declared to throw.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.server
{
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcRequestExecutor
	{
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		object executeRequest();
		[Signature("(Lde/cyteren/com/rpc/common/RpcRequest<TTransportToken;>;)V")]
		void setRequest(global::de.cyteren.com.rpc.common.RpcRequest rr);
		void setProcessorRegistry(global::de.cyteren.com.rpc.server.RpcProcessorRegistry rpr);
		/// <summary>
		/// The converter's wildcards accept any transport and auth token subtypes, which is looser
		/// than the executor's own TransportToken parameter.
		/// </summary>
		[Signature("(Lde/cyteren/com/rpc/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;)V")]
		void setAuthTokenConverter(global::de.cyteren.com.rpc.authentication.RpcAuthTokenConverter ratc);
		global::de.cyteren.com.rpc.RpcException convertExceptionToRpcException(global::java.lang.Exception e);
	}
}
