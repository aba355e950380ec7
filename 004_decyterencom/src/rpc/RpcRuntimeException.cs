/*
 * Wraps an RpcException in an unchecked exception, so it can pass through code that does not
 * declare RpcException. Its message, cause and code all come from the wrapped exception.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
namespace de.cyteren.com.rpc
{
	[Serializable]
	public class RpcRuntimeException : java.lang.RuntimeException
	{
		private const long serialVersionUID = -1886989427159206949L;

		/// <summary>
		/// Narrows the inherited cause to RpcException, which the public constructor always
		/// supplies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(36)]
		public virtual RpcException getCause()
		{
			return (RpcException)base.getCause();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			167,
			109
		})]
		public RpcRuntimeException(RpcException rpcException) : base(java.lang.Throwable.instancehelper_getMessage(rpcException), rpcException)
		{
		}

		/// <summary>
		/// Delegates to the wrapped exception, e.g. a wrapped RETURN_TYPE_INVALID yields -13.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(48)]
		public virtual int getCode()
		{
			return getCause().getCode();
		}

		/// <summary>
		/// Bridge that hands back the same cause object under the Throwable-typed signature.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(11)]
		[NameSig("getCause", "()Ljava.lang.Throwable;")]
		public virtual Exception getCauseAsThrowable()
		{
			return getCause();
		}

		[HideFromJava]
		protected RpcRuntimeException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
