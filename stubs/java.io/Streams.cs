// Stand-in for Java's java.io byte streams, File and IOException (over System.IO).
using System;
using System.IO;

namespace java.io
{
	public class IOException : java.lang.Exception
	{
		public IOException(string message) : base(message) { }
		public IOException(string message, System.Exception cause) : base(message, cause) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}

	public class File : java.lang.Object
	{
		private readonly string path;
		public File(string pathname) { path = pathname ?? throw new java.lang.NullPointerException(); }
		public virtual string getName() { return Path.GetFileName(path); }
		public virtual string getAbsolutePath() { return Path.GetFullPath(path); }
		public virtual long length() { FileInfo info = new FileInfo(path); return info.Exists ? info.Length : 0L; }
		/// <summary>
		/// Only files are removed: for a directory FileInfo.Exists is false, so this returns false,
		/// whereas Java's delete also removes an empty directory.
		/// </summary>
		public virtual bool delete() { FileInfo info = new FileInfo(path); if (!info.Exists) return false; info.Delete(); return true; }
		public override string toString() { return path; }

		// An empty new file in the temporary folder: prefix + random digits + suffix (".tmp" if null).
		public static File createTempFile(string prefix, string suffix)
		{
			if (prefix == null || prefix.Length < 3) throw new java.lang.IllegalArgumentException("Prefix string too short");
			while (true)
			{
				string name = Path.Combine(Path.GetTempPath(), prefix + (uint)Guid.NewGuid().GetHashCode() + (suffix ?? ".tmp"));
				try { new FileStream(name, FileMode.CreateNew).Dispose(); return new File(name); }
				catch (System.Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException)
				{
					if (!System.IO.File.Exists(name)) throw new IOException(e.Message, e);
				}
			}
		}

		internal FileStream Open(FileMode mode, FileAccess access)
		{
			try { return new FileStream(path, mode, access); }
			catch (System.Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
			{
				throw new FileNotFoundException(path + " (" + e.Message + ")");
			}
		}
	}

	public abstract class InputStream : java.lang.Object
	{
		// One byte 0..255, or -1 at the end of the stream.
		public abstract int read();
		public virtual int read(byte[] b) { return read(b, 0, b.Length); }
		// Up to len bytes; -1 at the end of the stream.
		public virtual int read(byte[] b, int off, int len)
		{
			if (len == 0) return 0;
			int count = 0, c;
			while (count < len && (c = read()) >= 0) b[off + count++] = (byte)c;
			return count == 0 ? -1 : count;
		}
		public virtual void close() { }
	}

	public abstract class OutputStream : java.lang.Object
	{
		public abstract void write(int b);
		public virtual void write(byte[] b) { write(b, 0, b.Length); }
		public virtual void write(byte[] b, int off, int len) { for (int i = 0; i < len; i++) write(b[off + i]); }
		public virtual void flush() { }
		public virtual void close() { }
	}

	// A java.io stream over a .NET stream (files, and streams handed in by other stand-ins).
	public class FileInputStream : InputStream
	{
		private readonly Stream stream;
		public FileInputStream(File file) : this(file.Open(FileMode.Open, FileAccess.Read)) { }
		public FileInputStream(string name) : this(new File(name)) { }
		internal FileInputStream(Stream stream) { this.stream = stream; }
		public override int read() { return Wrap(() => stream.ReadByte()); }
		public override int read(byte[] b, int off, int len)
		{
			if (len == 0) return 0;
			int count = Wrap(() => stream.Read(b, off, len));
			return count == 0 ? -1 : count;
		}
		public override void close() { stream.Dispose(); }
		internal static T Wrap<T>(Func<T> action)
		{
			try { return action(); }
			catch (System.IO.IOException e) { throw new IOException(e.Message, e); }
			catch (ObjectDisposedException e) { throw new IOException("Stream Closed", e); }
		}
	}

	public class FileOutputStream : OutputStream
	{
		private readonly Stream stream;
		public FileOutputStream(File file) { stream = file.Open(FileMode.Create, FileAccess.Write); }
		public override void write(int b) { FileInputStream.Wrap(() => { stream.WriteByte((byte)b); return 0; }); }
		public override void write(byte[] b, int off, int len) { FileInputStream.Wrap(() => { stream.Write(b, off, len); return 0; }); }
		public override void flush() { FileInputStream.Wrap(() => { stream.Flush(); return 0; }); }
		public override void close() { stream.Dispose(); }
	}

	public class FilterInputStream : InputStream
	{
		protected internal volatile InputStream @in;
		protected internal FilterInputStream(InputStream @in) { this.@in = @in; }
		public override int read() { return @in.read(); }
		public override int read(byte[] b, int off, int len) { return @in.read(b, off, len); }
		public override void close() { @in.close(); }
	}

	public class FilterOutputStream : OutputStream
	{
		protected internal OutputStream @out;
		public FilterOutputStream(OutputStream @out) { this.@out = @out; }
		public override void write(int b) { @out.write(b); }
		/// <summary>
		/// Java's FilterOutputStream writes the array one byte at a time through write(int); this
		/// hands the whole range to the wrapped stream, so a subclass that overrides only
		/// write(int) is bypassed.
		/// </summary>
		public override void write(byte[] b, int off, int len) { @out.write(b, off, len); }
		public override void flush() { @out.flush(); }
		public override void close()
		{
			try { flush(); }
			finally { @out.close(); }
		}
	}

	// The .NET file streams underneath buffer already, so these only hand on.
	public class BufferedInputStream : FilterInputStream
	{
		public BufferedInputStream(InputStream @in) : base(@in) { }
	}

	public class BufferedOutputStream : FilterOutputStream
	{
		public BufferedOutputStream(OutputStream @out) : base(@out) { }
	}
}
