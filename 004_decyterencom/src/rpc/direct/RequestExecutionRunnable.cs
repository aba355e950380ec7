namespace de.cyteren.com.rpc.direct
{
	/// <summary>
	/// Runs the prepared request of an asynchronous direct call on the caller pool. Nobody waits
	/// for it, so a failure is only logged.
	/// </summary>
	internal sealed class RequestExecutionRunnable : java.lang.Object, java.lang.Runnable
	{
		private readonly DirectRpcRequestCaller caller;

		internal RequestExecutionRunnable(DirectRpcRequestCaller caller)
		{
			this.caller = caller;
		}

		public void run()
		{
			try
			{
				DirectRpcRequestCaller.accessRequestExecutor(this.caller).executeRequest();
			}
			catch (RpcException ex)
			{
				DirectRpcRequestCaller.accessLog().error("Asynchronous direct RPC call failed.", ex);
			}
		}
	}
}
