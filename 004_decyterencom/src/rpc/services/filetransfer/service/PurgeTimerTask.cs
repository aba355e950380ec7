/*
 * Timer task bound to one FiletransferServerImpl. Its run step asks that server's timeout timer to
 * purge, which removes cancelled tasks from the timer's queue. The server reference is fixed at
 * construction, and each run fetches the timer again through accessTimeoutTimer rather than
 * caching it.
 */
using ikvm.@internal;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	/// <summary>
	/// Calls purge() on the given server's timeout timer each time it runs; how often it runs
	/// depends on how it is scheduled.
	/// </summary>
	[global::IKVM.Attributes.EnclosingMethod("de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl", "<init>", "(ZJLjava.util.Timer;)V")]
	[global::IKVM.Attributes.InnerClass(null, default(global::IKVM.Attributes.Modifiers))]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	[global::IKVM.Attributes.SourceFile("FiletransferServerImpl.java")]
	internal sealed class PurgeTimerTask : java.util.TimerTask
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final)]
		internal FiletransferServerImpl server;

		[global::IKVM.Attributes.LineNumberTable(96)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal PurgeTimerTask(FiletransferServerImpl server)
		{
			// Holds a strong reference, so the server stays reachable for as long as a timer keeps
			// this task scheduled.
			this.server = server;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] {50, 113})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void run()
		{
			// purge only discards tasks that were already cancelled and never runs or cancels any.
			// The count it returns is ignored here.
			FiletransferServerImpl.accessTimeoutTimer(server).purge();
		}
	}
}
