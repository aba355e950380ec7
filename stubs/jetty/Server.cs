// Stand-in for Jetty 6's org.mortbay.jetty.Server, its connectors and servlet Context/ServletHolder (HTTP and HTTPS over System.Net.HttpListener).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using javax.servlet;

namespace org.mortbay.jetty
{
	// A plain HTTP connector on its port; Server(int) adds one.
	public class Connector : java.lang.Object
	{
		internal int port;

		[SpecialName]
		public static void triggerStaticInitializer() { }

		internal virtual string getScheme() { return "http"; }

		internal virtual HttpListener createListener() { return new HttpListener(); }
	}

	public class Server : java.lang.Object
	{
		private readonly List<Connector> connectors = new List<Connector>();
		internal readonly List<servlet.Context> contexts = new List<servlet.Context>();
		private readonly List<HttpListener> listeners = new List<HttpListener>();

		[SpecialName]
		public static void triggerStaticInitializer() { }

		public Server() { }

		public Server(int port) { addConnector(new Connector { port = port }); }

		public virtual void addConnector(Connector connector) { connectors.Add(connector); }

		// Initialises the servlets and listens on all interfaces at each connector's port; a port in use or an unreadable key store throws IOException.
		public virtual void start()
		{
			foreach (servlet.Context context in contexts) context.initServlets();
			try
			{
				foreach (Connector connector in connectors)
				{
					HttpListener listener = connector.createListener();
					listeners.Add(listener);
					listener.Prefixes.Add(connector.getScheme() + "://*:" + connector.port + "/");
					listener.Start();
					new Thread(() => accept(listener)) { IsBackground = true, Name = "Jetty " + connector.getScheme() + " " + connector.port }.Start();
				}
			}
			catch (Exception e) when (e is HttpListenerException || e is CryptographicException || e is System.IO.IOException)
			{
				stop();
				throw new java.io.IOException(e.Message, e);
			}
		}

		public virtual void stop()
		{
			foreach (HttpListener listener in listeners) listener.Close();
			listeners.Clear();
		}

		private void accept(HttpListener listener)
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; } // closed by stop
				ThreadPool.QueueUserWorkItem(_ => handle(context));
			}
		}

		// 404 when no servlet is mapped to the path, 500 when the servlet fails before writing and its exchange is still open.
		private void handle(HttpListenerContext context)
		{
			servlet.ListenerResponse response = new servlet.ListenerResponse(context.Response);
			try
			{
				Servlet target = contexts.Select(c => c.findServlet(context.Request.Url.AbsolutePath)).FirstOrDefault(s => s != null);
				if (target == null) response.setStatus(404);
				else target.service(new servlet.ListenerRequest(context.Request), response);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Jetty: " + context.Request.HttpMethod + " " + context.Request.RawUrl + " failed: " + e);
				try { if (!response.committed) response.setStatus(500); }
				catch (Exception gone) when (gone is ObjectDisposedException || gone is InvalidOperationException) { } // the exchange has ended
			}
			finally
			{
				response.close();
			}
		}
	}
}

namespace org.mortbay.jetty.security
{
	// HTTPS with the key and certificate from a PKCS#12 key store.
	public class SslSocketConnector : Connector
	{
		private string keystore;
		private string keyPassword;

		public virtual void setPort(int port) { this.port = port; }
		public virtual void setKeystore(string keystore) { this.keystore = keystore; }
		public virtual void setKeyPassword(string password) { keyPassword = password; }
		// The trust store checks client certificates; like Jetty's default the connector asks for none, so it is not read.
		public virtual void setTruststore(string truststore) { }
		public virtual void setTrustPassword(string password) { }

		internal override string getScheme() { return "https"; }

		// Mono's HttpListener takes the certificate from Mono.Security's MonoTlsProviderFactory; on the .NET Framework the
		// certificate must instead be bound to the port beforehand (netsh http add sslcert).
		internal override HttpListener createListener()
		{
			X509Certificate2 certificate = new X509Certificate2(keystore, keyPassword);
			Type factory = Type.GetType("Mono.Security.Interface.MonoTlsProviderFactory, Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
			return factory == null ? new HttpListener() : (HttpListener)factory.GetMethod("CreateHttpListener").Invoke(null, new object[] { certificate, null, null });
		}
	}
}

namespace org.mortbay.jetty.servlet
{
	public class Context : java.lang.Object
	{
		public const int SESSIONS = 1;
		private readonly string contextPath;
		private readonly List<KeyValuePair<string, ServletHolder>> servlets = new List<KeyValuePair<string, ServletHolder>>();

		[SpecialName]
		public static void triggerStaticInitializer() { }

		// Sessions are not kept: the servlets here use none.
		public Context(Server server, string contextPath, int options)
		{
			this.contextPath = contextPath;
			server.contexts.Add(this);
		}

		// pathSpec: an exact path, "/prefix/*", or "/" for everything else.
		public virtual void addServlet(ServletHolder holder, string pathSpec) { servlets.Add(new KeyValuePair<string, ServletHolder>(pathSpec, holder)); }

		internal void initServlets()
		{
			foreach (KeyValuePair<string, ServletHolder> mapping in servlets) mapping.Value.servlet.init(new ServletHolder.Config());
		}

		internal Servlet findServlet(string path)
		{
			if (contextPath != "/")
			{
				if (!(path + "/").StartsWith(contextPath + "/")) return null;
				path = path.Length == contextPath.Length ? "/" : path.Substring(contextPath.Length);
			}
			ServletHolder found = null;
			foreach (KeyValuePair<string, ServletHolder> mapping in servlets)
			{
				string spec = mapping.Key;
				if (spec == path) return mapping.Value.servlet;
				if (spec == "/" || spec.EndsWith("/*") && (path + "/").StartsWith(spec.Substring(0, spec.Length - 1))) found = found ?? mapping.Value;
			}
			return found?.servlet;
		}
	}

	public class ServletHolder : java.lang.Object
	{
		internal readonly Servlet servlet;

		public ServletHolder(Servlet servlet) { this.servlet = servlet; }

		// No init parameters are set on the holders.
		internal sealed class Config : java.lang.Object, ServletConfig
		{
			public string getInitParameter(string name) { return null; }
		}
	}
}
