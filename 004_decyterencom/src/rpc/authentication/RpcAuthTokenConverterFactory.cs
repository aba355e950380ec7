/*
 * Supplies a converter whose transport side is fixed to the factory's token type, while its auth
 * side may be any RpcAuthToken subtype, as the wildcard in the signature allows.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.authentication
{
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcAuthTokenConverterFactory
	{
		[Signature("()Lde/cyteren/com/rpc/authentication/RpcAuthTokenConverter<TTransportToken;+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;")]
		RpcAuthTokenConverter getConverter();
	}
}
