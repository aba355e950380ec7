/*
 * Builds one-line debug texts from a request, its call configuration and its result, without
 * logging them.
 */
namespace de.cyteren.com.rpc.common
{
	using de.cyteren.com.rpc.client;
	using java.lang;

	/// <summary>
	/// Debug texts for requests and their results.
	/// </summary>
	public sealed class LoggingUtils : Object
	{
		private LoggingUtils()
		{
		}

		public static string outgoingRequestToString(RpcRequest request, RpcCallConfiguration callConfiguration)
		{
			StringBuilder text = new StringBuilder().append("Calling ").append(request.getMethodName()).append("(");
			object[] parameters = request.getParameters();
			// A null parameter array gives empty parentheses; a comma goes before every parameter
			// but the first.
			for (int i = 0; parameters != null && i < parameters.Length; i++)
			{
				text.append(i == 0 ? "" : ", ").append(parameters[i]);
			}
			// Method add with parameters 1 and 2, called synchronously with timeout 30000, gives
			// "Calling add(1, 2) on <token> with timeout 30000".
			return text.append(") on ").append(request.getTargetTransportToken()).append(callConfiguration.getAsynchronous() ? " asynchronously" : "").append(" with timeout ").append(callConfiguration.getTimeout()).toString();
		}

		public static string incomingReturnValueToString(RpcRequest request, object returnValue)
		{
			return new StringBuilder().append("Result of ").append(request.getMethodName()).append(": ").append(returnValue).toString();
		}
	}
}
