/*
 * Runs one remote call from a request and a call configuration that must both be set beforehand,
 * or validateState rejects the call. callRequest drives a fixed pipeline: check state, optionally
 * translate parameters, log, then either hand the call off through the subclass's asynchronous
 * method or call synchronously and log, translate and type-check the result. Subclasses supply
 * only the two transport methods. An RpcException is rethrown as the server-side cause or as
 * itself when the configured exception types allow it, and otherwise wrapped in
 * RpcRuntimeException.
 */
namespace de.cyteren.com.rpc.client
{
	using de.cyteren.com.rpc.common;
	using de.cyteren.com.rpc.valuetranslation;
	using IKVM.Attributes;
	using ikvm.extensions;
	using ikvm.@internal;
	using org.apache.commons.lang;
	using org.apache.commons.logging;
	using System.Runtime.CompilerServices;
	using java.lang;
	using java.util.concurrent;
	using Modifiers = global::IKVM.Attributes.Modifiers;

	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/client/RpcRequestCaller<TTransportToken;>;")]
	[Implements(new string[] { "de.cyteren.com.rpc.client.RpcRequestCaller" })]
	public abstract class RpcRequestCallerBase : Object, RpcRequestCaller
	{
		[Signature("Lde/cyteren/com/rpc/common/RpcRequest<TTransportToken;>;")]
		protected internal RpcRequest request = null;
		// Carries the synchronous result between the logging, translation and type-check steps;
		// each synchronous call overwrites it.
		private object returnValue = null;
		// Created lazily by getThreadExecutor and then shared by every instance of every subclass.
		private static Executor executor;
		protected internal RpcCallConfiguration callConfiguration;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		protected internal abstract void callRequestAsynchronously();

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		protected internal abstract object callRequestSynchronously();

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private object tryCallRequest()
		{
			this.validateState();
			this.preProcessParametersForRpc();
			this.logRequest();
			// The asynchronous path returns null at once: nothing is logged, translated or
			// type-checked for it here.
			if (this.callConfiguration.getAsynchronous())
			{
				this.callRequestAsynchronously();
				return null;
			}
			this.returnValue = this.callRequestSynchronously();
			this.logReturnValue();
			// Translation runs before the type check, so the check compares the translated value,
			// not the raw transport value, against the expected type.
			this.postProcessReturnValueFromRpc();
			this.validateReturnValueType();
			return this.returnValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.lang.Throwable" })]
		private void convertRpcException(RpcException ex)
		{
			// For application exceptions the server-side cause is surfaced: a RuntimeException
			// always, any other exception only when a configured exception type is assignable from
			// its class, e.g. a declared IOException lets a FileNotFoundException through.
			if (ex.getCode() == RpcException.Codes.Server.APPLICATION_EXCEPTION)
			{
				System.Exception targetException = ex.getCause();
				if (targetException != null)
				{
					if (targetException is RuntimeException)
					{
						throw targetException;
					}
					Class targetExceptionClass = targetException.getClass();
					Class[] exceptionTypes = this.callConfiguration.getExceptionTypes();
					for (int i = 0; i < exceptionTypes.Length; i++)
					{
						if (exceptionTypes[i].isAssignableFrom(targetExceptionClass))
						{
							throw targetException;
						}
					}
				}
			}
			// Otherwise the RpcException itself is thrown if its class is covered by a configured
			// type; if nothing matches, the method returns normally and callRequest wraps the
			// exception.
			Class exClass = ex.getClass();
			Class[] declaredTypes = this.callConfiguration.getExceptionTypes();
			for (int index = 0; index < declaredTypes.Length; index++)
			{
				if (declaredTypes[index].isAssignableFrom(exClass))
				{
					throw ex;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void validateState()
		{
			Validate.notNull(this.request, "request=null");
			Validate.notNull(this.callConfiguration, "callConfiguration=null");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void preProcessParametersForRpc()
		{
			if (this.callConfiguration.getValueTranslation())
			{
				this.translateParameters();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void logRequest()
		{
			if (log.isDebugEnabled())
			{
				log.debug(LoggingUtils.outgoingRequestToString(this.request, this.callConfiguration));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void logReturnValue()
		{
			if (log.isDebugEnabled())
			{
				log.debug(LoggingUtils.incomingReturnValueToString(this.request, this.returnValue));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void postProcessReturnValueFromRpc()
		{
			if (this.callConfiguration.getValueTranslation())
			{
				this.translateReturnValue();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<ReturnType:Ljava/lang/Object;>()V")]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void validateReturnValueType()
		{
			Class expectedReturnClass = ReflectionUtils.getClassOfType(this.callConfiguration.getExpectedReturnType());
			// A null result is accepted for reference types and void, but for a primitive such as
			// int it is a mismatch, since null cannot become a primitive.
			if (this.returnValue == null)
			{
				if (expectedReturnClass.isPrimitive() && expectedReturnClass != Void.TYPE)
				{
					throw new RpcException(RpcException.Codes.Client.RETURN_TYPE_MISMATCH, new StringBuilder().append("RPC server returned null instead of a primitive of type: ").append(expectedReturnClass.getCanonicalName()).toString());
				}
			}
			else
			{
				Class actualReturnClass = this.returnValue.getClass();
				// Whether the actual class fits the expected one is decided entirely by
				// ReflectionUtils.
				if (!ReflectionUtils.isActualClassCompatibleToExpectedClass(expectedReturnClass, actualReturnClass))
				{
					throw new RpcException(RpcException.Codes.Client.RETURN_TYPE_MISMATCH, new StringBuilder().append("RPC server returned wrong result type: ").append(actualReturnClass.getCanonicalName()).toString());
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void translateParameters()
		{
			try
			{
				object[] @params = this.request.getParameters();
				java.lang.reflect.Type[] expectedParameterTypes = this.callConfiguration.getParameterTypes();
				int j;
				// A null parameter array is skipped; otherwise each value is translated in place,
				// written back into the array from getParameters, using the type at the same
				// index.
				if (@params != null)
				{
					for (j = 0; j < @params.Length; j++)
					{
						@params[j] = RpcValueTranslator.javaValueToRpcValue(@params[j], expectedParameterTypes[j]);
					}
				}
			}
			catch (Exception ex)
			{
				throw new RpcException(RpcException.Codes.Client.VALUE_TRANSLATION_FAILED, "Could not translate given parameter values from Java objects to XML-RPC format.", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void translateReturnValue()
		{
			try
			{
				returnValue = RpcValueTranslator.rpcValueToJavaValue(returnValue, callConfiguration.getExpectedReturnType());
			}
			catch (Exception ex)
			{
				throw new RpcException(RpcException.Codes.Client.VALUE_TRANSLATION_FAILED, "Could not translate return value from XML-RPC format to Java objects.", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 164, 232, 85, 199 })]
		public RpcRequestCallerBase()
		{
			request = null;
			returnValue = null;
		}

		// One core and one maximum thread with an unbounded queue, so all asynchronous work
		// submitted here runs one task at a time in submission order on a single daemon thread.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		protected internal static Executor getThreadExecutor()
		{
			// Synchronized, so two first calls at once still create one executor.
			if (executor == null)
			{
				int corePoolSize = 1;
				int maximumPoolSize = 1;
				long keepAliveTime = 0L;
				TimeUnit unit = TimeUnit.SECONDS;
				LinkedBlockingQueue queue = new LinkedBlockingQueue();
				RpcRequestCallerBase.executor = new ThreadPoolExecutor(corePoolSize, maximumPoolSize, keepAliveTime, unit, queue, new RpcThreadFactory("RpcRequestCallerBase"));
			}
			return executor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.lang.Throwable" })]
		public object callRequest()
		{
			try
			{
				return this.tryCallRequest();
			}
			catch (RpcException ex)
			{
				// convertRpcException throws when it finds a match, so reaching the next line
				// means no configured type covered the failure.
				this.convertRpcException(ex);
				throw new RpcRuntimeException(ex);
			}
		}

		[Signature("(Lde/cyteren/com/rpc/common/RpcRequest<TTransportToken;>;)V")]
		public virtual void setRequest(RpcRequest request)
		{
			this.request = request;
		}

		public virtual void setCallConfiguration(RpcCallConfiguration callConfiguration)
		{
			this.callConfiguration = callConfiguration;
		}

		static RpcRequestCallerBase()
		{
			log = LogFactory.getLog(ClassLiteral<RpcRequestCallerBase>.Value);
		}
	}
}
