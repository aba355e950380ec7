/*
 * Derives the settings for one remote call from annotations found on the procedure or its
 * interface: timeout, asynchronous mode and value translation. The constructor first sets
 * defaults. Each setter then overwrites its field only when ReflectionUtils.findRpcAnnotation
 * returns an annotation. Last, the return type check uses the asynchronous flag that is now final.
 * The internal getters expose the method's generic parameter and return types and its declared
 * exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang.reflect;
using Object = java.lang.Object;
using Type = java.lang.reflect.Type;
namespace de.cyteren.com.rpc.client
{
	public class RpcCallConfiguration : Object
	{
		/// <summary>
		/// Defaults to 30000 and changes only when an RpcTimeout annotation is found.
		/// </summary>
		private long timeout;

		private bool asynchronous;

		private bool valueTranslation;

		private Method rpcProcedure;

		/// <summary>
		/// When no annotation is found, the default from the constructor stays in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			34,
			119,
			134,
			140
		})]
		[Signature("(Ljava/lang/Class<*>;)V")]
		private void setTimeoutForCall(java.lang.Class rpcInterface)
		{
			// Which of the interface or the method wins when both carry the annotation is left to
			// findRpcAnnotation.
			RpcTimeout rpcTimeout = (RpcTimeout)ReflectionUtils.findRpcAnnotation(ClassLiteral<RpcTimeout>.Value, rpcInterface, this.rpcProcedure);
			if (rpcTimeout != null)
			{
				this.timeout = rpcTimeout.value();
			}
		}

		[LineNumberTable(new byte[]
		{
			24,
			151,
			134,
			140
		})]
		[Signature("(Ljava/lang/Class<*>;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void setAsynchronousForCall(java.lang.Class rpcInterface)
		{
			RpcAsynchronous rpcAsynchronous = (RpcAsynchronous)ReflectionUtils.findRpcAnnotation(ClassLiteral<RpcAsynchronous>.Value, rpcInterface, this.rpcProcedure);
			if (rpcAsynchronous != null)
			{
				this.asynchronous = rpcAsynchronous.value();
			}
		}

		[LineNumberTable(new byte[]
		{
			43,
			151,
			134,
			140
		})]
		[Signature("(Ljava/lang/Class<*>;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void setValueTranslationForCall(java.lang.Class rpcInterface)
		{
			RpcValueTranslation rpcValueTranslation = (RpcValueTranslation)ReflectionUtils.findRpcAnnotation(ClassLiteral<RpcValueTranslation>.Value, rpcInterface, this.rpcProcedure);
			if (rpcValueTranslation != null)
			{
				this.valueTranslation = rpcValueTranslation.value();
			}
		}

		[LineNumberTable(new byte[]
		{
			159,
			176,
			159,
			1,
			223,
			44
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[Signature("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)V")]
		private void checkReturnTypeIntegrity(java.lang.Class rpcInterface, Method rpcProcedure)
		{
			// Applies only to asynchronous calls. For example, an asynchronous procedure returning
			// String fails here with RETURN_TYPE_INVALID (-13), while a void one passes.
			if (this.asynchronous && !java.lang.Void.TYPE.equals(this.getExpectedReturnType()))
			{
				throw new RpcException(RpcException.Codes.Client.RETURN_TYPE_INVALID, "The asynchronous procedure " + rpcProcedure.getName() + " of interface " + rpcInterface.getName() + " must have a return type of void.");
			}
		}

		/// <summary>
		/// Uses the generic return type, so type arguments such as List&lt;String&gt; stay
		/// available to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(64)]
		internal virtual Type getExpectedReturnType()
		{
			return this.rpcProcedure.getGenericReturnType();
		}

		[LineNumberTable(new byte[]
		{
			159,
			165,
			232,
			55,
			140,
			135,
			231,
			70,
			103,
			103,
			103,
			135,
			104
		})]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)V")]
		public RpcCallConfiguration(java.lang.Class rpcInterface, Method rpcProcedure)
		{
			// Defaults must be set before the setters, which only overwrite a field when its
			// annotation exists.
			this.timeout = 30000L;
			this.asynchronous = false;
			this.valueTranslation = false;
			// Must be assigned before the setters, which all look up annotations on this method.
			this.rpcProcedure = rpcProcedure;
			this.setTimeoutForCall(rpcInterface);
			this.setAsynchronousForCall(rpcInterface);
			this.setValueTranslationForCall(rpcInterface);
			// Runs last because it reads the asynchronous flag that setAsynchronousForCall has
			// just decided.
			this.checkReturnTypeIntegrity(rpcInterface, rpcProcedure);
		}

		public virtual long getTimeout()
		{
			return this.timeout;
		}

		public virtual bool getAsynchronous()
		{
			return this.asynchronous;
		}

		public virtual bool getValueTranslation()
		{
			return this.valueTranslation;
		}

		/// <summary>
		/// Generic parameter types, in declaration order, keep their type arguments.
		/// </summary>
		[LineNumberTable(59)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual Type[] getParameterTypes()
		{
			return this.rpcProcedure.getGenericParameterTypes();
		}

		/// <summary>
		/// Declared exception classes of the procedure, without generic information.
		/// </summary>
		[LineNumberTable(69)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()[Ljava/lang/Class<*>;")]
		internal virtual java.lang.Class[] getExceptionTypes()
		{
			return this.rpcProcedure.getExceptionTypes();
		}
	}
}
