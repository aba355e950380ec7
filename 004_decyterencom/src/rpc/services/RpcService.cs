/*
 * A named service on the server side. It exposes a processor implementing I, returns from
 * getInterface a class bounded to a supertype of I, and manages listeners of type L.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.services
{
	[Signature("<I:Ljava/lang/Object;L::Lde/cyteren/com/rpc/services/RpcEventListener;>Ljava/lang/Object;")]
	public interface RpcService
	{
		string getName();
		[Signature("()TI;")]
		object getProcessor();
		[Signature("()Ljava/lang/Class<-TI;>;")]
		global::java.lang.Class getInterface();
		[Signature("(TL;)Z")]
		bool addEventListener(global::de.cyteren.com.rpc.services.RpcEventListener rel);
		[Signature("(TL;)Z")]
		bool removeEventListener(global::de.cyteren.com.rpc.services.RpcEventListener rel);
	}
}
