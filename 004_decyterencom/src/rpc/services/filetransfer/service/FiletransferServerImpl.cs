/*
 * Receives files over RPC in three calls: initializeTransfer registers an IncomingFile backed by a
 * temporary file and returns its ID, sendBlock appends digest-checked blocks, and finishTransfer
 * checks size and whole-file digest. The maps _files and _timeouts are keyed by that ID and shared
 * between RPC threads and the timer thread. Each transfer gets a TimeoutTask that fails it through
 * finishTransferImpl when no block or finish call arrives within one timer period. Listeners hear
 * onRequest (and may reject), then onStart, onProgress per block, and finally onCompletion or
 * onFailure, each dispatch made while holding the listener list's monitor.
 */
using System;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.services.filetransfer.RpcFiletransfer" })]
	public partial class FiletransferServerImpl : global::java.lang.Object, global::de.cyteren.com.rpc.services.filetransfer.RpcFiletransfer
	{
		// Runs the per-transfer TimeoutTasks and, when the server created it, the hourly
		// PurgeTimerTask.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::java.util.Timer _timeoutTimer;
		// Guarded by its own monitor: every add, remove and iteration in this class locks the list
		// first, because LinkedList is not thread-safe.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/com/rpc/services/filetransfer/service/FiletransferServiceEventListener;>;")]
		private global::java.util.List _eventListeners;
		// Transfers in progress, keyed by IncomingFile ID; entered only after the temporary file
		// and streams exist, and read by sendBlock and finishTransferImpl.
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/String;Lde/cyteren/com/rpc/services/filetransfer/service/IncomingFile;>;")]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::java.util.Map _files;
		// Live TimeoutTasks under the same IDs; an entry is removed when its transfer finishes,
		// after which sendBlock on that ID returns false.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/String;Lde/cyteren/com/rpc/services/filetransfer/service/FiletransferServerImpl$TimeoutTask;>;")]
		private global::java.util.Map _timeouts;
		// Initial value of the rejected flag on every request event; listeners may overwrite it.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private bool _denyByDefault;
		// Milliseconds between TimeoutTask checks, passed straight to Timer.scheduleAtFixedRate,
		// which throws IllegalArgumentException unless it is positive.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private long _defaultTimeout;
		// Returns a server's timer to other code in this assembly.
		[global::IKVM.Attributes.LineNumberTable(41), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal static global::java.util.Timer accessTimeoutTimer(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl server)
		{
			return server._timeoutTimer;
		}
		// Single end point for every transfer: a normal finish passes a null error, while write
		// failures and timeouts pass their own error with an empty digest. The first problem found
		// becomes the error and later checks are skipped, so a caller-supplied error always wins.
		// Returns true and fires onCompletion only when the file exists, closed cleanly, and its
		// sent count, on-disk length and digest all match; otherwise fires onFailure with the
		// error and returns false.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 117, 114, 166, 166, 114, 166, 134, 231, 70, 255, 1, 73, 229, 57, 161, 134, 
			199, 183, 167, 188, 167, 191, 2, 199, 134, 103, 173, 166, 103, 173, 159, 8, 
			138, 127, 10, 226, 69, 105, 173, 159, 8, 139, 127, 10 })]
		private bool finishTransferImpl(string id, byte[] fileDigest, string error)
		{
			global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl.TimeoutTask task = (global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl.TimeoutTask)this._timeouts.get(id);
			// Pulsing first means a timer check running before the cancel below sees activity, and
			// does not start a second, timeout failure for the same ID.
			if (task != null)
			{
				task.pulse();
			}
			global::de.cyteren.com.rpc.services.filetransfer.service.IncomingFile file = (global::de.cyteren.com.rpc.services.filetransfer.service.IncomingFile)this._files.get(id);
			// An unknown ID still produces a failure event below, carrying a null file.
			if (file == null && error == null)
			{
				error = "File did not exist on server any more.";
			}
			if (file != null)
			{
				// Closing flushes the buffered stream, so the on-disk length checked below
				// includes every written byte; the stream is closed even when an error was already
				// given.
				try
				{
					file.getStream().close();
				}
				catch (global::java.io.IOException)
				{
					if (error == null)
					{
						error = "IOException on closing file stream.";
					}
				}
			}
			// When file is null the error is already set, so the short-circuit keeps these checks
			// away from file. sendBlock caps writes at the announced size, so a sent count below
			// it means blocks are missing, e.g. 700 of 1000 bytes.
			if (error == null && file.getSendBytes() < file.getFilesize())
			{
				error = "Filetransfer finished on incomplete file.";
			}
			// Compares what actually reached the temporary file with the announced size.
			if (error == null && file.getFile().length() != file.getFilesize())
			{
				error = "File on server is smaller than expected.";
			}
			// The stream's digest has seen every byte written through it, so this is the
			// whole-file digest; calling digest() also resets it.
			if (error == null && !global::java.util.Arrays.equals(file.getStream().getMessageDigest().digest(), fileDigest))
			{
				error = "The file digest failed.";
			}
			// Cancelling stops further checks, and removing the entry makes later sendBlock calls
			// on this ID return false; the entry in _files stays in place here.
			if (task != null)
			{
				task.cancel();
				this._timeouts.remove(id);
			}
			global::java.util.List listeners;
			global::java.util.Iterator iterator;
			if (error == null)
			{
				global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferCompletedEvent completedEvent = new global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferCompletedEvent(file);
				// Callbacks run while the list's monitor is held, so a callback must not add or
				// remove listeners during this iteration.
				global::System.Threading.Monitor.Enter(listeners = this._eventListeners);
				try
				{
					iterator = this._eventListeners.iterator();
					while (iterator.hasNext())
					{
						global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener listener = (global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener)iterator.next();
						listener.onCompletion(completedEvent);
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(listeners);
				}
				return true;
			}
			else
			{
				// file is null here when the ID was unknown.
				global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferFailedEvent failedEvent = new global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferFailedEvent(file, error);
				global::System.Threading.Monitor.Enter(listeners = this._eventListeners);
				try
				{
					iterator = this._eventListeners.iterator();
					while (iterator.hasNext())
					{
						global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener listener = (global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener)iterator.next();
						listener.onFailure(failedEvent);
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(listeners);
				}
				return false;
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 120, 67, 232, 20, 235, 69, 139, 235, 102, 103, 103, 134, 145, 255, 
			3, 75, 135 })]
		public FiletransferServerImpl(bool denyByDefault, long timeout, global::java.util.Timer timer)
		{
			this._eventListeners = new global::java.util.LinkedList();
			this._files = new global::java.util.concurrent.ConcurrentHashMap();
			this._timeouts = new global::java.util.concurrent.ConcurrentHashMap();
			this._denyByDefault = denyByDefault;
			this._defaultTimeout = timeout;
			// With no timer given, creates a daemon timer, which never keeps the process alive,
			// and schedules a PurgeTimerTask on it first after 3600000 ms (one hour) and then
			// hourly; a supplied timer is used as is, and no purge task is scheduled on it here.
			if (timer == null)
			{
				this._timeoutTimer = new global::java.util.Timer("XML-RPC Filetransfer Timeout", true);
				this._timeoutTimer.schedule(new global::de.cyteren.com.rpc.services.filetransfer.service.PurgeTimerTask(this), 3600000L, 3600000L);
			}
			else
			{
				this._timeoutTimer = timer;
			}
		}
		// Appends the listener without checking for duplicates, so one listener added twice is
		// called twice per event.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 69, 141, 127, 9 })]
		public virtual bool addEventListener(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener listener)
		{
			global::java.util.List listeners;
			global::System.Threading.Monitor.Enter(listeners = this._eventListeners);
			try
			{
				return this._eventListeners.add(listener);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(listeners);
			}
		}
		// Removes only the first occurrence; returns false when the listener was not registered.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 84, 141, 127, 9 })]
		public virtual bool removeEventListener(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener listener)
		{
			global::java.util.List listeners;
			global::System.Threading.Monitor.Enter(listeners = this._eventListeners);
			try
			{
				return this._eventListeners.remove(listener);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(listeners);
			}
		}
		// RPC entry point for the client's last call; fileDigest must be the whole-file digest,
		// using the algorithm named in initializeTransfer.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(148)]
		public virtual bool finishTransfer(string id, byte[] fileDigest)
		{
			return this.finishTransferImpl(id, fileDigest, null);
		}
		// Returns the new transfer ID, or an empty string when a listener rejected the request or
		// the temporary file, digests or stream could not be created; the result does not tell
		// these two cases apart.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 147, 104, 162, 251, 69, 229, 61, 225, 70, 102, 103, 103, 103, 103, 167, 
			103, 139, 204, 135, 174, 159, 8, 138, 127, 13, 171, 230, 72, 145, 105, 137, 
			186, 104, 104, 255, 30, 70, 229, 60, 161, 198, 179, 104, 174, 159, 8, 139, 
			191, 13, 110, 149, 148 })]
		public virtual string initializeTransfer(string description, string fileName, string mimeType, string fileSize, string digestName)
		{
			// A non-numeric fileSize throws NumberFormatException before any event fires.
			long size = global::java.lang.Long.parseLong(fileSize);
			global::de.cyteren.com.rpc.authentication.RpcAuthToken authToken = null;
			try
			{
				// A call without a current token, signalled by IllegalStateException, leaves the
				// file with a null token rather than failing.
				authToken = global::de.cyteren.com.rpc.authentication.RpcAuth.getCurrentAuthToken();
			}
			catch (global::java.lang.IllegalStateException)
			{
			}
			// Filled in before onRequest so listeners can decide from description, name, size,
			// MIME type and token.
			global::de.cyteren.com.rpc.services.filetransfer.service.IncomingFile file = new global::de.cyteren.com.rpc.services.filetransfer.service.IncomingFile();
			file.setDescription(description);
			file.setFilename(fileName);
			file.setFilesize(size);
			file.setMimeType(mimeType);
			file.setAuthToken(authToken);
			global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferRequestedEvent requestedEvent = new global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferRequestedEvent(file);
			// Listeners see this preset flag and each may change it; since they run in order, the
			// last one to set it decides.
			if (this._denyByDefault)
			{
				requestedEvent.setTransferRejected(true);
			}
			else
			{
				requestedEvent.setTransferRejected(false);
			}
			global::java.util.List listeners;
			global::System.Threading.Monitor.Enter(listeners = this._eventListeners);
			try
			{
				global::java.util.Iterator iterator = this._eventListeners.iterator();
				while (iterator.hasNext())
				{
					global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener listener = (global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener)iterator.next();
					listener.onRequest(requestedEvent);
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(listeners);
			}
			// A rejected request never reaches onStart and gets no timeout task and no failure
			// event.
			if (requestedEvent.isTransferRejected())
			{
				return "";
			}
			global::java.io.File tempFile = null;
			try
			{
				tempFile = global::java.io.File.createTempFile("filetransfer", ".tmp");
				// Two instances of one algorithm: blockDigest checks each block on its own in
				// sendBlock, while fileDigest, wrapped around the stream, accumulates the whole
				// file for finishTransferImpl. An unknown digestName throws
				// NoSuchAlgorithmException, caught below.
				global::java.security.MessageDigest blockDigest = global::java.security.MessageDigest.getInstance(digestName);
				global::java.security.MessageDigest fileDigest = global::java.security.MessageDigest.getInstance(digestName);
				global::java.security.DigestOutputStream stream = new global::java.security.DigestOutputStream(new global::java.io.BufferedOutputStream(new global::java.io.FileOutputStream(tempFile)), fileDigest);
				file.setFile(tempFile);
				file.setDigest(blockDigest);
				file.setStream(stream);
			}
			catch (global::java.lang.Exception)
			{
				// The transfer cannot be received; the temporary file is not left behind.
				if (tempFile != null)
				{
					tempFile.delete();
				}
				return "";
			}
			// Registered only after setup succeeded, so every entry in _files has an open stream.
			this._files.put(file.getId(), file);
			global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferStartedEvent startedEvent = new global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferStartedEvent(file);
			global::java.util.List startListeners;
			global::System.Threading.Monitor.Enter(startListeners = this._eventListeners);
			try
			{
				global::java.util.Iterator startIterator = this._eventListeners.iterator();
				while (startIterator.hasNext())
				{
					global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener startListener = (global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener)startIterator.next();
					startListener.onStart(startedEvent);
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(startListeners);
			}
			// Scheduled with delay 0, so the first check runs at once and only records the
			// counter. Example with 30000 ms: no block by 30000 fails the transfer, while a block
			// at 10000 moves the earliest failure to 60000.
			global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl.TimeoutTask timeoutTask = new global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl.TimeoutTask(this, file.getId());
			this._timeoutTimer.scheduleAtFixedRate(timeoutTask, 0L, this._defaultTimeout);
			this._timeouts.put(file.getId(), timeoutTask);
			return file.getId();
		}
		// Appends one block when the ID has a live timeout task, the block matches blockDigest,
		// and the file has not grown past its announced size; otherwise returns false without
		// writing. Blocks are appended in the order the calls arrive.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 246, 114, 134, 235, 69, 162, 130, 114, 166, 130, 184, 162, 108, 172, 162, 
			198, 100, 176, 203, 111, 255, 1, 71, 229, 59, 161, 115, 162, 112, 149, 104, 
			174, 159, 8, 139, 127, 13, 226, 70 })]
		public virtual bool sendBlock(string id, int blockNumber, byte[] block, byte[] blockDigest)
		{
			global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl.TimeoutTask task = (global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl.TimeoutTask)this._timeouts.get(id);
			// Any call on a live ID counts as activity for the timeout, even if the block is then
			// refused.
			if (task != null)
			{
				task.pulse();
			}
			else
			{
				return false;
			}
			bool valid = true;
			global::de.cyteren.com.rpc.services.filetransfer.service.IncomingFile file = (global::de.cyteren.com.rpc.services.filetransfer.service.IncomingFile)this._files.get(id);
			if (file == null)
			{
				valid = false;
			}
			// digest(block) hashes this block alone and resets blockDigest, so each block is
			// checked independently of earlier ones.
			if (!global::java.util.Arrays.equals(file.getDigest().digest(block), blockDigest))
			{
				valid = false;
			}
			// The stream is flushed after each write, so the on-disk length equals the bytes
			// written so far.
			long length = file.getFile().length();
			if (length > file.getFilesize())
			{
				valid = false;
			}
			if (valid)
			{
				int count = block.Length;
				// Trims the last block to the announced size; e.g. size 1000, 900 on disk and a
				// 256-byte block gives count 100. At full size count is 0, nothing is written and
				// the call still returns true.
				if (length + count > file.getFilesize())
				{
					count = (int)(file.getFilesize() - length);
				}
				try
				{
					file.getStream().write(block, 0, count);
					file.getStream().flush();
				}
				catch (global::java.io.IOException)
				{
					// A write failure ends the transfer at once with a failure event; the empty
					// digest is never compared because an error is given.
					this.finishTransferImpl(id, new byte[0], "Writing to file stream caused exception.");
					return false;
				}
				file.setSendBytes(file.getSendBytes() + count);
				// Progress is a fraction from 0 to 1; with size 0 this is 0/0, giving NaN, since
				// double division does not throw.
				file.setProgress((double)file.getSendBytes() / (double)file.getFilesize());
				global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferProgressEvent progressEvent = new global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferProgressEvent(file);
				global::java.util.List listeners;
				global::System.Threading.Monitor.Enter(listeners = this._eventListeners);
				try
				{
					global::java.util.Iterator iterator = this._eventListeners.iterator();
					while (iterator.hasNext())
					{
						global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener listener = (global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServiceEventListener)iterator.next();
						listener.onProgress(progressEvent);
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(listeners);
				}
				return true;
			}
			return false;
		}
		// Lets TimeoutTask, running on the timer thread, reach the private finishTransferImpl.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(41), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal static bool accessFinishTransferImpl(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl server, string id, byte[] fileDigest, string error)
		{
			return server.finishTransferImpl(id, fileDigest, error);
		}

		// Idle detector for one transfer: sendBlock and finishTransferImpl bump counter through
		// pulse, and each timer run compares it with the value seen last time; an unchanged value
		// means a full period passed with no activity.
		[global::IKVM.Attributes.SourceFile("FiletransferServerImpl.java")]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Private)]
		internal sealed class TimeoutTask : global::java.util.TimerTask
		{
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
			internal global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl owner;
			// Volatile, since RPC threads pulse while the timer thread reads it.
			private volatile int counter;
			/// <summary>
			/// Read and written only by run on the timer thread; starts at -1 so the first run, at
			/// delay 0, never matches counter 0.
			/// </summary>
			private int lastCounter;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
			private string fileId;
			[global::IKVM.Attributes.LineNumberTable(new byte[] { 33, 110 })]
			public void pulse()
			{
				this.counter++;
			}
			
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(new byte[] { 12, 239, 60, 103, 199, 103 })]
			public TimeoutTask(global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl owner, string fileId)
			{
				this.owner = owner;
				this.counter = 0;
				this.lastCounter = -1;
				this.fileId = fileId;
			}
			
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(new byte[] { 19, 177, 255, 3, 69, 140 })]
			public override void run()
			{
				// On timeout, finishTransferImpl itself cancels this task and removes it from
				// _timeouts, so it does not fire again.
				if (this.counter == this.lastCounter)
				{
					global::de.cyteren.com.rpc.services.filetransfer.service.FiletransferServerImpl.accessFinishTransferImpl(this.owner, this.fileId, new byte[0], "Timeout because client did not send any more data.");
				}
				else
				{
					this.lastCounter = this.counter;
				}
			}
		}
	}
}
