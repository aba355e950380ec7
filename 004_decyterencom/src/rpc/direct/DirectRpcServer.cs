/*
 * Runs an in-process RPC server that is reached by name rather than by network address. Starting
 * it registers its own request executor factory under its server name in the registry returned by
 * DirectRpcRequestExecutorFactoryRegistry.getInstance(), and shutting down unregisters that same
 * pair. getServerAddress wraps the same name in a DirectTransportToken. The inner factory keeps a
 * reference back to its server, and static accessors expose the inherited processor registry and
 * auth token converter to code that holds a server reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.direct
{
	[Signature("Lde/cyteren/com/rpc/server/RpcServerBase<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
	public partial class DirectRpcServer : global::de.cyteren.com.rpc.server.RpcServerBase
	{
		/// <summary>
		/// The body is empty. Calling it makes the runtime run the static constructor below, which
		/// in turn initializes RpcServerBase, before first real use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void triggerStaticInitializer()
		{}
		
		/// <summary>
		/// The constructor is private, so instances come only from createWithServerName. Each
		/// server gets one factory instance, created here and reused for both registration and
		/// unregistration.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 1, 232, 54, 237, 75, 103 })]
		private DirectRpcServer(string name)
		{
			requestExecutorFactory = new DirectRpcServer.DirectRpcRequestExecutorFactory(this, null);
			serverName = name;
		}
		
		/// <summary>
		/// An RpcException thrown by the registry passes up through startupImpl to the caller of
		/// startup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 18, 134, 114 })]
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void registerRequestExecutorFactory()
		{
			DirectRpcRequestExecutorFactoryRegistry directRpcRequestExecutorFactoryRegistry = DirectRpcRequestExecutorFactoryRegistry.getInstance();
			directRpcRequestExecutorFactoryRegistry.registerExecutorFactoryWithName(this.requestExecutorFactory, this.serverName);
		}
		
		/// <summary>
		/// Passes the same factory instance and name that registration used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 36, 134, 114 })]
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void unregisterRequestExecutorFactory()
		{
			DirectRpcRequestExecutorFactoryRegistry directRpcRequestExecutorFactoryRegistry = DirectRpcRequestExecutorFactoryRegistry.getInstance();
			directRpcRequestExecutorFactoryRegistry.unregisterExecutorFactoryWithName(this.requestExecutorFactory, this.serverName);
		}
		
		/// <summary>
		/// Builds a new token on each call. For example, createWithServerName("alpha") yields a
		/// server whose tokens hold "alpha".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(98)]
		public virtual DirectTransportToken getServerAddress()
		{
			return new DirectTransportToken(this.serverName);
		}
		
		/// <summary>
		/// Only constructs the server. The registry entry is made later, when startupImpl runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(47)]
		public static DirectRpcServer createWithServerName(string serverName)
		{
			return new DirectRpcServer(serverName);
		}
		
		/// <summary>
		/// Overrides the base class's startup hook; for this server, starting consists only of the
		/// registration by name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 13, 102 })]
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		protected internal override void startupImpl()
		{
			this.registerRequestExecutorFactory();
		}
		
		/// <summary>
		/// Undoes startupImpl by unregistering the same factory and name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 31, 102 })]
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		protected internal override void shutdownImpl()
		{
			this.unregisterRequestExecutorFactory();
		}
		
		/// <summary>
		/// Satisfies the base class's RpcTransportToken return type by forwarding to the typed
		/// getServerAddress, so both views return the same kind of DirectTransportToken.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(17)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[NameSig("getServerAddress", "()Lde.cyteren.com.rpc.common.RpcTransportToken;")]
		[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
		public override global::de.cyteren.com.rpc.common.RpcTransportToken getServerAddressBridge()
		{
			return this.getServerAddress();
		}
		
		/// <summary>
		/// Reads the given server's inherited processorRegistry at call time, not a value captured
		/// earlier.
		/// </summary>
		[LineNumberTable(17)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static global::de.cyteren.com.rpc.server.RpcProcessorRegistry accessProcessorRegistry(DirectRpcServer server)
		{
			return server.processorRegistry;
		}
		
		/// <summary>
		/// Reads the given server's current authTokenConverter at call time rather than a value
		/// captured earlier.
		/// </summary>
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(17)]
		internal static global::de.cyteren.com.rpc.authentication.RpcAuthTokenConverter accessAuthTokenConverter(DirectRpcServer server)
		{
			return server.authTokenConverter;
		}
		
		/// <summary>
		/// Runs RpcServerBase's static initialization first, so the base class's static state
		/// exists before any DirectRpcServer member is used.
		/// </summary>
		[HideFromJava]
		static DirectRpcServer()
		{
			global::de.cyteren.com.rpc.server.RpcServerBase.triggerStaticInitializer();
		}
		
		/// <summary>
		/// Serves only as an extra constructor parameter type for reaching the factory's private
		/// constructor. It cannot be instantiated, because its constructor throws.
		/// </summary>
		[Modifiers(Modifiers.Super | Modifiers.Synthetic)]
		[EnclosingMethod("de.cyteren.com.rpc.direct.DirectRpcServer", null, null)]
		[InnerClass(null, Modifiers.Static | Modifiers.Synthetic)]
		[SourceFile("DirectRpcServer.java")]
		internal sealed class SyntheticAccess : object
		{
			
			internal SyntheticAccess()
			{
				throw null;
			}
		}
		
		[InnerClass(null, Modifiers.Private)]
		[SourceFile("DirectRpcServer.java")]
		[Implements(new string[] { "de.cyteren.com.rpc.server.RpcRequestExecutorFactory" })]
		[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/RpcRequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		internal sealed partial class DirectRpcRequestExecutorFactory : object, global::de.cyteren.com.rpc.server.RpcRequestExecutorFactory
		{
			// The only call in this class passes null for access. The argument is ignored, and the
			// call forwards to the private constructor.
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(27)]
			[Modifiers(Modifiers.Synthetic)]
			internal DirectRpcRequestExecutorFactory(DirectRpcServer server, DirectRpcServer.SyntheticAccess access)
				: this(server)
			{
			}
		
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(27)]
			private DirectRpcRequestExecutorFactory(DirectRpcServer server)
			{
				this.server = server;
			}
		
			// Each call forces DirectRpcRequestExecutor's static initialization and then creates a
			// new executor with this factory as its argument, so no executor object is reused
			// between calls.
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(31)]
			[Signature("()Lde/cyteren/com/rpc/server/RpcRequestExecutor<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
			public global::de.cyteren.com.rpc.server.RpcRequestExecutor createRpcRequestExecutor()
			{
				DirectRpcRequestExecutor.triggerStaticInitializer();
				return new DirectRpcRequestExecutor(this);
			}
		}
	}
}
