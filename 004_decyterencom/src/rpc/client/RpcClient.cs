/*
 * Sets out a client for remote procedure calls. It holds a default server transport token and a
 * default auth token, accepts converters between the two token kinds, and builds typed proxies or
 * agents for a remote interface. The createRpcProxy and createRpcAgent overloads differ in how the
 * target is given: an explicit transport token, an auth token, or neither. Overloads without a
 * token have only the client's stored defaults to go by, so they depend on what the setters
 * stored.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.client
{
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcClient
	{
		/// <summary>
		/// This is the only default accessor declared to throw RpcException, so callers of this
		/// getter must handle it.
		/// </summary>
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("()TTransportToken;")]
		global::de.cyteren.com.rpc.common.RpcTransportToken getDefaultServerTransportToken();
		[Signature("(TTransportToken;)V")]
		void setDefaultServerTransportToken(global::de.cyteren.com.rpc.common.RpcTransportToken defaultServerTransportToken);
		global::de.cyteren.com.rpc.authentication.RpcAuthToken getDefaultServerAuthToken();
		void setDefaultServerAuthToken(global::de.cyteren.com.rpc.authentication.RpcAuthToken defaultServerAuthToken);
		/// <summary>
		/// The generic signature ties the converter's transport side to this client's
		/// TransportToken parameter, while its auth side is a per-call type parameter, so one
		/// client can take converters for several auth token kinds.
		/// </summary>
		[Signature("<AuthToken::Lde/cyteren/com/rpc/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/authentication/RpcAuthTokenConverter<TTransportToken;TAuthToken;>;)V")]
		void registerAuthTokenConverter(global::de.cyteren.com.rpc.authentication.RpcAuthTokenConverter converter);
		[Signature("<AuthToken::Lde/cyteren/com/rpc/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/authentication/RpcAuthTokenConverter<TTransportToken;TAuthToken;>;)V")]
		void unregisterAuthTokenConverter(global::de.cyteren.com.rpc.authentication.RpcAuthTokenConverter converter);
		/// <summary>
		/// The result is typed as object but, by the signature, implements rpcInterface, so callers
		/// cast it to that interface. IllegalArgumentException is declared alongside RpcException
		/// for arguments an implementation rejects.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TTransportToken;)TRpcInterface;")]
		object createRpcProxy(global::java.lang.Class rpcInterface, global::de.cyteren.com.rpc.common.RpcTransportToken transportToken);
		/// <summary>
		/// Takes an auth token instead of a transport token; the compiler picks between the two
		/// overloads by the argument's static type.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[Signature("<RpcInterface:Ljava/lang/Object;AuthToken::Lde/cyteren/com/rpc/authentication/RpcAuthToken;>(Ljava/lang/Class<TRpcInterface;>;TAuthToken;)TRpcInterface;")]
		object createRpcProxy(global::java.lang.Class rpcInterface, global::de.cyteren.com.rpc.authentication.RpcAuthToken authToken);
		[ThrowsAttribute(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;)TRpcInterface;")]
		object createRpcProxy(global::java.lang.Class rpcInterface);
		/// <summary>
		/// The signature bounds the agent class to an RpcAgent over the same RpcInterface, so the
		/// returned agent is typed for the service named by serviceName. The result needs a cast to
		/// agentClass.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[Signature("<RpcInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInterface;*>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;TTransportToken;)TX;")]
		global::de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string serviceName, global::java.lang.Class agentClass, global::de.cyteren.com.rpc.common.RpcTransportToken transportToken);
		[ThrowsAttribute(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[Signature("<RpcInterface:Ljava/lang/Object;Agent::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInterface;*>;AuthToken::Lde/cyteren/com/rpc/authentication/RpcAuthToken;>(Ljava/lang/String;Ljava/lang/Class<TAgent;>;TAuthToken;)TAgent;")]
		global::de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string serviceName, global::java.lang.Class agentClass, global::de.cyteren.com.rpc.authentication.RpcAuthToken authToken);
		/// <summary>
		/// No token is given here, so the agent's target can come only from the client's defaults.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[Signature("<RpcInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInterface;*>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;)TX;")]
		global::de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string serviceName, global::java.lang.Class agentClass);
	}
}
