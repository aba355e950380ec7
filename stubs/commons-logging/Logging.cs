// Stand-in for Apache commons-logging Log and LogFactory (writes to System.Diagnostics.Trace; level from the BACKEND_LOG_LEVEL environment variable, default info).
using System;
using System.Diagnostics;

namespace org.apache.commons.logging
{
	/// <summary>
	/// Lacks fatal and the isInfoEnabled, isWarnEnabled, isErrorEnabled and isFatalEnabled checks
	/// that the real Log interface declares.
	/// </summary>
	public interface Log
	{
		bool isTraceEnabled();
		bool isDebugEnabled();
		void trace(object message);
		void debug(object message);
		void debug(object message, Exception t);
		void info(object message);
		void info(object message, Exception t);
		void warn(object message);
		void warn(object message, Exception t);
		void error(object message);
		void error(object message, Exception t);
	}

	public class LogFactory : java.lang.Object
	{
		private static readonly string[] Levels = { "TRACE", "DEBUG", "INFO", "WARN", "ERROR", "OFF" };
		private static readonly int Threshold = Array.IndexOf(Levels, (Environment.GetEnvironmentVariable("BACKEND_LOG_LEVEL") ?? "").Trim().ToUpperInvariant()) is int level && level >= 0 ? level : 2;

		/// <summary>
		/// Always a new TraceLog, whereas the real LogFactory chooses its logging implementation
		/// from configuration.
		/// </summary>
		public static Log getLog(java.lang.Class clazz) { return new TraceLog(clazz.getName()); }
		public static Log getLog(string name) { return new TraceLog(name); }

		private sealed class TraceLog : java.lang.Object, Log
		{
			private readonly string name;
			internal TraceLog(string name) { this.name = name; }
			public bool isTraceEnabled() { return Threshold <= 0; }
			public bool isDebugEnabled() { return Threshold <= 1; }
			public void trace(object message) { write(0, message, null); }
			public void debug(object message) { write(1, message, null); }
			public void debug(object message, Exception t) { write(1, message, t); }
			public void info(object message) { write(2, message, null); }
			public void info(object message, Exception t) { write(2, message, t); }
			public void warn(object message) { write(3, message, null); }
			public void warn(object message, Exception t) { write(3, message, t); }
			public void error(object message) { write(4, message, null); }
			public void error(object message, Exception t) { write(4, message, t); }

			private void write(int level, object message, Exception t)
			{
				if (level < Threshold) return;
				Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + Levels[level] + "] " + name + " - " + message + (t == null ? "" : Environment.NewLine + t));
			}
		}
	}
}
