/*
 * Reports a failed transfer both as a throwable exception and as a failure event for listeners. It
 * carries a reason code from FiletransferFailedEvent.Codes and the OutgoingFile involved. The
 * agent passes the same object to onFailure and then throws it.
 */
namespace de.cyteren.com.rpc.services.filetransfer.agent
{
	using global::IKVM.Attributes;
	using global::java.lang;

	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;

	[Serializable]
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedEvent"	})]
	public class FiletransferFailedException : global::java.lang.Exception, RpcEvent, FiletransferFailedEvent
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int _code;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private OutgoingFile _file;

		private const long serialVersionUID = -2573740260041251353L;

		// This variant is used when another exception caused the failure, such as an I/O or RPC
		// error, and keeps it as the cause.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 182, 107, 103, 103 })]
		public FiletransferFailedException(int errorCode, OutgoingFile file, string message, global::System.Exception cause)
			: base(message, cause)
		{
			_code = errorCode;
			_file = file;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 175, 105, 103, 103 })]
		public FiletransferFailedException(int errorCode, OutgoingFile file, string message)
			: base(message)
		{
			_code = errorCode;
			_file = file;
		}

		public virtual OutgoingFile getFile()
		{
			return _file;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(64)]
		public virtual string getReasonMessage()
		{
			// Returns the message given to the constructor.
			return Throwable.instancehelper_getMessage(this);
		}

		public virtual int getReasonCode()
		{
			return _code;
		}

		[LineNumberTable(new byte[] { 36, 103, 134, 194 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::System.Exception getReasonThrowable()
		{
			global::System.Exception cause;
			cause = Throwable.instancehelper_getCause(this);
			// Without a cause, the exception itself is returned, so the result is never null.
			if (cause == null)
			{
				return this;
			}
			return cause;
		}

		// Used when the exception is restored from serialized form.
		[HideFromJava]
		protected FiletransferFailedException(SerializationInfo value, StreamingContext context)
			: base(value, context)
		{
		}
	}
}
