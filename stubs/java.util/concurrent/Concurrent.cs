// Stand-in for Java's java.util.concurrent maps, queues, executors and TimeUnit (over System.Collections.Concurrent and java.lang.Thread).
using System.Collections.Concurrent;
using System.Collections.Generic;
using java.lang;

namespace java.util.concurrent
{
	public interface ConcurrentMap : Map
	{
		object putIfAbsent(object key, object value);
		bool remove(object key, object value);
	}

	// Null keys and values are refused with NullPointerException, as in Java.
	public class ConcurrentHashMap : AbstractMap, ConcurrentMap
	{
		public ConcurrentHashMap() : base(new ConcurrentDictionary<object, object>()) { }
		/// <summary>
		/// loadFactor is neither used nor checked, and a concurrencyLevel below 1 is raised to 1.
		/// Java's constructor throws IllegalArgumentException for a non-positive load factor or
		/// concurrency level.
		/// </summary>
		public ConcurrentHashMap(int initialCapacity, float loadFactor, int concurrencyLevel) : base(new ConcurrentDictionary<object, object>(System.Math.Max(concurrencyLevel, 1), initialCapacity)) { }
		private ConcurrentDictionary<object, object> map { get { return (ConcurrentDictionary<object, object>)entries; } }

		internal override object Wrap(object key)
		{
			if (key == null) throw new NullPointerException();
			return key;
		}

		public override object put(object key, object value)
		{
			if (value == null) throw new NullPointerException();
			object old = null;
			map.AddOrUpdate(Wrap(key), value, (k, previous) => { old = previous; return value; });
			return old;
		}

		public override object remove(object key)
		{
			map.TryRemove(Wrap(key), out object old);
			return old;
		}

		public virtual object putIfAbsent(object key, object value)
		{
			if (value == null) throw new NullPointerException();
			while (true)
			{
				if (map.TryGetValue(Wrap(key), out object present)) return present;
				if (map.TryAdd(key, value)) return null;
			}
		}

		public virtual bool remove(object key, object value)
		{
			return value != null && ((ICollection<KeyValuePair<object, object>>)map).Remove(new KeyValuePair<object, object>(Wrap(key), value));
		}
	}

	public interface BlockingQueue
	{
		bool offer(object o);
		object poll(long timeout, TimeUnit unit);
	}

	public class LinkedBlockingQueue : Object, BlockingQueue
	{
		private readonly BlockingCollection<object> items = new BlockingCollection<object>();
		/// <summary>
		/// A null item is accepted here, and poll then returns it just as it returns null on a
		/// timeout. Java's LinkedBlockingQueue.offer throws NullPointerException for null.
		/// </summary>
		public virtual bool offer(object o) { return items.TryAdd(o); }
		/// <summary>
		/// A timeout of -1 ms waits forever, and other negative timeouts throw
		/// ArgumentOutOfRangeException. Java's poll returns null at once for any timeout of zero or
		/// less when the queue is empty.
		/// </summary>
		public virtual object poll(long timeout, TimeUnit unit) { items.TryTake(out object o, (int)System.Math.Min(unit.toMillis(timeout), int.MaxValue)); return o; }
	}

	public class ArrayBlockingQueue : Object, BlockingQueue
	{
		private readonly BlockingCollection<object> items;
		public ArrayBlockingQueue(int capacity) { items = new BlockingCollection<object>(capacity); }
		public virtual bool offer(object o) { return items.TryAdd(o); }
		public virtual object poll(long timeout, TimeUnit unit) { items.TryTake(out object o, (int)System.Math.Min(unit.toMillis(timeout), int.MaxValue)); return o; }
	}

	public sealed class TimeUnit : Enum
	{
		public static readonly TimeUnit MILLISECONDS = new TimeUnit("MILLISECONDS", 0, 1);
		public static readonly TimeUnit SECONDS = new TimeUnit("SECONDS", 1, 1000);
		private readonly long millis;
		private TimeUnit(string name, int ordinal, long millis) : base(name, ordinal) { this.millis = millis; }
		/// <summary>
		/// The product overflows and wraps for very large durations, where Java's TimeUnit.toMillis
		/// saturates at Long.MAX_VALUE or Long.MIN_VALUE.
		/// </summary>
		public long toMillis(long duration) { return duration * millis; }
	}

	public interface ThreadFactory
	{
		Thread newThread(Runnable runnable);
	}

	public interface Executor
	{
		void execute(Runnable command);
	}

	public interface ExecutorService : Executor
	{
		void shutdown();
	}

	public class RejectedExecutionException : RuntimeException
	{
		public RejectedExecutionException(string message) : base(message) { }
	}

	// Java's rules: below the core size a new thread takes the task; then the queue; when the
	// queue is full, up to the maximum size new threads; else the task is rejected. Threads above
	// the core size end after keepAlive idle time; after shutdown() all end once the queue is empty.
	public class ThreadPoolExecutor : Object, ExecutorService
	{
		private readonly int corePoolSize, maximumPoolSize;
		private readonly long keepAliveMillis;
		private readonly BlockingQueue workQueue;
		private readonly ThreadFactory threadFactory;
		private int workers;
		private bool shutdownRequested;

		public ThreadPoolExecutor(int corePoolSize, int maximumPoolSize, long keepAliveTime, TimeUnit unit, BlockingQueue workQueue, ThreadFactory threadFactory)
		{
			if (corePoolSize < 0 || maximumPoolSize <= 0 || maximumPoolSize < corePoolSize || keepAliveTime < 0) throw new IllegalArgumentException();
			if (workQueue == null || threadFactory == null) throw new NullPointerException();
			this.corePoolSize = corePoolSize;
			this.maximumPoolSize = maximumPoolSize;
			this.keepAliveMillis = unit.toMillis(keepAliveTime);
			this.workQueue = workQueue;
			this.threadFactory = threadFactory;
		}

		public virtual void execute(Runnable command)
		{
			if (command == null) throw new NullPointerException();
			lock (this)
			{
				if (!shutdownRequested)
				{
					if (workers < corePoolSize) { startWorker(command); return; }
					if (workQueue.offer(command)) { if (workers == 0) startWorker(null); return; }
					if (workers < maximumPoolSize) { startWorker(command); return; }
				}
			}
			throw new RejectedExecutionException("Task " + command + " rejected from " + this);
		}

		public virtual void shutdown() { lock (this) shutdownRequested = true; }

		private void startWorker(Runnable firstTask)
		{
			workers++;
			threadFactory.newThread(new Worker(this, firstTask)).start();
		}

		// Null when the calling worker is to end (it has then been counted off).
		private Runnable getTask()
		{
			while (true)
			{
				bool timed;
				lock (this) timed = workers > corePoolSize;
				object task = workQueue.poll(timed ? keepAliveMillis : 1000, TimeUnit.MILLISECONDS);
				if (task != null) return (Runnable)task;
				lock (this)
				{
					if (shutdownRequested || (timed && workers > corePoolSize))
					{
						workers--;
						return null;
					}
				}
			}
		}

		// A task that threw ends its thread (through the thread's uncaught-exception handler); a
		// new thread takes its place, unless the process is ending and aborts its threads.
		private void workerDied()
		{
			lock (this)
			{
				workers--;
				if (!shutdownRequested && (System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) == 0) startWorker(null);
			}
		}

		private sealed class Worker : Object, Runnable
		{
			private readonly ThreadPoolExecutor pool;
			private Runnable task;
			internal Worker(ThreadPoolExecutor pool, Runnable firstTask) { this.pool = pool; task = firstTask; }

			public void run()
			{
				bool completed = false;
				try
				{
					while (task != null || (task = pool.getTask()) != null)
					{
						Runnable current = task;
						task = null;
						current.run();
					}
					completed = true;
				}
				finally
				{
					if (!completed) pool.workerDied();
				}
			}
		}
	}
}
