/*
 * Defines a server's lifecycle. A caller sets a processor registry, optionally enables
 * authentication with a converter, then calls startup and later shutdown, and isRunning reports
 * the current state. runAndWait and runAndReturn are two further ways to run it, and
 * getServerAddress returns the server's transport token.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.server
{
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcServer
	{
		global::de.cyteren.com.rpc.server.RpcProcessorRegistry getRegistry();
		void setRegistry(global::de.cyteren.com.rpc.server.RpcProcessorRegistry rpr);
		/// <summary>
		/// The converter's transport side must be this server's TransportToken type, while its auth
		/// side may be any RpcAuthToken subtype.
		/// </summary>
		[Signature("(Lde/cyteren/com/rpc/authentication/RpcAuthTokenConverter<TTransportToken;+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;)V")]
		void enableAuthentication(global::de.cyteren.com.rpc.authentication.RpcAuthTokenConverter ratc);
		bool isAuthenticationEnabled();
		void disableAuthentication();
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		void startup();
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		void shutdown();
		bool isRunning();
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		void runAndWait();
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		void runAndReturn();
		[Signature("()TTransportToken;")]
		global::de.cyteren.com.rpc.common.RpcTransportToken getServerAddress();
	}
}
