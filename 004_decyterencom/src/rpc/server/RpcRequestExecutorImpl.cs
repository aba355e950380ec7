namespace de.cyteren.com.rpc.server
{
	using de.cyteren.com.rpc.authentication;
	using de.cyteren.com.rpc.common;
	using de.cyteren.com.rpc.valuetranslation;
	using ikvm.@internal;
	using java.lang;
	using java.lang.reflect;
	using org.apache.commons.logging;

	/// <summary>
	/// Executes one request: looks up the processor, authenticates the caller when the processor
	/// needs an auth token, translates values when the processor asks for it and invokes it. Every
	/// failure leaves as an RpcException with a server code; an exception of the procedure itself
	/// is the cause of code 1. The catches take .NET exceptions too, as a Java catch sees them
	/// mapped.
	/// </summary>
	public class RpcRequestExecutorImpl : Object, RpcRequestExecutor
	{
		private static Log log = LogFactory.getLog(ClassLiteral<RpcRequestExecutorImpl>.Value);

		protected internal RpcRequest request;

		protected internal RpcProcessorRegistry processorRegistry;

		protected internal RpcAuthTokenConverter authTokenConverter;

		protected internal RpcProcessor processor;

		protected internal object returnValue;

		public RpcRequestExecutorImpl()
		{
		}

		public virtual void setRequest(RpcRequest request)
		{
			this.request = request;
		}

		public virtual void setProcessorRegistry(RpcProcessorRegistry processorRegistry)
		{
			this.processorRegistry = processorRegistry;
		}

		public virtual void setAuthTokenConverter(RpcAuthTokenConverter authTokenConverter)
		{
			this.authTokenConverter = authTokenConverter;
		}

		public virtual object executeRequest()
		{
			try
			{
				this.lookupProcessor();
				this.authenticate();
				object[] parameters = this.preProcessParametersForRpc();
				this.invokeProcessor(parameters);
				this.postProcessReturnValueForRpc();
				return this.returnValue;
			}
			finally
			{
				// The token belongs to this request only; the thread may serve others later.
				RpcAuth.removeCurrentAuthToken();
			}
		}

		private void lookupProcessor()
		{
			this.processor = this.processorRegistry == null ? null : this.processorRegistry.lookupProcessor(this.request.getMethodName());
			if (this.processor == null)
			{
				throw new RpcException(RpcException.Codes.Server.PROCEDURE_NOT_AVAILABLE, "The procedure " + this.request.getMethodName() + " is not available.");
			}
		}

		private void authenticate()
		{
			Class authTokenType = this.processor.getAuthTokenType();
			if (authTokenType == null)
			{
				return;
			}
			if (this.authTokenConverter == null)
			{
				throw new RpcException(RpcException.Codes.Server.AUTH_CONVERTER_MISSING, "The procedure " + this.request.getMethodName() + " requires authentication, but no auth token converter is set.");
			}
			RpcAuthToken authToken;
			try
			{
				authToken = this.authTokenConverter.convert(this.request.getSourceTransportToken());
			}
			catch (global::System.Exception ex)
			{
				throw new RpcException(RpcException.Codes.Server.AUTH_CONVERTER_EXCEPTION, "The auth token converter failed.", ex);
			}
			if (authToken == null || !authTokenType.isAssignableFrom(Object.instancehelper_getClass(authToken)))
			{
				throw new RpcException(RpcException.Codes.Server.AUTH_UNKNOWN, "The caller of " + this.request.getMethodName() + " is not known.");
			}
			RpcAuth.setCurrentAuthToken(authToken);
		}

		private object[] preProcessParametersForRpc()
		{
			object[] parameters = this.request.getParameters();
			if (parameters == null || !this.processor.getValueTranslation())
			{
				return parameters;
			}
			try
			{
				Type[] expectedTypes = this.processor.getExpectedParameterTypes();
				object[] translated = new object[parameters.Length];
				for (int i = 0; i < parameters.Length; i++)
				{
					translated[i] = RpcValueTranslator.rpcValueToJavaValue(parameters[i], expectedTypes[i]);
				}
				return translated;
			}
			catch (global::System.Exception ex)
			{
				throw new RpcException(RpcException.Codes.Server.VALUE_TRANSLATION_FAILED, "Could not translate parameter values from XML-RPC format to Java objects.", ex);
			}
		}

		private void invokeProcessor(object[] parameters)
		{
			try
			{
				this.returnValue = this.processor.execute(parameters);
			}
			catch (InvocationTargetException ex)
			{
				throw new RpcException(RpcException.Codes.Server.APPLICATION_EXCEPTION, "The procedure " + this.request.getMethodName() + " threw an exception.", Throwable.instancehelper_getCause(ex));
			}
			catch (global::System.Exception ex)
			{
				throw new RpcException(RpcException.Codes.Server.PROCEDURE_EXECUTION_FAILED, "The procedure " + this.request.getMethodName() + " could not be executed.", ex);
			}
		}

		/// <summary>
		/// Translates the return value when the processor asks for it.
		/// </summary>
		protected internal virtual void postProcessReturnValueForRpc()
		{
			if (!this.processor.getValueTranslation())
			{
				return;
			}
			try
			{
				this.returnValue = RpcValueTranslator.javaValueToRpcValue(this.returnValue, this.processor.getReturnValueType());
			}
			catch (global::System.Exception ex)
			{
				throw new RpcException(RpcException.Codes.Server.VALUE_TRANSLATION_FAILED, "Could not translate the return value from Java objects to XML-RPC format.", ex);
			}
		}

		/// <summary>
		/// An RpcException is kept as it is; anything else becomes a server error.
		/// </summary>
		public virtual RpcException convertExceptionToRpcException(Exception e)
		{
			if (e is RpcException)
			{
				return (RpcException)e;
			}
			log.debug("Unexpected exception during request execution: " + Throwable.instancehelper_toString(e));
			return new RpcException(RpcException.Codes.Server.SERVER_ERROR, "Unexpected exception on the server: " + Throwable.instancehelper_getMessage(e), e);
		}
	}
}
