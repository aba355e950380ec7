// Stand-in for Jetty 6's servlet request and response objects (javax.servlet.http over HttpListenerRequest/HttpListenerResponse).
using System;
using System.IO;
using System.Net;
using javax.servlet;
using javax.servlet.http;

namespace org.mortbay.jetty.servlet
{
	internal sealed class ListenerRequest : java.lang.Object, HttpServletRequest
	{
		private readonly HttpListenerRequest request;
		internal ListenerRequest(HttpListenerRequest request) { this.request = request; }

		public string getMethod() { return request.HttpMethod; }
		public string getRequestURI() { return request.RawUrl.Split('?')[0]; }
		public string getQueryString() { int start = request.RawUrl.IndexOf('?'); return start < 0 ? null : request.RawUrl.Substring(start + 1); }
		public string getContentType() { return request.ContentType; }
		public string getRemoteHost() { return request.RemoteEndPoint.Address.ToString(); }
		public int getContentLength() { return request.HasEntityBody && request.ContentLength64 >= 0 ? (int)request.ContentLength64 : -1; }
		public ServletInputStream getInputStream() { return new Input(request.InputStream); }

		public java.util.Map getParameterMap()
		{
			java.util.HashMap parameters = new java.util.HashMap();
			// Only query-string parameters are collected. The servlet API also adds the parameters
			// of a POST body sent as application/x-www-form-urlencoded.
			foreach (string name in request.QueryString.AllKeys)
				if (name != null) parameters.put(name, request.QueryString.GetValues(name));
			return parameters;
		}

		private sealed class Input : ServletInputStream
		{
			private readonly Stream stream;
			internal Input(Stream stream) { this.stream = stream; }
			public override int read() { return stream.ReadByte(); }
			public override int read(byte[] b, int off, int len)
			{
				if (len == 0) return 0;
				int count = stream.Read(b, off, len);
				return count == 0 ? -1 : count;
			}
		}
	}

	// The body is held until the first flush, so status and headers may be set after writing, as Jetty's buffer allows.
	internal sealed class ListenerResponse : java.lang.Object, HttpServletResponse
	{
		private readonly HttpListenerResponse response;
		private readonly Output output;
		internal bool committed;

		internal ListenerResponse(HttpListenerResponse response)
		{
			this.response = response;
			output = new Output(this);
		}

		public void setStatus(int sc) { response.StatusCode = sc; }
		public void setContentType(string type) { response.ContentType = type; }
		public void setContentLength(int len) { response.ContentLength64 = len; }
		public ServletOutputStream getOutputStream() { return output; }

		internal void close()
		{
			try
			{
				output.flush();
				response.Close();
			}
			catch (Exception e) when (e is HttpListenerException || e is IOException || e is java.io.IOException || e is ObjectDisposedException)
			{
				// the client has gone
			}
		}

		private sealed class Output : ServletOutputStream
		{
			private readonly ListenerResponse owner;
			private readonly MemoryStream buffer = new MemoryStream();
			internal Output(ListenerResponse owner) { this.owner = owner; }
			public override void write(int b) { buffer.WriteByte((byte)b); }
			/// <summary>
			/// Writes never commit the response. The whole body stays in memory until flush or
			/// close, where Jetty's fixed-size buffer commits the response once it fills.
			/// </summary>
			public override void write(byte[] b, int off, int len) { buffer.Write(b, off, len); }

			public override void flush()
			{
				if (buffer.Length == 0) return;
				owner.committed = true;
				try { owner.response.OutputStream.Write(buffer.GetBuffer(), 0, (int)buffer.Length); }
				catch (Exception e) when (e is HttpListenerException || e is IOException) { throw new java.io.IOException(e.Message, e); }
				buffer.SetLength(0);
			}

			public override void close() { flush(); }
		}
	}
}
