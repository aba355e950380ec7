/*
 * Gives the client a handle on a remote service interface I. It reports I's class, receives a
 * proxy implementing I, and adds or removes listeners of type L, each returning a boolean result.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.services
{
	[Signature("<I:Ljava/lang/Object;L::Lde/cyteren/com/rpc/services/RpcEventListener;>Ljava/lang/Object;")]
	public interface RpcAgent
	{
		[Signature("()Ljava/lang/Class<TI;>;")]
		global::java.lang.Class getProcessorType();
		[Signature("(TI;)V")]
		void setProxy(object proxy);
		[Signature("(TL;)Z")]
		bool addEventListener(global::de.cyteren.com.rpc.services.RpcEventListener rel);
		[Signature("(TL;)Z")]
		bool removeEventListener(global::de.cyteren.com.rpc.services.RpcEventListener rel);
	}
}
