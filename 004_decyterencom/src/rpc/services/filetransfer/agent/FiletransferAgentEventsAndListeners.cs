/*
 * Event objects passed to listeners while an outgoing file transfer runs on the agent side,
 * covering start, progress, completion and failure. Each event wraps the same OutgoingFile. The
 * progress event reads progress live from that file and also carries an aborted flag that a
 * handler can change. Failure is an interface exposing reason details, with its numeric reason
 * codes nested inside it. A listener base class with empty handlers lets callers react to only the
 * events they care about.
 */
using System;
using de.cyteren.com.rpc.services;

namespace de.cyteren.com.rpc.services.filetransfer.agent
{
	public class FiletransferStartedEvent : global::java.lang.Object, RpcEvent
	{
		public FiletransferStartedEvent(OutgoingFile @file)
		{
			this._file = @file;
		}
		
		public virtual OutgoingFile getFile()
		{
			return this._file;
		}
		
		private OutgoingFile _file;
	}
}

namespace de.cyteren.com.rpc.services.filetransfer.agent
{
	public class FiletransferProgressEvent : global::java.lang.Object, RpcEvent
	{
		public FiletransferProgressEvent(OutgoingFile @file)
		{
			// The flag starts false, so a progress event reports not aborted unless some handler
			// calls setAborted on it.
			this._aborted = false;
			this._file = @file;
		}
		
		public virtual bool isAborted()
		{
			return this._aborted;
		}
		
		public virtual OutgoingFile getFile()
		{
			return this._file;
		}
		
		/// <summary>
		/// Not a snapshot: each call asks the wrapped file for its current progress, so two calls
		/// on one event can return different values.
		/// </summary>
		public virtual double getProgress()
		{
			return this._file.getProgress();
		}
		
		/// <summary>
		/// The only mutable state in these events; the change is visible only to code holding this
		/// same event instance.
		/// </summary>
		public virtual void setAborted(bool aborted)
		{
			this._aborted = aborted;
		}
		
		private bool _aborted;
		
		private OutgoingFile _file;
	}
}

namespace de.cyteren.com.rpc.services.filetransfer.agent
{
	public class FiletransferCompletedEvent : global::java.lang.Object, RpcEvent
	{
		public FiletransferCompletedEvent(OutgoingFile @file)
		{
			this._file = @file;
		}
		
		public virtual OutgoingFile getFile()
		{
			return this._file;
		}
		
		private OutgoingFile _file;
	}
}

namespace de.cyteren.com.rpc.services.filetransfer.agent
{
	/// <summary>
	/// Every handler is empty, so a subclass overrides just the callbacks it needs and ignores the
	/// rest.
	/// </summary>
	public class FiletransferAgentEventListenerHelper : global::java.lang.Object, RpcEventListener, FiletransferAgentEventListener
	{
		public FiletransferAgentEventListenerHelper()
		{
		}
		
		public virtual void onCompletion(FiletransferCompletedEvent @event)
		{
		}
		
		public virtual void onFailure(FiletransferFailedEvent @event)
		{
		}
		
		public virtual void onProgress(FiletransferProgressEvent @event)
		{
		}
		
		public virtual void onStart(FiletransferStartedEvent @event)
		{
		}
	}
}

namespace de.cyteren.com.rpc.services.filetransfer.agent
{
	public interface FiletransferFailedEvent : RpcEvent
	{
		OutgoingFile getFile();
		
		string getReasonMessage();
		
		int getReasonCode();
		
		Exception getReasonThrowable();

		/// <summary>
		/// Reason codes for getReasonCode run from 1 to 6, so none of them is 0.
		/// </summary>
		public class Codes : global::java.lang.Object
		{
			public Codes()
			{
			}
			
			public const int DENIED_BY_SERVER = 1;
			
			public const int ABORTED_BY_CLIENT = 2;
			
			public const int ABORTED_BY_SERVER = 3;
			
			public const int FILE_CORRUPT = 4;
			
			public const int XMLRPC_EXCEPTION = 5;
			
			public const int FILE_IO_FAILURE = 6;
		}
	}
}
