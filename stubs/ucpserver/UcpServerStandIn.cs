// Stand-in for the UCP telephony server (a host that commands other machines, so it is not rebuilt): accounts, calls, faxes, lists and settings kept in memory, and the clients logged in over any transport.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using de.cyteren.com.rpc.server;
using de.cyteren.integration.uci.ucp.v20;
using de.cyteren.integration.uci.ucp.v21.client;
using de.cyteren.integration.uci.ucp.v21.server;
using de.cyteren.integration.uci.v21.client.utils;
using ikvm.@internal;
using java.util;
using org.apache.commons.logging;

namespace ucpserver
{
	/// <summary>
	/// The core: one Account per configured login, and one session per logged-in client. State
	/// events go, in order and on one thread, to every session of the call's or fax's login that
	/// provided the service. Transports are added with addServing before start.
	/// </summary>
	public sealed class UcpServerStandIn : java.lang.Object
	{
		internal static readonly string CALL_SERVICE = ClassLiteral<UcpClientCommunicationCall>.Value.getName();
		internal static readonly string FAX_SERVICE = ClassLiteral<UcpClientCommunicationFax>.Value.getName();
		internal static readonly string CONNECTION_SERVICE = ClassLiteral<UcpClientConnection>.Value.getName();
		private static readonly Log log = LogFactory.getLog(ClassLiteral<UcpServerStandIn>.Value);

		internal readonly object sync = new object();
		internal readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
		private readonly System.Collections.Generic.List<UcpServing> servings = new System.Collections.Generic.List<UcpServing>();
		private readonly BlockingCollection<Action> events = new BlockingCollection<Action>();
		private readonly UcpServerImpl server;
		private readonly int callStepDelay, faxSendDelay;
		private int lastId;

		public static Properties loadConfiguration(string path)
		{
			Properties configuration = new Properties();
			java.io.FileInputStream stream = new java.io.FileInputStream(path);
			try
			{
				configuration.load(stream);
			}
			finally
			{
				stream.close();
			}
			return configuration;
		}

		public UcpServerStandIn(Map configuration)
		{
			Func<string, string> text = key => (string)configuration.get(key) ?? "";
			callStepDelay = int.Parse(text("callStepDelay"));
			faxSendDelay = int.Parse(text("faxSendDelay"));
			string[] keys = configuration.keySet().toArray().Cast<string>().OrderBy(key => key.Length).ThenBy(key => key, StringComparer.Ordinal).ToArray();
			foreach (string key in keys.Where(key => key.StartsWith("account.")))
			{
				Account account = new Account(key.Substring(8), text(key));
				account.name = text("name." + account.login);
				account.faxNumber = text("fax." + account.login);
				foreach (string[] phone in fields(text("phones." + account.login), ',', ':'))
					account.phones.Add(phone[0], phone[1]);
				foreach (string[] mailbox in fields(text("mailboxes." + account.login), ',', ':'))
					account.mailboxes.Add(mailbox[0], mailbox);
				accounts.Add(account.login, account);
			}
			foreach (string key in keys.Where(key => key.StartsWith("voicemail.") || key.StartsWith("redirect.")))
			{
				string[] parts = key.Split('.'), values = text(key).Split(';');
				Account account = accounts[parts[1]];
				if (parts[0] == "redirect")
				{
					account.redirects.Add(entry("type", values[0], "calledNumber", values[1], "destinationType", values[2], "destination", values[3],
						"timeout", java.lang.Integer.valueOf(int.Parse(values[4])), "isEnabled", java.lang.Boolean.valueOf(bool.Parse(values[5]))));
					continue;
				}
				string id = "vm-" + parts[2];
				account.voicemails.Add(entry("id", id, "startTime", new Date(DateTimeOffset.Parse(values[1], CultureInfo.InvariantCulture).ToUnixTimeMilliseconds()),
					"folder", "INBOX", "callerNumber", values[2], "mailboxId", values[0], "mailboxName", account.mailboxes[values[0]][1],
					"duration", java.lang.Integer.valueOf(int.Parse(values[3]))));
				account.fileUrls[id] = values[4];
			}
			server = new UcpServerImpl(this);
			Thread sender = new Thread(() => { foreach (Action send in events.GetConsumingEnumerable()) send(); });
			sender.IsBackground = true;
			sender.Name = "UcpServerStandIn.events";
			sender.Start();
		}

		private static IEnumerable<string[]> fields(string text, char listSeparator, char fieldSeparator)
		{
			return text.Split(new[] { listSeparator }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim().Split(fieldSeparator));
		}

		internal static Map entry(params object[] keysAndValues)
		{
			Map map = new HashMap();
			for (int i = 0; i < keysAndValues.Length; i += 2)
				map.put(keysAndValues[i], keysAndValues[i + 1]);
			return map;
		}

		/// <summary>A registry for a serving, with the stand-in's UcpServer, which reads the caller from RpcAuth.</summary>
		internal RpcProcessorRegistry newRegistry()
		{
			RpcProcessorRegistry registry = new RpcProcessorRegistry();
			registry.registerStatefulType(server, ClassLiteral<UcpServer>.Value, ClassLiteral<UcpCaller>.Value);
			return registry;
		}

		public void addServing(UcpServing serving)
		{
			servings.Add(serving);
		}

		public void start()
		{
			foreach (UcpServing serving in servings)
				serving.start();
		}

		/// <summary>Tells every logged-in client that its session is gone, then stops serving.</summary>
		public void stop()
		{
			System.Collections.Generic.List<Session> dropped;
			lock (sync)
			{
				dropped = sessions.Values.ToList();
				sessions.Clear();
			}
			foreach (Session session in dropped.Where(session => session.services.Contains(CONNECTION_SERVICE)))
				events.Add(() => deliver(session, client => client.reset()));
			ManualResetEventSlim sent = new ManualResetEventSlim();
			events.Add(sent.Set);
			sent.Wait(10000);
			foreach (UcpServing serving in servings)
				serving.stop();
		}

		/// <summary>For the transports: does the digest match, the lowercase MD5 hex of loginId*password.</summary>
		public bool checkDigest(string loginId, string digest)
		{
			return loginId != null && accounts.TryGetValue(loginId, out Account account) && MD5.toMd5Digest(loginId + "*" + account.password) == digest;
		}

		/// <summary>A console command: "ring &lt;login&gt; &lt;fromNumber&gt; [&lt;toNumber&gt;]".</summary>
		public string execute(string commandLine)
		{
			string[] words = commandLine.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return "";
			if (words[0] != "ring" || words.Length < 3 || words.Length > 4)
				return "Commands: ring <login> <fromNumber> [<toNumber>], quit";
			lock (sync)
			{
				if (!accounts.TryGetValue(words[1], out Account account))
					return "Unknown login " + words[1] + ".";
				string called = words.Length == 4 ? words[3] : account.phones.Values.FirstOrDefault() ?? "";
				Call call = newCall(account, "", words[2], "", called, account.name, true);
				setState(account, call, "RINGING");
				return "Call " + call.id + " is ringing for " + account.login + ".";
			}
		}

		// Sessions. The methods below run under sync.

		internal bool login(UcpCaller caller)
		{
			sessions[caller.clientKey] = new Session(caller, caller.connect());
			return true;
		}

		internal bool logout(UcpCaller caller)
		{
			return sessions.Remove(caller.clientKey);
		}

		internal Session sessionOf(UcpCaller caller)
		{
			return sessions.TryGetValue(caller.clientKey, out Session session) ? session : null;
		}

		private void emit(Account account, string service, Action<UcpClient> send)
		{
			foreach (Session session in sessions.Values.Where(session => session.caller.loginId == account.login && session.services.Contains(service)))
				events.Add(() => deliver(session, send));
		}

		// A client that cannot be reached loses its session.
		private void deliver(Session session, Action<UcpClient> send)
		{
			try
			{
				send(session.client);
			}
			catch (Exception e)
			{
				log.info("Client " + session.caller.clientKey + " could not be reached; its session ends.", e);
				lock (sync)
				{
					if (sessionOf(session.caller) == session)
						sessions.Remove(session.caller.clientKey);
				}
			}
		}

		private void later(int delay, Action step)
		{
			Task.Delay(delay).ContinueWith(done => { lock (sync) step(); });
		}

		internal string newId(string requested, System.Collections.IDictionary inUse, string prefix)
		{
			if (string.IsNullOrEmpty(requested))
				return prefix + "-" + Interlocked.Increment(ref lastId);
			if (inUse.Contains(requested))
				throw new UcpException("The id " + requested + " is already in use.");
			return requested;
		}

		// Calls: outgoing ones go REQUESTED, RINGBACK, CONNECTED; hangup ends a call in the call list.

		internal string placeCall(Account account, string callId, string callerNumber, string calledNumber, string calledName)
		{
			Call call = newCall(account, callId, callerNumber, account.name, calledNumber, calledName, false);
			setState(account, call, "REQUESTED");
			later(callStepDelay, () => advance(account, call, "REQUESTED", "RINGBACK", () => later(callStepDelay, () => advance(account, call, "RINGBACK", "CONNECTED", null))));
			return call.id;
		}

		private Call newCall(Account account, string callId, string callerNumber, string callerName, string calledNumber, string calledName, bool incoming)
		{
			Call call = new Call(newId(callId, account.calls, "call"), incoming, callerNumber, callerName, calledNumber, calledName);
			account.calls.Add(call.id, call);
			return call;
		}

		private void advance(Account account, Call call, string from, string to, Action next)
		{
			if (!account.calls.ContainsValue(call) || call.state != from)
				return;
			setState(account, call, to);
			next?.Invoke();
		}

		private void setState(Account account, Call call, string state)
		{
			call.state = state;
			call.changed = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			if (state == "CONNECTED")
				call.connected = call.changed;
			Map callState = call.toMap();
			emit(account, CALL_SERVICE, client => client.receiveCallState(new HashMap(callState)));
		}

		internal void hangup(Account account, Call call)
		{
			account.calls.Remove(call.id);
			setState(account, call, "HANGUP");
			account.callList.Add(entry("id", call.id, "startTime", new Date(call.start), "direction", call.incoming ? "INCOMING" : "OUTGOING",
				"result", call.connected > 0 ? "CONNECTED" : "NOT_CONNECTED", "callerNumber", call.callerNumber, "calledNumber", call.calledNumber,
				"duration", java.lang.Integer.valueOf(call.connected > 0 ? (int)((call.changed - call.connected) / 1000) : 0)));
		}

		// Faxes: WAITING until the file transfer brings the PDF, then SENDING and SENT (FAILED when a transfer fails).

		internal string registerFax(Account account, string faxNumber, string faxId)
		{
			Fax fax = new Fax(newId(faxId, account.faxes, "fax"), faxNumber);
			account.faxes.Add(fax.id, fax);
			setState(account, fax, "WAITING");
			return fax.id;
		}

		internal void setState(Account account, Fax fax, string state)
		{
			fax.state = state;
			fax.changed = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			Map faxState = fax.toMap();
			emit(account, FAX_SERVICE, client => client.receiveFaxState(new HashMap(faxState)));
		}

		internal void documentArrived(Account account, Fax fax, string path)
		{
			setState(account, fax, "SENDING");
			later(faxSendDelay, () =>
			{
				setState(account, fax, "SENT");
				account.faxList.Add(entry("id", fax.id, "receptionTime", new Date(fax.changed), "folder", "SENT", "callerNumber", account.faxNumber,
					"calledNumber", fax.number, "isPartial", java.lang.Boolean.FALSE));
				account.fileUrls[fax.id] = new Uri(path).AbsoluteUri;
			});
		}

		internal sealed class Session
		{
			internal readonly UcpCaller caller;
			internal readonly UcpClient client;
			internal readonly HashSet<string> services = new HashSet<string>();

			internal Session(UcpCaller caller, UcpClient client)
			{
				this.caller = caller;
				this.client = client;
			}
		}
	}

	internal sealed class Account
	{
		internal readonly string login, password;
		internal string name, faxNumber;
		internal readonly Dictionary<string, string> phones = new Dictionary<string, string>();
		internal readonly Dictionary<string, string[]> mailboxes = new Dictionary<string, string[]>();
		internal readonly Dictionary<string, Call> calls = new Dictionary<string, Call>();
		internal readonly Dictionary<string, Fax> faxes = new Dictionary<string, Fax>();
		internal readonly System.Collections.Generic.List<Map> callList = new System.Collections.Generic.List<Map>(), faxList = new System.Collections.Generic.List<Map>();
		internal readonly System.Collections.Generic.List<Map> voicemails = new System.Collections.Generic.List<Map>(), redirects = new System.Collections.Generic.List<Map>();
		internal readonly Dictionary<string, string> fileUrls = new Dictionary<string, string>();

		internal Account(string login, string password)
		{
			this.login = login;
			this.password = password;
		}
	}

	internal sealed class Call
	{
		internal readonly string id, callerNumber, callerName, calledNumber, calledName;
		internal readonly bool incoming;
		internal readonly long start = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		internal string state;
		internal long changed, connected;

		internal Call(string id, bool incoming, string callerNumber, string callerName, string calledNumber, string calledName)
		{
			this.id = id;
			this.incoming = incoming;
			this.callerNumber = callerNumber;
			this.callerName = callerName;
			this.calledNumber = calledNumber;
			this.calledName = calledName;
		}

		internal Map toMap()
		{
			return UcpServerStandIn.entry("id", id, "state", state, "timestamp", new Date(changed), "callerNumber", callerNumber, "callerName", callerName,
				"calledNumber", calledNumber, "calledName", calledName);
		}
	}

	internal sealed class Fax
	{
		internal readonly string id, number;
		internal string state;
		internal long changed;

		internal Fax(string id, string number)
		{
			this.id = id;
			this.number = number;
		}

		internal Map toMap()
		{
			return UcpServerStandIn.entry("id", id, "state", state, "timestamp", new Date(changed));
		}
	}
}
