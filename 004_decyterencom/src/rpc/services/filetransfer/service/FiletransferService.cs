/*
 * Wraps one FiletransferServerImpl under a service name so it can be registered as an RpcService.
 * The constructor builds the server with its own timer, and listener and processor calls are
 * forwarded to that server. The typed overloads and the untyped RpcService ones reach the same
 * server, the untyped listener overloads after a cast.
 */
using System;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/services/RpcService<Lde/cyteren/com/rpc/services/filetransfer/RpcFiletransfer;Lde/cyteren/com/rpc/services/filetransfer/service/FiletransferServiceEventListener;>;")]
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.services.RpcService" })]
	public class FiletransferService : global::java.lang.Object, global::de.cyteren.com.rpc.services.RpcService
	{
		// Fixed at construction and returned by getName.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final)]
		public string _name;
		// Created by the constructor; it handles the RPC calls and also holds the listener list.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final)]
		public global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl _server;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(101)]
		public virtual bool removeEventListener(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener listener)
		{
			return this._server.removeEventListener(listener);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(91)]
		public virtual bool addEventListener(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener listener)
		{
			return this._server.addEventListener(listener);
		}
		// The object exposed to RPC clients: the server itself, typed as RpcFiletransfer.
		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFiletransfer getProcessor()
		{
			return this._server;
		}
		// Passing a null timer makes the server create its own daemon timer with an hourly purge
		// task, so each service instance runs its own timer thread; timeout is the idle period in
		// milliseconds for every transfer.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 99, 104, 103, 110 })]
		public FiletransferService(string name, bool denyByDefault, long timeout)
		{
			this._name = name;
			this._server = new global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl(denyByDefault, timeout, null);
		}
		public virtual string getName()
		{
			return this._name;
		}
		// Returns the class object of RpcFiletransfer, the interface that getProcessor's result
		// implements.
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<Lde/cyteren/com/rpc/services/filetransfer/RpcFiletransfer;>;")]
		public virtual global::java.lang.Class getInterface()
		{
			return global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.services.filetransfer.RpcFiletransfer>.Value;
		}
		// Untyped overload for RpcService; a listener that is not a
		// FiletransferServiceEventListener makes the cast throw ClassCastException, as in
		// addEventListener below.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge),  global::IKVM.Attributes.LineNumberTable(28), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual bool removeEventListener(global::de.cyteren.com.rpc.services.RpcEventListener listener)
		{
			return this.removeEventListener((global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener)listener);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge),  global::IKVM.Attributes.LineNumberTable(28)]
		public virtual bool addEventListener(global::de.cyteren.com.rpc.services.RpcEventListener listener)
		{
			return this.addEventListener((global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener)listener);
		}
		// Returns the processor as a plain object for the untyped getProcessor below.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(28)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never),  global::IKVM.Attributes.NameSig("getProcessor", "()Ljava.lang.Object;")]
		public virtual object getProcessorObject()
		{
			return this.getProcessor();
		}
		// Explicit RpcService.getProcessor, hidden from Java callers, which goes through
		// getProcessorObject to the same server.
		[global::IKVM.Attributes.HideFromJava]
		object global::de.cyteren.com.rpc.services.RpcService.getProcessor()
		{
			return this.getProcessorObject();
		}
	}
}
