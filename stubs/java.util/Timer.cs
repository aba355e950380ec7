// Stand-in for Java's java.util.Timer and TimerTask (over System.Threading.Timer).
using System;
using System.Collections.Generic;
using System.Threading;

namespace java.util
{
	// Tasks run one at a time, as on Java's single timer thread. A task that throws cancels the
	// whole timer, as it kills the Java timer thread.
	public class Timer : java.lang.Object
	{
		private readonly System.Collections.Generic.List<TimerTask> tasks = new System.Collections.Generic.List<TimerTask>();
		private readonly object runLock = new object();
		private readonly string name;
		private bool cancelled;

		public Timer(string name, bool isDaemon) { this.name = name; }

		public virtual void schedule(TimerTask task, long delay, long period) { start(task, delay, period, false); }
		public virtual void scheduleAtFixedRate(TimerTask task, long delay, long period) { start(task, delay, period, true); }

		public virtual void cancel()
		{
			lock (tasks)
			{
				cancelled = true;
				foreach (TimerTask task in tasks) task.stop();
				tasks.Clear();
			}
		}

		public virtual int purge()
		{
			lock (tasks) return tasks.RemoveAll(task => task.cancelled);
		}

		private void start(TimerTask task, long delay, long period, bool fixedRate)
		{
			if (delay < 0) throw new java.lang.IllegalArgumentException("Negative delay.");
			if (period <= 0) throw new java.lang.IllegalArgumentException("Non-positive period.");
			lock (tasks)
			{
				if (cancelled) throw new java.lang.IllegalStateException("Timer already cancelled.");
				if (task.timer != null || task.cancelled) throw new java.lang.IllegalStateException("Task already scheduled or cancelled");
				tasks.Add(task);
				// Fixed delay: the next run is armed only after this one has finished.
				task.timer = new System.Threading.Timer(state => fire(task, period, fixedRate), null, Timeout.Infinite, Timeout.Infinite);
				task.timer.Change(delay, fixedRate ? period : Timeout.Infinite);
			}
		}

		private void fire(TimerTask task, long period, bool fixedRate)
		{
			lock (runLock)
			{
				if (task.cancelled || cancelled) return;
				try
				{
					task.run();
				}
				catch (System.Exception e)
				{
					Console.Error.WriteLine("Exception in thread \"" + name + "\" " + e);
					cancel();
					return;
				}
				lock (tasks)
					if (!fixedRate && !task.cancelled && !cancelled) task.timer.Change(period, Timeout.Infinite);
			}
		}
	}

	public abstract class TimerTask : java.lang.Object, java.lang.Runnable
	{
		internal System.Threading.Timer timer;
		internal volatile bool cancelled;
		protected TimerTask() { }
		public abstract void run();

		// True if this stopped runs that were still to come.
		public virtual bool cancel()
		{
			bool pending = timer != null && !cancelled;
			stop();
			return pending;
		}

		internal void stop()
		{
			cancelled = true;
			timer?.Dispose();
		}
	}
}
