// Stand-in for Java's java.lang.Throwable and its common subclasses (all System.Exception, as IKVM maps them).
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace java.lang
{
	[global::System.Serializable]
	public class Throwable : global::System.Exception
	{
		// Java's message, which unlike .NET's Message may be null.
		private readonly string message;
		public Throwable() { }
		public Throwable(string message) : base(message) { this.message = message; }
		public Throwable(string message, global::System.Exception cause) : base(message, cause) { this.message = message; }
		[HideFromJava]
		protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context) { message = info.GetString("Message"); }
		public override string Message { get { return message ?? GetType().FullName; } }
		public virtual string getMessage() { return message; }
		/// <summary>
		/// Java's initCause is absent here, so the cause can only be set through a constructor, as
		/// InnerException.
		/// </summary>
		public virtual global::System.Exception getCause() { return InnerException; }
		public virtual string toString() { string m = getMessage(); return Class.forType(GetType()).getName() + (m != null ? ": " + m : ""); }
		public override string ToString()
		{
			return toString() + (StackTrace == null ? "" : global::System.Environment.NewLine + StackTrace)
				+ (InnerException == null ? "" : global::System.Environment.NewLine + "Caused by: " + InnerException);
		}

		public static string instancehelper_getMessage(global::System.Exception e) { return e is Throwable t ? t.getMessage() : e.Message; }
		public static global::System.Exception instancehelper_getCause(global::System.Exception e) { return e is Throwable t ? t.getCause() : e.InnerException; }
		public static string instancehelper_toString(global::System.Exception e) { if (e is Throwable t) return t.toString(); return e.GetType().FullName + (e.Message != null ? ": " + e.Message : ""); }
		// A .NET exception's stack trace cannot be replaced; nothing reads it back here, so this does nothing.
		public static void instancehelper_setStackTrace(global::System.Exception e, StackTraceElement[] stackTrace) { }

		// Called by the converted catch blocks: the first two give the caught
		// exception as Java sees it (the second only if it is of the caught type, else null); the third does nothing.
		public static global::System.Exception mapException(global::System.Exception e, bool remove) { return ikvm.runtime.Util.mapException(e); }
		public static global::System.Exception mapException(global::System.Exception e, global::System.Type caughtType, bool remove)
		{
			global::System.Exception mapped = ikvm.runtime.Util.mapException(e);
			return caughtType.IsInstanceOfType(mapped) ? mapped : null;
		}
		public static void suppressFillInStackTrace() { }
	}

	/// <summary>
	/// No members: Java's getClassName, getMethodName, getFileName and getLineNumber are absent.
	/// </summary>
	[global::System.Serializable]
	public sealed class StackTraceElement : Object
	{
	}

	[global::System.Serializable]
	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(string message, global::System.Exception cause) : base(message, cause) { }
		[HideFromJava]
		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[global::System.Serializable]
	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
		[HideFromJava]
		protected RuntimeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[global::System.Serializable]
	public class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
		[HideFromJava]
		protected Error(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[global::System.Serializable]
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
		[HideFromJava]
		protected IllegalArgumentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[global::System.Serializable]
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message) { }
		public IllegalStateException(string message, global::System.Exception cause) : base(message, cause) { }
	}

	[global::System.Serializable]
	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}

	[global::System.Serializable]
	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException(string message) : base(message) { }
	}

	[global::System.Serializable]
	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException(string message) : base(message) { }
	}

	[global::System.Serializable]
	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException(string message) : base(message) { }
	}

	[global::System.Serializable]
	public class ClassCastException : RuntimeException
	{
		public ClassCastException(string message) : base(message) { }
	}


	[global::System.Serializable]
	public class ReflectiveOperationException : Exception
	{
		public ReflectiveOperationException(string message) : base(message) { }
		public ReflectiveOperationException(string message, global::System.Exception cause) : base(message, cause) { }
	}

	[global::System.Serializable]
	public class ClassNotFoundException : ReflectiveOperationException
	{
		public ClassNotFoundException(string message) : base(message) { }
	}

	[global::System.Serializable]
	public class IllegalAccessException : ReflectiveOperationException
	{
		public IllegalAccessException(string message) : base(message) { }
	}

	[global::System.Serializable]
	public class InstantiationException : ReflectiveOperationException
	{
		public InstantiationException(string message) : base(message) { }
	}

	[global::System.Serializable]
	public class NoSuchMethodException : ReflectiveOperationException
	{
		public NoSuchMethodException(string message) : base(message) { }
	}

}
