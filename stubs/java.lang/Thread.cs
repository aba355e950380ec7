// Stand-in for Java's java.lang.Thread, Runnable, ThreadGroup, ThreadLocal and Runtime (over System.Threading and System.AppDomain).
using System.Threading;

namespace java.lang
{
	public interface Runnable
	{
		void run();
	}

	public class Thread : Object, Runnable
	{
		public interface UncaughtExceptionHandler
		{
			void uncaughtException(Thread thread, global::System.Exception exception);
		}

		private static long nextId;
		private readonly Runnable target;
		private readonly long id = Interlocked.Increment(ref nextId);
		private global::System.Threading.Thread thread;
		private string name;
		private bool daemon;
		private UncaughtExceptionHandler handler;

		public Thread() : this(null, null) { }
		public Thread(Runnable target) : this(null, target) { }
		public Thread(ThreadGroup group, Runnable target)
		{
			this.target = target;
			name = "Thread-" + id;
		}

		public virtual void run() { target?.run(); }

		/// <summary>
		/// A second call starts the work again on a new thread, whereas Java throws
		/// IllegalThreadStateException.
		/// </summary>
		public virtual void start()
		{
			thread = new global::System.Threading.Thread(execute) { IsBackground = daemon, Name = name };
			thread.Start();
		}

		// What run() throws goes to the thread's handler, else is printed, as Java does.
		private void execute()
		{
			try
			{
				run();
			}
			catch (global::System.Exception e)
			{
				if (handler != null) handler.uncaughtException(this, e);
				else global::System.Console.Error.WriteLine("Exception in thread \"" + name + "\" " + e);
			}
		}

		public long getId() { return id; }
		public string getName() { return name; }
		public void setName(string name) { this.name = name; }
		public void setDaemon(bool on) { daemon = on; }
		public void setUncaughtExceptionHandler(UncaughtExceptionHandler handler) { this.handler = handler; }
		public void interrupt() { thread?.Interrupt(); }
	}

	public class ThreadGroup : Object
	{
		private readonly string name;
		public ThreadGroup(string name) { this.name = name; }
		public string getName() { return name; }
	}

	public class ThreadLocal : Object
	{
		private readonly global::System.Threading.ThreadLocal<object> values = new global::System.Threading.ThreadLocal<object>();
		public virtual object get() { return values.Value; }
		public virtual void set(object value) { values.Value = value; }
		public virtual void remove() { values.Value = null; }
	}

	public class Runtime : Object
	{
		private static readonly Runtime runtime = new Runtime();
		private Runtime() { }
		public static Runtime getRuntime() { return runtime; }

		// Hooks run when the process exits.
		public void addShutdownHook(Thread hook)
		{
			// The hook's run() is called on the exit event itself rather than started as its own
			// thread as in Java, and no duplicate check is made.
			global::System.AppDomain.CurrentDomain.ProcessExit += (sender, e) => hook.run();
		}
	}
}
