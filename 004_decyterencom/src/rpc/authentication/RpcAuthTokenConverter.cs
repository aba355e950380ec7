/*
 * Converts in both directions between a transport-level token and an authentication token. It also
 * reports both concrete classes, so callers can check or pick a converter by type before
 * converting.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.authentication
{
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;AuthToken::Lde/cyteren/com/rpc/authentication/RpcAuthToken;>Ljava/lang/Object;")]
	public interface RpcAuthTokenConverter
	{
		/// <summary>
		/// The two convert overloads are chosen by the static type of the argument, so a null
		/// literal needs a cast to pick one.
		/// </summary>
		[Signature("(TTransportToken;)TAuthToken;")]
		RpcAuthToken convert(global::de.cyteren.com.rpc.common.RpcTransportToken rtt);
		[Signature("(TAuthToken;)TTransportToken;")]
		global::de.cyteren.com.rpc.common.RpcTransportToken convert(RpcAuthToken rat);
		[Signature("()Ljava/lang/Class<TTransportToken;>;")]
		global::java.lang.Class getTransportType();
		[Signature("()Ljava/lang/Class<TAuthToken;>;")]
		global::java.lang.Class getAuthType();
	}
}
