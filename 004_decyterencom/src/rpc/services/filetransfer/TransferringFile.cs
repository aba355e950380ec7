/*
 * Holds the metadata and progress counters of a file being transferred, through plain getters and
 * setters that check nothing. Strings start empty and counters start at zero, while the file and
 * digest stay null until set.
 */
namespace de.cyteren.com.rpc.services.filetransfer
{
	using System.Runtime.CompilerServices;

	using global::java.io;
	using global::java.lang;
	using global::java.security;
	using global::org.apache.commons.lang;

	public abstract class TransferringFile : Object
	{
		private string _description;

		private string _filename;

		private string _mimeType;

		/// <summary>
		/// Running count of bytes handed to the server. The agent advances it only after the server
		/// accepts a block.
		/// </summary>
		private long _sendBytes;

		private long _filesize;

		/// <summary>
		/// Fraction of the file sent, stored as given. The agent keeps it between 0 and 1, e.g.
		/// 4000 of 10000 bytes gives 0.4.
		/// </summary>
		private double _progress;

		private File _file;

		/// <summary>
		/// Per-block digest: the agent hashes each block with it, apart from the whole-file digest
		/// held by the stream in OutgoingFile.
		/// </summary>
		private MessageDigest _digest;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { (byte)159, (byte)168, (byte)136, (byte)139, (byte)139, (byte)235, (byte)70, (byte)136, (byte)136 })]
		public TransferringFile()
		{
			_description = "";
			_filename = "";
			_mimeType = "";
			_sendBytes = 0L;
			_filesize = 0L;
			_progress = 0f;
		}

		public virtual File getFile()
		{
			return _file;
		}

		public virtual void setFile(File file)
		{
			_file = file;
		}

		public virtual string getFilename()
		{
			return _filename;
		}

		public virtual void setFilename(string filename)
		{
			_filename = filename;
		}

		public virtual string getMimeType()
		{
			return _mimeType;
		}

		public virtual void setMimeType(string mimeType)
		{
			_mimeType = mimeType;
		}

		public virtual MessageDigest getDigest()
		{
			return _digest;
		}

		public virtual void setDigest(MessageDigest digest)
		{
			_digest = digest;
		}

		public virtual long getSendBytes()
		{
			return _sendBytes;
		}

		public virtual void setSendBytes(long sendBytes)
		{
			_sendBytes = sendBytes;
		}

		public virtual long getFilesize()
		{
			return _filesize;
		}

		public virtual void setFilesize(long filesize)
		{
			_filesize = filesize;
		}

		public virtual double getProgress()
		{
			return _progress;
		}

		public virtual void setProgress(double progress)
		{
			_progress = (double)(double)progress;
		}

		public virtual string getDescription()
		{
			return _description;
		}

		public virtual void setDescription(string description)
		{
			_description = description;
		}
	}
}
