// Stand-in for Java's java.net.Socket, InetSocketAddress and SocketTimeoutException (over System.Net.Sockets.Socket).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace java.net
{
	public class SocketTimeoutException : java.io.IOException
	{
		public SocketTimeoutException(string message) : base(message) { }
	}

	public abstract class SocketAddress : java.lang.Object { }

	public class InetSocketAddress : SocketAddress
	{
		// Null for the wildcard address.
		internal readonly string hostName;
		internal readonly int port;
		public InetSocketAddress(InetAddress addr, int port) { hostName = addr?.getHostName(); this.port = port; }
		public InetSocketAddress(string hostname, int port) { hostName = hostname; this.port = port; }
	}

	public class Socket : java.lang.Object
	{
		private System.Net.Sockets.Socket socket;
		private InetSocketAddress bindpoint;
		private Stream stream;

		public Socket() { }

		// Kept until connect, which knows the address family to bind in.
		public virtual void bind(SocketAddress bindpoint) { this.bindpoint = (InetSocketAddress)bindpoint; }

		// Timeout in milliseconds, 0 for none.
		public virtual void connect(SocketAddress endpoint, int timeout)
		{
			InetSocketAddress remote = (InetSocketAddress)endpoint;
			try
			{
				IPAddress address = Resolve(remote.hostName, AddressFamily.Unspecified);
				socket = new System.Net.Sockets.Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				if (bindpoint != null && (bindpoint.hostName != null || bindpoint.port != 0))
				{
					IPAddress local = bindpoint.hostName == null ? (address.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any) : Resolve(bindpoint.hostName, address.AddressFamily);
					socket.Bind(new IPEndPoint(local, bindpoint.port));
				}
				IAsyncResult connecting = socket.BeginConnect(address, remote.port, null, null);
				if (timeout > 0 && !connecting.AsyncWaitHandle.WaitOne(timeout))
				{
					close();
					throw new SocketTimeoutException("connect timed out");
				}
				socket.EndConnect(connecting);
			}
			catch (SocketException e)
			{
				close();
				throw new java.io.IOException(e.Message + ": " + remote.hostName + ":" + remote.port, e);
			}
		}

		private static IPAddress Resolve(string host, AddressFamily family)
		{
			IPAddress[] addresses = Dns.GetHostAddresses(host);
			return addresses.FirstOrDefault(a => family == AddressFamily.Unspecified ? a.AddressFamily == AddressFamily.InterNetwork : a.AddressFamily == family) ?? addresses[0];
		}

		public virtual void close()
		{
			stream?.Dispose();
			socket?.Close();
		}

		// Read timeout in milliseconds, 0 for none; an expired read throws a System.IO.IOException over a SocketException (TimedOut; WouldBlock under Mono).
		internal virtual void setReadTimeout(int timeout) { socket.ReceiveTimeout = timeout; }

		// Mono restarts a receive that a signal interrupts with its whole timeout, so the wait for a reply is a poll.
		internal virtual bool waitForData(int timeout) { return timeout <= 0 || socket.Poll(timeout * 1000, SelectMode.SelectRead); }

		internal virtual Stream getStream() { return stream ?? (stream = new NetworkStream(socket, false)); }
	}
}
