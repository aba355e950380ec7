/*
 * Adapts the server-side executor to XML-RPC. Exceptions are reshaped into RpcExceptions whose
 * text is "ClassName : message", the form XmlRpcRequestCaller splits apart. Void methods report
 * Boolean true as their result.
 */
namespace de.cyteren.com.rpc.xmlrpc
{
	public class XmlRpcRequestExecutor : global::de.cyteren.com.rpc.server.RpcRequestExecutorImpl
	{
		/// <summary>
		/// For application exceptions, the cause's class and message are sent. For example, an
		/// IllegalStateException("bad") gives "java.lang.IllegalStateException : bad". Other codes
		/// use the fixed class name that the caller maps to RpcException, with " Reason: " plus the
		/// cause message appended. The returned exception keeps only the code and text, not the
		/// cause.
		/// </summary>
		private global::de.cyteren.com.rpc.RpcException prepareRpcExceptionForXmlRpcTransport(global::de.cyteren.com.rpc.RpcException exception)
		{
			global::System.Exception cause = global::java.lang.Throwable.instancehelper_getCause(exception);
			global::System.String className;
			global::System.String message;
			if (exception.getCode() == global::de.cyteren.com.rpc.RpcException.Codes.Server.APPLICATION_EXCEPTION)
			{
				className = global::java.lang.Object.instancehelper_getClass(cause).getCanonicalName();
				message = global::java.lang.Throwable.instancehelper_getMessage(cause);
			}
			else
			{
				className = "de.fensavex.com.xmlrpc.XmlRpcException";
				message = global::java.lang.Throwable.instancehelper_getMessage(exception);
				global::System.Exception cause2 = global::java.lang.Throwable.instancehelper_getCause(exception);
				if (cause2 != null)
				{
					message = message + " Reason: " + global::java.lang.Throwable.instancehelper_getMessage(cause2);
				}
			}
			return new global::de.cyteren.com.rpc.RpcException(exception.getCode(), className + " : " + message);
		}

		private void emulateBooleanReturnValueForVoidMethods()
		{
			// XML-RPC has no void result, and the serializer rejects null, so true is substituted.
			if (global::java.lang.Void.TYPE.equals(this.processor.getReturnValueType()))
			{
				this.returnValue = new global::java.lang.Boolean(true);
			}
		}

		public XmlRpcRequestExecutor()
		{
		}

		public override global::de.cyteren.com.rpc.RpcException convertExceptionToRpcException(global::java.lang.Exception e)
		{
			global::de.cyteren.com.rpc.RpcException excpt = base.convertExceptionToRpcException(e);
			return this.prepareRpcExceptionForXmlRpcTransport(excpt);
		}

		protected internal override void postProcessReturnValueForRpc()
		{
			// Runs before the base post-processing, so the base step sees the substituted Boolean.
			this.emulateBooleanReturnValueForVoidMethods();
			base.postProcessReturnValueForRpc();
		}
	}
}
