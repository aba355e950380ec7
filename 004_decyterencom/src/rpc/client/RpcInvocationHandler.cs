/*
 * Turns calls on a dynamic proxy of a remote interface into RPC requests. The constructor sets a
 * prefix, a target transport token, a caller factory and the interface type once. For each method
 * not declared on Object, invoke takes a caller from the factory and gives it a configuration for
 * the interface and method. It then builds a request from an identifier, the arguments and the
 * token, and returns whatever the caller's callRequest yields.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.lang.reflect;

namespace de.cyteren.com.rpc.client
{
	[Implements(new string[] { "java.lang.reflect.InvocationHandler" })]
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Ljava/lang/reflect/InvocationHandler;")]
	[Modifiers(Modifiers.Super)]
	internal sealed class RpcInvocationHandler : Object, InvocationHandler
	{
		[Signature("TTransportToken;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string prefix;

		[Signature("Lde/cyteren/com/rpc/client/RpcRequestCallerFactory<TTransportToken;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private RpcRequestCallerFactory callerFactory;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/lang/Class<*>;")]
		private Class rpcInterfaceType;

		[SpecialName]
		private static CallerID callerId;

		[Signature("(Ljava/lang/String;TTransportToken;Lde/cyteren/com/rpc/client/RpcRequestCallerFactory<TTransportToken;>;Ljava/lang/Class<*>;)V")]
		[LineNumberTable(new byte[] { 159, 161, 104, 103, 103, 103, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RpcInvocationHandler(string prefix, de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken, RpcRequestCallerFactory callerFactory, Class rpcInterfaceType)
		{
			this.targetTransportToken = targetTransportToken;
			this.prefix = prefix;
			this.callerFactory = callerFactory;
			this.rpcInterfaceType = rpcInterfaceType;
		}

		[LineNumberTable(new byte[] { 159, 177, 149, 176, 140, 109, 135, 115, 110, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.lang.Throwable" })]
		public object invoke(object proxy, Method method, object[] args)
		{
			// Methods declared on Object never become remote requests: a proxy equals only itself,
			// and the other methods are answered by this handler.
			if (method.getDeclaringClass().equals(ClassLiteral<Object>.Value))
			{
				if (method.getName() == "Equals")
				{
					return Boolean.valueOf(proxy == args[0]);
				}
				// Other Object methods run reflectively on the handler itself, not on the proxy,
				// so their results describe this handler.
				return method.invoke(this, args, getCallerId());
			}
			else
			{
				// A caller is requested on every call and receives its configuration and request
				// before callRequest runs.
				RpcRequestCaller requestCaller = callerFactory.createRpcRequestCaller();
				RpcCallConfiguration callConfiguration = new RpcCallConfiguration(rpcInterfaceType, method);
				requestCaller.setCallConfiguration(callConfiguration);

				// Uses the server-side registry's computeIdentifier, so the identifier is derived
				// from the same inputs in the same way.
				string identifier = de.cyteren.com.rpc.server.RpcProcessorRegistry.computeIdentifier(prefix, rpcInterfaceType, method);

				de.cyteren.com.rpc.common.RpcRequest request = de.cyteren.com.rpc.common.RpcRequest.
						createRequestWithTarget(identifier, args, targetTransportToken);
				requestCaller.setRequest(request);
				return requestCaller.callRequest();
			}
		}

		// Creates one CallerIdImpl on first use and returns that same instance afterwards.
		[SpecialName]
		private static CallerID getCallerId()
		{
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}

		private sealed class CallerIdImpl : CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
