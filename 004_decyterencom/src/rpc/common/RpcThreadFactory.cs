/*
 * Creates daemon threads in one named ThreadGroup, naming each after the group and its thread id
 * and giving each the same uncaught exception handler. When no handler is passed in, the nested
 * handler logs the exception together with the thread name at error level and then interrupts that
 * thread.
 */
namespace de.cyteren.com.rpc.common
{
	using IKVM.Attributes;
	using ikvm.@internal;
	using org.apache.commons.logging;
	using System.Runtime.CompilerServices;
	using java.lang;
	using java.util.concurrent;

	[Implements(new string[] { "java.util.concurrent.ThreadFactory" })]
	public class RpcThreadFactory : Object, ThreadFactory
	{
		[Implements(new string[] { "java.lang.Thread$UncaughtExceptionHandler" })]
		[SourceFile("RpcThreadFactory.java")]
		[InnerClass(null, Modifiers.Private)]
		internal sealed class RpcUncaughtExceptionHandler : Object, Thread.UncaughtExceptionHandler
		{
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal RpcThreadFactory factory;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(66)]
			internal RpcUncaughtExceptionHandler(RpcThreadFactory factory)
			{
				this.factory = factory;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				24, 191, 11, 255, 26, 69, 229, 61,
				193
			})]
			public void uncaughtException(Thread thread, System.Exception ex)
			{
				// Reaches the outer class's private logger through accessLog.
				RpcThreadFactory.accessLog().error(new StringBuilder().append("uncaughtException: Uncaught Exception in thread ").append(thread.getName()).toString(), ex);
				try
				{
					thread.interrupt();
				}
				catch (Exception)
				{
				}
			}
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private ThreadGroup group;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Thread.UncaughtExceptionHandler exceptionHandler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 191, 104
		})]
		public RpcThreadFactory(string threadGroupName)
			:this(threadGroupName, null)
		
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 177, 104, 108, 166, 166, 143
		})]
		public RpcThreadFactory(string threadGroupName, Thread.UncaughtExceptionHandler exceptionHandler)
		{
			group = new ThreadGroup(threadGroupName);
			// A null handler selects the default logging handler.
			if (exceptionHandler != null)
			{
				this.exceptionHandler = exceptionHandler;
				return;
			}
			this.exceptionHandler = new RpcUncaughtExceptionHandler(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			7, 146, 127, 22, 108, 135
		})]
		public virtual Thread newThread(Runnable runnable)
		{
			Thread t = new Thread(this.group, runnable);
			// For a group named RpcRequestCallerBase and a thread id of 12 this gives the name
			// RpcRequestCallerBase-12.
			t.setName(new StringBuilder().append(this.group.getName()).append("-").append(t.getId()).toString());
			t.setUncaughtExceptionHandler(this.exceptionHandler);
			// Daemon threads do not keep the JVM running once all other threads have ended.
			t.setDaemon(true);
			return t;
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static Log accessLog()
		{
			return log;
		}

		[LineNumberTable(29)]
		static RpcThreadFactory()
		{
			log = LogFactory.getLog(ClassLiteral<RpcThreadFactory>.Value);
		}
	}
}
