namespace de.cyteren.com.rpc.xmlrpc.http
{
	using Uri = System.Uri;
	using UriKind = System.UriKind;
	using System.Runtime.CompilerServices;
	using de.cyteren.com.rpc.common;
	using IKVM.Attributes;
	using java.lang;

	/// <summary>
	/// Address of an HTTP XML-RPC endpoint, the transport token of the HTTP transport. The user,
	/// the auth hash and the callback URL travel as query parameters; the receiving servlet
	/// rebuilds the caller's token from them with createCallbackUrlFromRequestParameters.
	/// </summary>
	[Implements(new string[] { "de.cyteren.com.rpc.common.RpcTransportToken" })]
	public class URL : Object, RpcTransportToken
	{
		private const string USER_PARAMETER = "user";

		private const string AUTH_PARAMETER = "auth";

		private const string CALLBACK_PARAMETER = "callback";

		private readonly Protocol protocol;

		private readonly string host;

		private readonly Integer port;

		private readonly string path;

		private string user;

		private string auth;

		private URL callbackUrl;

		/// <summary>
		/// A null port means the protocol's default port.
		/// </summary>
		public URL(Protocol protocol, string host, Integer port, string path)
		{
			this.protocol = protocol;
			this.host = host;
			this.port = port;
			this.path = path;
		}

		/// <summary>
		/// Static-initializer trigger; nothing to do.
		/// </summary>
		[SpecialName]
		public static void triggerStaticInitializer()
		{
		}

		/// <summary>
		/// The callback URL the caller sent, carrying the caller's user and auth hash; without a
		/// callback parameter the URL has only user and auth. A malformed callback URL throws
		/// IllegalArgumentException.
		/// </summary>
		public static URL createCallbackUrlFromRequestParameters(java.util.Map parameterMap)
		{
			string callback = getParameter(parameterMap, CALLBACK_PARAMETER);
			URL url = new URL(null, null, null, null);
			if (callback != null)
			{
				Uri uri;
				if (!Uri.TryCreate(callback, UriKind.Absolute, out uri))
				{
					throw new IllegalArgumentException("Malformed callback URL: " + callback);
				}
				url = new URL(Protocol.valueOf(uri.Scheme), uri.Host, uri.Port < 0 ? null : Integer.valueOf(uri.Port), uri.AbsolutePath);
			}
			url.user = getParameter(parameterMap, USER_PARAMETER);
			url.auth = getParameter(parameterMap, AUTH_PARAMETER);
			return url;
		}

		private static string getParameter(java.util.Map parameterMap, string name)
		{
			string[] values = (string[])parameterMap.get(name);
			return values != null && values.Length > 0 ? values[0] : null;
		}

		public virtual Protocol getProtocol()
		{
			return this.protocol;
		}

		public virtual string getHost()
		{
			return this.host;
		}

		public virtual Integer getPort()
		{
			return this.port;
		}

		public virtual string getPath()
		{
			return this.path;
		}

		/// <summary>
		/// The query string (without "?") carrying user, auth hash and callback URL, each only when
		/// set; empty when none is.
		/// </summary>
		public virtual string getParams()
		{
			string parameters = appendParameter("", USER_PARAMETER, this.user);
			parameters = appendParameter(parameters, AUTH_PARAMETER, this.auth);
			return appendParameter(parameters, CALLBACK_PARAMETER, this.callbackUrl == null ? null : this.callbackUrl.toString());
		}

		private static string appendParameter(string parameters, string name, string value)
		{
			if (value == null)
			{
				return parameters;
			}
			return parameters + (parameters.Length == 0 ? "" : "&") + name + "=" + Uri.EscapeDataString(value);
		}

		public virtual string getUser()
		{
			return this.user;
		}

		public virtual void setUser(string user)
		{
			this.user = user;
		}

		public virtual string getAuth()
		{
			return this.auth;
		}

		public virtual void setAuth(string auth)
		{
			this.auth = auth;
		}

		/// <summary>
		/// The address the receiver calls back; sent as a parameter with every request.
		/// </summary>
		public virtual void setCallbackUrl(URL callbackUrl)
		{
			this.callbackUrl = callbackUrl;
		}

		/// <summary>
		/// "protocol://host[:port]path", without the parameters, so logs and messages do not show
		/// the auth hash.
		/// </summary>
		public override string toString()
		{
			return new StringBuilder().append(this.protocol).append("://").append(this.host).append(this.port == null ? "" : ":" + this.port.intValue()).append(this.path).toString();
		}

		[Signature("Ljava/lang/Enum<Lde/cyteren/com/rpc/xmlrpc/http/URL$Protocol;>;")]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
		public sealed class Protocol : Enum
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static Protocol http;

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static Protocol https;

			/// <summary>
			/// HTTPS that accepts any server certificate.
			/// </summary>
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static Protocol ehttps;

			private Protocol(string name, int ordinal)
				: base(name, ordinal)
			{
			}

			public static Protocol valueOf(string name)
			{
				return (Protocol)Enum.valueOf(ikvm.@internal.ClassLiteral<Protocol>.Value, name);
			}

			static Protocol()
			{
				http = new Protocol("http", 0);
				https = new Protocol("https", 1);
				ehttps = new Protocol("ehttps", 2);
			}
		}
	}
}
