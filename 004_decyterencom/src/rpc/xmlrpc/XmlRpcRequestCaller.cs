/*
 * Turns XML-RPC fault responses on the client side into thrown RpcExceptions. Fault messages are
 * expected in the form "ClassName : message". When that class can be loaded and built, the remote
 * exception is rebuilt locally and either thrown directly or wrapped.
 */
namespace de.cyteren.com.rpc.xmlrpc
{
	public abstract class XmlRpcRequestCaller : global::de.cyteren.com.rpc.client.RpcRequestCallerBase
	{
		/// <summary>
		/// Splits at the first colon, so any later colons stay in the message. For example,
		/// "java.lang.IllegalStateException : a: b" gives the message "a: b". With no colon,
		/// indexOf returns -1 and substring throws, so the method returns null. Any Java exception
		/// here, such as an unknown class or a missing String constructor, also yields null.
		/// </summary>
		private static global::System.Exception resolveThrowableFromXmlRpcFault(global::System.String faultMessage, int faultCode)
		{
			try
			{
				int colonIndex = global::java.lang.String.instancehelper_indexOf(faultMessage, ":");
				global::System.String className = global::java.lang.String.instancehelper_trim(global::java.lang.String.instancehelper_substring(faultMessage, 0, colonIndex));
				global::System.String message = global::java.lang.String.instancehelper_trim(global::java.lang.String.instancehelper_substring(faultMessage, colonIndex + 1));
				global::java.lang.Class exceptionClass;
				if (global::java.lang.String.instancehelper_equals("de.fensavex.com.xmlrpc.XmlRpcException", className))
				{
					exceptionClass = global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.RpcException>.Value;
				}
				else
				{
					// The class is loaded through this class's loader without running its static
					// initializers.
					exceptionClass = global::java.lang.Class.forName(className, false, global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.xmlrpc.XmlRpcRequestCaller>.Value.getClassLoader());
				}
				if (!global::ikvm.@internal.ClassLiteral<global::System.Exception>.Value.isAssignableFrom(exceptionClass))
				{
					return null;
				}
				global::System.Exception exception;
				if (global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.RpcException>.Value.equals(exceptionClass))
				{
					// RpcException is built through its (int, String) constructor so the fault
					// code survives. All other types need a public String-only constructor.
					global::java.lang.reflect.Constructor constructor = exceptionClass.getConstructor(new global::java.lang.Class[]
					{
						global::java.lang.Integer.TYPE,
						global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value
					});
					exception = (global::System.Exception)constructor.newInstance(new global::System.Object[] { global::java.lang.Integer.valueOf(faultCode), message });
				}
				else
				{
					global::java.lang.reflect.Constructor constructor = exceptionClass.getConstructor(new global::java.lang.Class[]
					{
						global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value
					});
					exception = (global::System.Exception)constructor.newInstance(new global::System.Object[] { message });
				}
				// The rebuilt exception gets an empty stack trace, so it carries no frames from
				// this client.
				global::java.lang.Throwable.instancehelper_setStackTrace(exception, new global::java.lang.StackTraceElement[0]);
				return exception;
			}
			catch (global::System.Exception ex)
			{
				// Only Java exceptions fall back to null. Anything else is rethrown unchanged.
				if (!(global::ikvm.runtime.Util.mapException(ex) is global::java.lang.Exception))
				{
					throw;
				}
			}
			return null;
		}

		public XmlRpcRequestCaller()
		{
		}

		/// <summary>
		/// Returns normally for non-fault responses. An RpcException rebuilt from the fault is
		/// thrown as is. Other rebuilt exceptions are wrapped as a cause, with fault code 1 read as
		/// an exception raised by the remote procedure. Unresolvable faults become an RpcException
		/// carrying the raw fault text.
		/// </summary>
		protected internal static void throwExceptionOnXmlRpcFault(global::de.cyteren.com.rpc.xmlrpc.XmlRpcResponse response)
		{
			if (response.isFault())
			{
				global::System.String faultMessage = response.getFaultMessage();
				int faultCode = response.getFaultCode();
				global::System.Exception ex = global::de.cyteren.com.rpc.xmlrpc.XmlRpcRequestCaller.resolveThrowableFromXmlRpcFault(faultMessage, faultCode);
				if (ex != null)
				{
					if (ex is global::de.cyteren.com.rpc.RpcException)
					{
						throw ex;
					}
					if (faultCode == 1)
					{
						throw new global::de.cyteren.com.rpc.RpcException(faultCode, "The remote procedure threw an exception during execution", ex);
					}
					throw new global::de.cyteren.com.rpc.RpcException(faultCode, "Unexpected Exception transmission from RPC server", ex);
				}
				else
				{
					throw new global::de.cyteren.com.rpc.RpcException(faultCode, faultMessage);
				}
			}
		}
	}
}
