/*
 * Sends a local file to a server through an RpcFiletransfer proxy in numbered blocks and reports
 * each stage to registered listeners. The public sendFile overloads fill in a missing description,
 * filename, MIME type and hash algorithm with defaults. They then build an OutgoingFile with a
 * per-block digest and a digesting input stream, and pass it to the private sendFile. That method
 * opens the transfer with initializeTransfer, streams blocks with sendBlock and closes it with
 * finishTransfer, which carries the whole-file hash. The proxy must be set once before sending,
 * and the shared listener list is guarded by locking on it.
 */
namespace de.cyteren.com.rpc.services.filetransfer.agent
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	using global::ikvm.@internal;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	using global::java.io;
	using global::java.lang;
	using global::java.net;
	using global::java.security;
	using global::java.util;
	using global::org.apache.commons.lang;

	[Implements(new string[]
	{
		"de.cyteren.com.rpc.services.RpcAgent"	})]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/services/RpcAgent<Lde/cyteren/com/rpc/services/filetransfer/RpcFiletransfer;Lde/cyteren/com/rpc/services/filetransfer/agent/FiletransferAgentEventListener;>;")]
	public class FiletransferAgent : Object, RpcAgent
	{
		// Hash algorithms a transfer can use. Each constant's name goes to
		// MessageDigest.getInstance, so any new constant needs a name the Java security providers
		// accept.
		[global::System.Serializable]
		[Signature("Ljava/lang/Enum<Lde/cyteren/com/rpc/services/filetransfer/agent/FiletransferAgent$Hash;>;")]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
		public sealed class Hash : Enum
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static Hash MD5;

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static Hash SHA;

			[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
			private static Hash[] _values;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[Signature("()V")]
			[LineNumberTable(48)]
			private Hash(string name, int ordinal)
				: base(name, ordinal)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(48)]
			public static Hash[] values()
			{
				// Returns a copy, so callers cannot change the shared array.
				return (Hash[])_values.Clone();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(48)]
			public static Hash valueOf(string name)
			{
				return (Hash)Enum.valueOf(ClassLiteral<Hash>.Value, name);
			}

			[LineNumberTable(new byte[] { 0, 112, 240, 61 })]
			static Hash()
			{
				MD5 = new Hash("MD5", 0);
				SHA = new Hash("SHA", 1);
				_values = new Hash[] { MD5, SHA };
			}
		}

		// Bytes requested per read and size of the buffer allocated at the start of each transfer.
		// Defaults to 4000.
		public int BUFFER_SIZE;

		// Algorithm used when a caller passes no Hash. Defaults to SHA.
		public Hash HASH_METHOD;

		[Signature("Ljava/util/List<Lde/cyteren/com/rpc/services/filetransfer/agent/FiletransferAgentEventListener;>;")]
		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal List _eventlisteners;

		private RpcFiletransfer _client;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 6, 139, 144, 103 })]
		public virtual void setProxy(RpcFiletransfer proxy)
		{
			// The proxy can be set only once and a second call throws. Passing null leaves the
			// slot empty, so a later call still succeeds.
			if (_client != null)
			{
				throw new IllegalStateException("The proxy for this FiletransferAgent has allready been set.");
			}
			_client = proxy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 69, 106 })]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException"		})]
		public virtual void sendFile(string description, string filename, File file)
		{
			sendFile(description, filename, null, file);
		}

		[LineNumberTable(new byte[] { 91, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException"		})]
		public virtual void sendFile(string description, string filename, string mimeType, File file)
		{
			sendFile(description, filename, mimeType, null, file);
		}

		[LineNumberTable(new byte[]
		{
			118, 140, 102, 134, 208, 135, 134, 210, 135, 134,
			214, 135, 135, 232, 69, 109, 114, 255, 65, 71,
			229, 60, 129, 211, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException"		})]
		public virtual void sendFile(string description, string filename, string mimeType, Hash hashMethod, File file)
		{
			OutgoingFile outgoingFile;
			Validate.notNull(file, "File method must not be null");
			outgoingFile = new OutgoingFile();
			if (description == null)
			{
				outgoingFile.setDescription("");
			}
			else
			{
				outgoingFile.setDescription(description);
			}
			if (filename == null)
			{
				outgoingFile.setFilename(file.getName());
			}
			else
			{
				outgoingFile.setFilename(filename);
			}
			if (mimeType == null)
			{
				// The guess comes from the filename's extension and can be null when the extension
				// is not recognized.
				outgoingFile.setMimeType(URLConnection.guessContentTypeFromName(outgoingFile.getFilename()));
			}
			else
			{
				outgoingFile.setMimeType(mimeType);
			}
			if (hashMethod == null)
			{
				hashMethod = HASH_METHOD;
			}
			try
			{
				outgoingFile.setFilesize(file.length());
				// Two digests of the same algorithm: this one hashes each block on its own, and
				// the one inside the stream accumulates over the whole file for finishTransfer.
				outgoingFile.setDigest(MessageDigest.getInstance(hashMethod.name()));
				OutgoingFile outgoingFile2;
				outgoingFile2 = outgoingFile;
				outgoingFile2.setStream(new DigestInputStream(new BufferedInputStream(new FileInputStream(file)), MessageDigest.getInstance(hashMethod.name())));
			}
			catch (global::java.lang.Exception ex)
			{
				// Failures while preparing, such as a missing file or an unknown algorithm name,
				// become FILE_IO_FAILURE and are thrown without reaching listeners, since the
				// private sendFile is never called.
				throw new FiletransferFailedException(FiletransferFailedEvent.Codes.FILE_IO_FAILURE, outgoingFile, "Unable to create outgoing file", ex);
			}
			sendFile(outgoingFile);
		}

		[LineNumberTable(new byte[] { 160, 114, 191, 21, 171, 241, 69, 242, 69, 160, 140, 185, 155, 166, 103, 112, 159, 0, 135, 171, 157, 178, 197, 242, 71, 157, 166, 241, 69, 255, 83, 89, 103, 233, 42, 130, 104, 159, 1, 130, 144, 104, 159, 1, 130, 144, 104, 219, 159, 13 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException"		})]
		private void sendFile(OutgoingFile of)
		{
			string key;
			byte[] buffer;
			int count;
			int blockNumber = 0;
			FiletransferProgressEvent progressEvent;
			try
			{
				// The size goes as a decimal string, e.g. 10000 becomes "10000", along with the
				// per-block digest's algorithm name. A null, empty or whitespace-only key counts
				// as a refusal.
				key = _client.initializeTransfer(of.getDescription(), of.getFilename(), of.getMimeType(), global::java.lang.String.valueOf(of.getFilesize()), of.getDigest().getAlgorithm());
				if (StringUtils.isNotBlank(key))
				{
					// Start is reported only after a key is obtained, so a refused transfer yields
					// a failure event with no start event.
					notifyEventListener(new FiletransferStartedEvent(of));
				}
				else
				{
					throw new FiletransferFailedException(FiletransferFailedEvent.Codes.DENIED_BY_SERVER, of, "Filetransfer was denied by server");
				}
				// Allocated once and reused. For example, a 10000-byte file whose reads fill the
				// buffer goes as blocks 1 and 2 of 4000 bytes and block 3 of 2000.
				buffer = new byte[BUFFER_SIZE];
				// read may return fewer than BUFFER_SIZE bytes; only the bytes read are sent, hashed
				// and counted. Blocks are numbered from 1 in the order they are read.
				while ((count = of.getStream().read(buffer, 0, BUFFER_SIZE)) > 0)
				{
					// A short read is copied to an array of exact length, so bytes left from an
					// earlier, longer read are not sent.
					byte[] block = count == BUFFER_SIZE ? buffer : Arrays.copyOf(buffer, count);
					// digest(block) also resets the per-block digest, so each block hash is
					// independent of the ones before it.
					if (!_client.sendBlock(key, ++blockNumber, block, of.getDigest().digest(block)))
					{
						throw new FiletransferFailedException(FiletransferFailedEvent.Codes.ABORTED_BY_SERVER, of, "Filetransfer aborted by server");
					}
					// The event is created before the byte count and progress are advanced for
					// this block, and dispatched after.
					progressEvent = new FiletransferProgressEvent(of);
					of.setSendBytes(of.getSendBytes() + count);
					// The value is clamped to 1. With a zero-byte file no block is sent, so this
					// division never runs.
					of.setProgress(global::java.lang.Math.min((double)of.getSendBytes() / (double)of.getFilesize(), (double)1f));
					notifyEventListener(progressEvent);
					// If a listener aborted the event, the server is sent finishTransfer with the
					// hash of the bytes read so far, and then ABORTED_BY_CLIENT is thrown.
					if (!progressEvent.isAborted())
					{
						continue;
					}
					_client.finishTransfer(key, of.getStream().getMessageDigest().digest());
					throw new FiletransferFailedException(FiletransferFailedEvent.Codes.ABORTED_BY_CLIENT, of, "Filetransfer aborted by client");
				}
				// The whole-file hash comes from the stream's digest, which has seen every byte
				// read. A false reply is reported as FILE_CORRUPT.
				if (_client.finishTransfer(key, of.getStream().getMessageDigest().digest()))
				{
					notifyEventListener(new FiletransferCompletedEvent(of));
				}
				else
				{
					throw new FiletransferFailedException(FiletransferFailedEvent.Codes.FILE_CORRUPT, of, "Server did not receive valid file");
				}
			}
			catch (FiletransferFailedException ex)
			{
				// Failures raised above land here, so listeners hear of each one once before it is
				// rethrown unchanged.
				notifyEventListener(ex);
				throw;
			}
			catch (RpcException ex)
			{
				FiletransferFailedException failure;
				// Failed RPC calls become XMLRPC_EXCEPTION, keeping the RpcException as the cause.
				failure = new FiletransferFailedException(FiletransferFailedEvent.Codes.XMLRPC_EXCEPTION, of, "XML-RPC call failed", ex);
				notifyEventListener(failure);
				throw failure;
			}
			catch (IOException ex)
			{
				FiletransferFailedException failure;
				// Read errors from the stream become FILE_IO_FAILURE. Other exception types pass
				// through without any listener being told.
				failure = new FiletransferFailedException(FiletransferFailedEvent.Codes.FILE_IO_FAILURE, of, "Failed reding file to be sent", ex);
				notifyEventListener(failure);
				throw failure;
			}
			finally
			{
				// Runs on every exit from this method, so the stream is closed after success and
				// after failure alike.
				finishStreamSilently(of);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 221, 141, 159, 4, 139, 140, 139, 140, 139, 140, 139, 174, 127, 9 })]
		private void notifyEventListener(RpcEvent rpcEvent)
		{
			// Listeners run while the list lock is held, so add and remove calls from other
			// threads wait until dispatch ends.
			lock (_eventlisteners)
			{
				Iterator iterator;
				iterator = _eventlisteners.iterator();
				while (iterator.hasNext())
				{
					FiletransferAgentEventListener filetransferAgentEventListener;
					filetransferAgentEventListener = (FiletransferAgentEventListener)iterator.next();
					// The type checks are independent, so an event matching several types reaches
					// each matching callback. A FiletransferFailedException goes to onFailure.
					if (rpcEvent is FiletransferStartedEvent)
					{
						filetransferAgentEventListener.onStart((FiletransferStartedEvent)rpcEvent);
					}
					if (rpcEvent is FiletransferProgressEvent)
					{
						filetransferAgentEventListener.onProgress((FiletransferProgressEvent)rpcEvent);
					}
					if (rpcEvent is FiletransferCompletedEvent)
					{
						filetransferAgentEventListener.onCompletion((FiletransferCompletedEvent)rpcEvent);
					}
					if (!(rpcEvent is FiletransferFailedEvent))
					{
						continue;
					}
					filetransferAgentEventListener.onFailure((FiletransferFailedEvent)rpcEvent);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 211, 255, 1, 69, 229, 61, 193 })]
		private void finishStreamSilently(OutgoingFile of)
		{
			try
			{
				// Errors on close are ignored, so they cannot replace the transfer's own outcome
				// from inside the finally block.
				of.getStream().close();
			}
			catch (IOException)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 33, 141, 127, 9 })]
		public virtual bool removeEventListener(FiletransferAgentEventListener listener)
		{
			lock (_eventlisteners)
			{
				return _eventlisteners.remove(listener);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 20, 141, 127, 9 })]
		public virtual bool addEventListener(FiletransferAgentEventListener listener)
		{
			lock (_eventlisteners)
			{
				// Duplicates are kept, so a listener added twice is called twice for each event.
				return _eventlisteners.add(listener);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 17, 232, 55, 171, 235, 86, 235, 50 })]
		public FiletransferAgent()
		{
			BUFFER_SIZE = 4000;
			HASH_METHOD = Hash.SHA;
			_eventlisteners = new LinkedList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 28, 232, 44, 171, 235, 86, 235, 60, 103 })]
		public FiletransferAgent(RpcFiletransfer proxy)
		{
			BUFFER_SIZE = 4000;
			HASH_METHOD = Hash.SHA;
			_eventlisteners = new LinkedList();
			setProxy(proxy);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 49, 105 })]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException"		})]
		public virtual void sendFile(string description, File file)
		{
			// Chains through the overloads with null filename, MIME type and hash, so the file's
			// name, a guessed type and HASH_METHOD are used.
			sendFile(description, null, file);
		}

		[Signature("()Ljava/lang/Class<Lde/cyteren/com/rpc/services/filetransfer/RpcFiletransfer;>;")]
		public virtual Class getProcessorType()
		{
			// Returns the class literal of RpcFiletransfer, the proxy type setProxy casts to.
			return ClassLiteral<RpcFiletransfer>.Value;
		}

		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(43)]
		public virtual bool removeEventListener(RpcEventListener listener)
		{
			// Casts the general listener, so a listener of another type fails with a cast
			// exception.
			return removeEventListener((FiletransferAgentEventListener)listener);
		}

		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(43)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool addEventListener(RpcEventListener listener)
		{
			return addEventListener((FiletransferAgentEventListener)listener);
		}

		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(43)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void setProxy(object proxy)
		{
			setProxy((RpcFiletransfer)proxy);
		}
	}
}
