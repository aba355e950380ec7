/*
 * Runs one reconnect cycle of a UcpConnectionManager each time a java.util.Timer fires this task.
 * The constructor stores the manager, and run passes it to the manager's static runReconnectTimer,
 * so the reconnect logic stays in the manager. This task only carries the manager reference onto
 * the timer thread and keeps failures from escaping it.
 */
using System;

namespace de.cyteren.integration.uci.v21.client.impl
{
	[global::IKVM.Attributes.SourceFile("UcpConnectionManager.java")]
	[global::IKVM.Attributes.EnclosingMethod("de.cyteren.integration.uci.v21.client.impl.UcpConnectionManager", "startReconnectTimer", "(Z)V")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class ReconnectTimerTask : global::java.util.TimerTask
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal global::de.cyteren.integration.uci.v21.client.impl.UcpConnectionManager connectionManager;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(199)]
		internal ReconnectTimerTask(global::de.cyteren.integration.uci.v21.client.impl.UcpConnectionManager manager)
		{
			this.connectionManager = manager;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 91, 255, 8, 69, 229, 61, 129, 
			144
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void run()
		{
			// Every exception is caught and logged rather than rethrown. An exception that escaped
			// a TimerTask's run would end the java.util.Timer thread and cancel every task still
			// scheduled on that timer.
			try
			{
				global::de.cyteren.integration.uci.v21.client.impl.UcpConnectionManager.runReconnectTimer(this.connectionManager);
			}
			catch (global::System.Exception caught)
			{
				// The caught exception goes through the runtime's mapException first, so the
				// logger receives it in its Java form together with the fixed message.
				global::System.Exception exception = global::ikvm.runtime.Util.mapException(caught);
				global::de.cyteren.integration.uci.v21.client.impl.UcpConnectionManager.getLog().error("reconnectTimer.TimerTask.run: Caught unexpected exception/error.", exception);
			}
		}
	}
}
