// Stand-in for Apache commons-httpclient 3's PostMethod and request entities (an HTTP/1.1 POST written to and read from the HttpConnection's socket).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace org.apache.commons.httpclient.methods
{
	public interface RequestEntity
	{
		long getContentLength();
		string getContentType();
		void writeRequest(java.io.OutputStream @out);
	}

	public class StringRequestEntity : java.lang.Object, RequestEntity
	{
		private readonly byte[] content;
		private readonly string contentType;

		public StringRequestEntity(string content, string contentType, string charset)
		{
			// A null charset throws here, where the real class falls back to the platform's
			// default encoding; the charset is also appended even when contentType already names
			// one, which the real class does only when it is absent.
			this.content = Encoding.GetEncoding(charset).GetBytes(content);
			this.contentType = contentType + "; charset=" + charset;
		}

		public virtual long getContentLength() { return content.Length; }
		public virtual string getContentType() { return contentType; }
		public virtual void writeRequest(java.io.OutputStream @out) { @out.write(content); }
	}

	public class PostMethod : java.lang.Object
	{
		private readonly string path;
		private string queryString;
		private RequestEntity requestEntity;
		private int statusCode;
		private byte[] responseBody;

		public PostMethod(string uri) { path = uri; }

		public virtual void setQueryString(string queryString) { this.queryString = queryString; }

		public virtual void setRequestEntity(RequestEntity requestEntity) { this.requestEntity = requestEntity; }

		public virtual int getStatusCode() { return statusCode; }

		public virtual java.io.InputStream getResponseBodyAsStream() { return responseBody == null ? null : new java.io.FileInputStream(new MemoryStream(responseBody)); }

		// Sends the request and reads the whole response; returns the status code. A read past the connection's timeout throws SocketTimeoutException.
		public virtual int execute(HttpState state, HttpConnection conn)
		{
			// The state argument is ignored, and the whole body is read into memory before execute
			// returns, unlike the real method, which streams it from the connection.
			try
			{
				Stream stream = conn.getStream();
				string target = string.IsNullOrEmpty(queryString) ? path : path + "?" + queryString;
				// Sends Connection: close and no User-Agent header, which the real method adds.
				string head = "POST " + target + " HTTP/1.1\r\nHost: " + conn.getHostHeader() + "\r\nConnection: close\r\n";
				if (requestEntity != null) head += "Content-Type: " + requestEntity.getContentType() + "\r\nContent-Length: " + requestEntity.getContentLength() + "\r\n";
				byte[] headBytes = Encoding.ASCII.GetBytes(head + "\r\n");
				stream.Write(headBytes, 0, headBytes.Length);
				requestEntity?.writeRequest(new StreamOutput(stream));
				stream.Flush();
				if (!conn.waitForData()) throw new java.net.SocketTimeoutException("Read timed out");
				readResponse(stream);
				return statusCode;
			}
			// An expired receive timeout shows as TimedOut, and under Mono as WouldBlock.
			catch (IOException e) when (e.InnerException is SocketException s && (s.SocketErrorCode == SocketError.TimedOut || s.SocketErrorCode == SocketError.WouldBlock))
			{
				throw new java.net.SocketTimeoutException("Read timed out");
			}
			catch (IOException e)
			{
				throw new java.io.IOException(e.Message, e);
			}
		}

		private void readResponse(Stream stream)
		{
			string[] statusLine = readLine(stream).Split(' ');
			if (statusLine.Length < 2 || !statusLine[0].StartsWith("HTTP/") || !int.TryParse(statusLine[1], out statusCode))
				throw new java.io.IOException("Invalid HTTP status line: " + string.Join(" ", statusLine));
			long contentLength = -1;
			bool chunked = false;
			for (string line = readLine(stream); line.Length > 0; line = readLine(stream))
			{
				int colon = line.IndexOf(':');
				string name = colon < 0 ? line : line.Substring(0, colon).Trim(), value = colon < 0 ? "" : line.Substring(colon + 1).Trim();
				if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) contentLength = long.Parse(value);
				if (name.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase)) chunked = value.Equals("chunked", StringComparison.OrdinalIgnoreCase);
			}
			MemoryStream body = new MemoryStream();
			if (chunked)
			{
				for (long size; (size = Convert.ToInt64(readLine(stream).Split(';')[0].Trim(), 16)) > 0; readLine(stream)) copy(stream, body, size);
				while (readLine(stream).Length > 0) { }
			}
			else copy(stream, body, contentLength);
			responseBody = body.ToArray();
		}

		// length < 0: up to the end of the stream.
		private static void copy(Stream from, Stream to, long length)
		{
			byte[] buffer = new byte[8192];
			for (int count; length != 0 && (count = from.Read(buffer, 0, length < 0 ? buffer.Length : (int)Math.Min(buffer.Length, length))) > 0; length -= length < 0 ? 0 : count)
				to.Write(buffer, 0, count);
			if (length > 0) throw new java.io.IOException("Connection closed before the end of the response body");
		}

		private static string readLine(Stream stream)
		{
			StringBuilder line = new StringBuilder();
			for (int c; (c = stream.ReadByte()) != '\n'; line.Append((char)c))
				if (c < 0) throw new java.io.IOException("Connection closed before the end of the response head");
			return line.ToString().TrimEnd('\r');
		}

		private sealed class StreamOutput : java.io.OutputStream
		{
			private readonly Stream stream;
			internal StreamOutput(Stream stream) { this.stream = stream; }
			public override void write(int b) { stream.WriteByte((byte)b); }
			public override void write(byte[] b, int off, int len) { stream.Write(b, off, len); }
		}
	}
}
