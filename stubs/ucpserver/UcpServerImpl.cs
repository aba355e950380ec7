// Stand-in for the UCP telephony server: its UcpServer requests, answered from the calling login's account in UcpServerStandIn.
using System;
using System.Collections.Generic;
using System.Linq;
using de.cyteren.com.rpc.authentication;
using de.cyteren.com.rpc.services.filetransfer.service;
using de.cyteren.integration.uci.ucp.v20;
using de.cyteren.integration.uci.ucp.v21.server;
using java.util;

namespace ucpserver
{
	/// <summary>
	/// The caller comes from RpcAuth (the serving's converter made it). Every request but login,
	/// logout and probe needs the caller's session; an unknown id is a UcpException. List dates
	/// bound the entries from startAfter to startBefore, the newest first unless an order property
	/// is given; "ASCENDING" or "DESCENDING" sets the order.
	/// </summary>
	internal sealed class UcpServerImpl : java.lang.Object, UcpServer
	{
		private static readonly string[] FAX_FOLDERS = { "SENT", "ARCHIVE" }, VOICEMAIL_FOLDERS = { "INBOX", "ARCHIVE" };
		private readonly UcpServerStandIn standIn;
		private readonly FiletransferServerImpl files = new FiletransferServerImpl(false, 60000L, null);

		internal UcpServerImpl(UcpServerStandIn standIn)
		{
			this.standIn = standIn;
			files.addEventListener(new FaxDocuments(standIn));
		}

		private T withCaller<T>(Func<UcpCaller, T> answer)
		{
			UcpCaller caller = (UcpCaller)RpcAuth.getCurrentAuthToken();
			lock (standIn.sync)
				return answer(caller);
		}

		private T request<T>(Func<Account, UcpServerStandIn.Session, T> answer)
		{
			return withCaller(caller =>
			{
				UcpServerStandIn.Session session = standIn.sessionOf(caller);
				if (session == null)
					throw new UcpException("Not logged in.");
				return answer(standIn.accounts[caller.loginId], session);
			});
		}

		private T request<T>(Func<Account, T> answer)
		{
			return request((account, session) => answer(account));
		}

		public bool login()
		{
			return withCaller<bool>(standIn.login);
		}

		public bool logout()
		{
			return withCaller<bool>(standIn.logout);
		}

		public bool probe()
		{
			return withCaller(caller => standIn.sessionOf(caller) != null);
		}

		// Only the client services the stand-in sends events of are accepted.
		public bool setProvidedServices(List serviceNames)
		{
			return request((account, session) =>
			{
				object[] names = serviceNames.toArray();
				if (names.Any(name => !new[] { UcpServerStandIn.CALL_SERVICE, UcpServerStandIn.FAX_SERVICE, UcpServerStandIn.CONNECTION_SERVICE }.Contains(name)))
					return false;
				session.services.Clear();
				session.services.UnionWith(names.Cast<string>());
				return true;
			});
		}

		public List getCallIds()
		{
			return request(account => list(account.calls.Keys));
		}

		public Map getCallState(string callId)
		{
			return request(account => find(account.calls, callId, "call").toMap());
		}

		public List getPhoneIds()
		{
			return request(account => list(account.phones.Keys));
		}

		public bool hangupCall(string callId)
		{
			return request(account =>
			{
				standIn.hangup(account, find(account.calls, callId, "call"));
				return true;
			});
		}

		public string placeCallWithPhone(string destinationNumber, string phoneId, string callId)
		{
			return request(account => standIn.placeCall(account, callId, phone(account, phoneId), destinationNumber, ""));
		}

		public string placeCallWithNumber(string destinationNumber, string originatingNumber, string callId)
		{
			return request(account => standIn.placeCall(account, callId, originatingNumber, destinationNumber, ""));
		}

		public Map getFaxState(string faxId)
		{
			return request(account => find(account.faxes, faxId, "fax").toMap());
		}

		public string sendFax(string faxNumber, string faxId)
		{
			return request(account => standIn.registerFax(account, faxNumber, faxId));
		}

		public List getCallList(Date startBefore, Date startAfter, string directionRestriction, string resultRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit)
		{
			return request(account => page(account.callList, "startTime", startBefore, startAfter,
				entry => matches(entry, "direction", directionRestriction) && matches(entry, "result", resultRestriction), orderProperty, orderDirection, countOffset, countLimit));
		}

		public bool deleteCallListEntry(string callId)
		{
			return request(account => account.callList.Remove(find(account.callList, callId, "call list entry")));
		}

		public List getFaxList(Date receivedBefore, Date receivedAfter, string folderRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit)
		{
			return request(account => page(account.faxList, "receptionTime", receivedBefore, receivedAfter,
				entry => matches(entry, "folder", folderRestriction), orderProperty, orderDirection, countOffset, countLimit));
		}

		public string getFaxFileUrl(string faxId)
		{
			return request(account => account.fileUrls[(string)find(account.faxList, faxId, "fax list entry").get("id")]);
		}

		public bool deleteFaxListEntry(string faxId)
		{
			return request(account => account.faxList.Remove(find(account.faxList, faxId, "fax list entry")));
		}

		public bool moveFaxListEntry(string faxId, string destinationFolder)
		{
			return request(account => move(find(account.faxList, faxId, "fax list entry"), destinationFolder, FAX_FOLDERS));
		}

		public List getRedirectSettings(string typeRestriction, string orderProperty, string orderDirection)
		{
			return request(account => list(sorted(account.redirects.Where(entry => matches(entry, "type", typeRestriction)), orderProperty, orderDirection, false)));
		}

		public bool setRedirectSetting(Map redirectSetting)
		{
			return request(account => setRedirect(account, redirectSetting));
		}

		public bool setRedirectSettings(List redirectSettings)
		{
			return request(account => redirectSettings.toArray().Cast<Map>().All(setting => setRedirect(account, setting)));
		}

		public List getVoicemailList(Date startBefore, Date startAfter, string mailboxRestriction, string folderRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit)
		{
			return request(account => page(account.voicemails, "startTime", startBefore, startAfter,
				entry => matches(entry, "mailboxId", mailboxRestriction) && matches(entry, "folder", folderRestriction), orderProperty, orderDirection, countOffset, countLimit));
		}

		public bool deleteVoicemailListEntry(string voicemailId)
		{
			return request(account => account.voicemails.Remove(find(account.voicemails, voicemailId, "voicemail")));
		}

		public bool moveVoicemailListEntry(string voicemailId, string destinationFolder)
		{
			return request(account => move(find(account.voicemails, voicemailId, "voicemail"), destinationFolder, VOICEMAIL_FOLDERS));
		}

		public string getVoicemailFileUrl(string voicemailId)
		{
			return request(account => account.fileUrls[(string)find(account.voicemails, voicemailId, "voicemail").get("id")]);
		}

		public List getMailboxes()
		{
			return request(account => list(account.mailboxes.Values.Select(mailbox => UcpServerStandIn.entry("id", mailbox[0], "name", mailbox[1]))));
		}

		// Calling a mailbox or a voicemail is a call from the number or phone to the mailbox's number.
		public bool callMailboxWithNumber(string mailboxId, string originatingNumber)
		{
			return request(account => callMailbox(account, find(account.mailboxes, mailboxId, "mailbox"), originatingNumber));
		}

		public bool callMailboxWithPhone(string mailboxId, string phoneId)
		{
			return request(account => callMailbox(account, find(account.mailboxes, mailboxId, "mailbox"), phone(account, phoneId)));
		}

		public bool callVoicemailWithNumber(string voicemailId, string originatingNumber)
		{
			return request(account => callMailbox(account, mailboxOf(account, voicemailId), originatingNumber));
		}

		public bool callVoicemailWithPhone(string voicemailId, string phoneId)
		{
			return request(account => callMailbox(account, mailboxOf(account, voicemailId), phone(account, phoneId)));
		}

		// Fax documents arrive through the project's file transfer service (see FaxDocuments).
		public string initializeTransfer(string description, string fileName, string mimeType, string fileSize, string digestName)
		{
			return files.initializeTransfer(description, fileName, mimeType, fileSize, digestName);
		}

		public bool sendBlock(string id, int blockNumber, byte[] block, byte[] blockDigest)
		{
			return files.sendBlock(id, blockNumber, block, blockDigest);
		}

		public bool finishTransfer(string id, byte[] fileDigest)
		{
			return files.finishTransfer(id, fileDigest);
		}

		private bool callMailbox(Account account, string[] mailbox, string originatingNumber)
		{
			standIn.placeCall(account, "", originatingNumber, mailbox[2], mailbox[1]);
			return true;
		}

		private static string[] mailboxOf(Account account, string voicemailId)
		{
			return account.mailboxes[(string)find(account.voicemails, voicemailId, "voicemail").get("mailboxId")];
		}

		// An empty phone id means the first configured phone.
		private static string phone(Account account, string phoneId)
		{
			if (!string.IsNullOrEmpty(phoneId))
				return find(account.phones, phoneId, "phone");
			return account.phones.Values.FirstOrDefault() ?? throw new UcpException("No phone is configured for " + account.login + ".");
		}

		// A setting replaces the one of the same type and called number, or is added.
		private static bool setRedirect(Account account, Map setting)
		{
			if (!(setting.get("type") is string type) || type.Length == 0)
				throw new UcpException("A redirect setting needs a type.");
			Map present = account.redirects.FirstOrDefault(entry => type.Equals(entry.get("type")) && Equals(entry.get("calledNumber"), setting.get("calledNumber")));
			if (present == null)
				account.redirects.Add(new HashMap(setting));
			else
				((HashMap)present).putAll(setting);
			return true;
		}

		private static bool move(Map entry, string folder, string[] folders)
		{
			if (!folders.Contains(folder))
				throw new UcpException("There is no folder " + folder + ".");
			entry.put("folder", folder);
			return true;
		}

		private static T find<T>(Dictionary<string, T> items, string id, string what)
		{
			if (id == null || !items.TryGetValue(id, out T item))
				throw new UcpException("There is no " + what + " with the id " + id + ".");
			return item;
		}

		private static Map find(System.Collections.Generic.List<Map> entries, string id, string what)
		{
			return entries.FirstOrDefault(entry => entry.get("id").Equals(id)) ?? throw new UcpException("There is no " + what + " with the id " + id + ".");
		}

		private static bool matches(Map entry, string key, string restriction)
		{
			return string.IsNullOrEmpty(restriction) || restriction.Equals(entry.get(key));
		}

		private static List page(IEnumerable<Map> entries, string timeKey, Date before, Date after, Func<Map, bool> restriction, string orderProperty, string orderDirection, int offset, int count)
		{
			IEnumerable<Map> selected = entries.Where(entry => restriction(entry) && (before == null || inPrecision(entry.get(timeKey), before) <= inPrecision(before, before))
				&& (after == null || inPrecision(entry.get(timeKey), after) >= inPrecision(after, after)));
			bool byTime = string.IsNullOrEmpty(orderProperty);
			return list(sorted(selected, byTime ? timeKey : orderProperty, orderDirection, byTime).Skip(offset).Take(count));
		}

		// XML-RPC carries dates to the second: a bound without milliseconds is compared in whole seconds.
		private static long inPrecision(object time, Date bound)
		{
			return ((Date)time).getTime() / (bound.getTime() % 1000 == 0 ? 1000 : 1);
		}

		private static IEnumerable<Map> sorted(IEnumerable<Map> entries, string property, string orderDirection, bool descendingByDefault)
		{
			if (string.IsNullOrEmpty(property))
				return entries;
			Func<Map, object> key = entry => entry.get(property) is Date date ? (object)date.getTime() : entry.get(property) is java.lang.Number number ? (object)number.longValue() : entry.get(property)?.ToString();
			bool descending = string.IsNullOrEmpty(orderDirection) ? descendingByDefault : orderDirection == "DESCENDING";
			return descending ? entries.Reverse().OrderByDescending(key, Comparer<object>.Default) : entries.OrderBy(key, Comparer<object>.Default);
		}

		// Maps go out as copies, so what a client does with them does not reach the stand-in.
		private static List list<T>(IEnumerable<T> items)
		{
			List result = new ArrayList();
			foreach (T item in items)
				result.add(item is Map map ? new HashMap(map) : (object)item);
			return result;
		}

		/// <summary>
		/// The transfer's description is the fax id. Only the login that registered the fax may send
		/// its files, while it waits for them; its PDF sends it, a failed transfer fails it.
		/// </summary>
		private sealed class FaxDocuments : FiletransferServiceEventListenerHelper
		{
			private readonly UcpServerStandIn standIn;

			internal FaxDocuments(UcpServerStandIn standIn)
			{
				this.standIn = standIn;
			}

			public override void onRequest(FiletransferRequestedEvent @event)
			{
				lock (standIn.sync)
					@event.setTransferRejected(fax(@event.getFile(), out Account account)?.state != "WAITING");
			}

			public override void onCompletion(FiletransferCompletedEvent @event)
			{
				lock (standIn.sync)
					if (fax(@event.getFile(), out Account account) is Fax waiting && @event.getFile().getMimeType() == "application/pdf")
						standIn.documentArrived(account, waiting, @event.getFile().getFile().getAbsolutePath());
			}

			public override void onFailure(FiletransferFailedEvent @event)
			{
				lock (standIn.sync)
					if (fax(@event.getFile(), out Account account) is Fax failed)
						standIn.setState(account, failed, "FAILED");
			}

			private Fax fax(IncomingFile file, out Account account)
			{
				account = null;
				return file != null && file.getAuthToken() is UcpCaller caller && standIn.accounts.TryGetValue(caller.loginId, out account)
					&& account.faxes.TryGetValue(file.getDescription(), out Fax fax) ? fax : null;
			}
		}
	}
}
