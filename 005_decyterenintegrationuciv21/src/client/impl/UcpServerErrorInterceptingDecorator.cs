/*
 * Wraps a UcpServer so that failures in its call, fax, call list, fax list, redirect and voicemail
 * operations also mark the shared UcpConnectionManager as not attached. Each of those methods
 * passes its arguments unchanged to the wrapped server and returns its result. On a UcpException
 * it clears the attached flag and rethrows the same exception. On an RpcRuntimeException it logs,
 * clears the flag and throws a UcpNotConnectedException with the original as its cause. The login,
 * logout, probe, service and file transfer methods forward without this handling, so their
 * failures leave the flag as it was.
 */
using System;
using java.util;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.services.filetransfer;
using de.cyteren.integration.uci.ucp.v21.server;
using org.apache.commons.lang;
using org.apache.commons.logging;
using UcpException = de.cyteren.integration.uci.ucp.v20.UcpException;
using UcpNotConnectedException = de.cyteren.integration.uci.ucp.v20.UcpNotConnectedException;
namespace de.cyteren.integration.uci.v21.client.impl
{
	/// <summary>
	/// Implements UcpServer and the listed service interfaces, so the object returned by the
	/// factory can stand in for the wrapped server without callers knowing about the interception.
	/// </summary>
	internal sealed class UcpServerErrorInterceptingDecorator : java.lang.Object, UcpServerCommunicationCall, UcpServerCommunicationFax, UcpServerCommunicationCallList, UcpServerCommunicationFaxList, UcpServerCommunicationRedirect, UcpServerCommunicationVoicemailList, RpcFiletransfer, UcpServer, UcpServerConnection, UcpServerFiletransfer
	{
		/// <summary>
		/// The wrapped server that every method delegates to. It is assigned only in the
		/// constructor and never changed afterwards in this class.
		/// </summary>
		private UcpServer ucpServer;
		/// <summary>
		/// Shared connection state. This class only ever calls setAttached(false) on it and never
		/// sets it back to true.
		/// </summary>
		private UcpConnectionManager ucpConnectionManager;
		/// <summary>
		/// Class-wide logger, assigned once in the static constructor at the end. Only the
		/// RpcRuntimeException branches write to it, at info level.
		/// </summary>
		private static readonly Log log;
		/// <summary>
		/// The only way to build the decorator, since the constructor is private.
		/// </summary>
		internal static UcpServer decorateUcpServer(UcpServer ucpServer, UcpConnectionManager ucpConnectionManager)
		{
			// The result is typed as UcpServer, so callers see only that interface and not the
			// decorator class.
			return new UcpServerErrorInterceptingDecorator(ucpServer, ucpConnectionManager);
		}
		private UcpServerErrorInterceptingDecorator(UcpServer ucpServer, UcpConnectionManager ucpConnectionManager)
		{
			// Validate.notNull throws IllegalArgumentException with the given message when its
			// argument is null. A missing collaborator therefore fails here at construction
			// instead of on the first forwarded call.
			Validate.notNull(ucpServer, "ucpServer=null");
			Validate.notNull(ucpConnectionManager, "ucpConnectionManager=null");
			// The references are stored as given, so the decorator and its other holders share the
			// same server and manager objects.
			this.ucpServer = ucpServer;
			this.ucpConnectionManager = ucpConnectionManager;
		}
		/// <summary>
		/// This method shows the pattern that every method down to sendFax repeats. Only the
		/// forwarded call and the method name in the log text differ.
		/// </summary>
		public List getCallIds()
		{
			try
			{
				return this.ucpServer.getCallIds();
			}
			catch (UcpException)
			{
				// Any UcpException clears the attached flag before it is rethrown, whatever its
				// cause. The bare throw keeps the original exception object and its stack trace
				// for the caller.
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				// The RPC layer's runtime exception is logged together with the exception at info
				// level. The method name at the start of the message shows which call failed.
				UcpServerErrorInterceptingDecorator.log.info("getCallIds: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				// The new exception keeps e as its cause, so the RPC failure stays in the chain.
				// An exception of any other type skips both catch blocks and leaves the flag
				// untouched.
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// callId is passed through without a null or empty check, so such values reach the server
		/// and its reaction decides the outcome.
		/// </summary>
		public Map getCallState(string callId)
		{
			try
			{
				return this.ucpServer.getCallState(callId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getCallState: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// The list returned here is the object the server handed back; this class does not build
		/// or filter it.
		/// </summary>
		public List getPhoneIds()
		{
			try
			{
				return this.ucpServer.getPhoneIds();
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getPhoneIds: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// A false result is returned as is. Only a thrown exception, not a false answer, clears
		/// the attached flag.
		/// </summary>
		public bool hangupCall(string callId)
		{
			try
			{
				return this.ucpServer.hangupCall(callId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("hangupCall: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// number, phoneId and callId go to the server in the same order, and the returned string
		/// comes straight from the server.
		/// </summary>
		public string placeCallWithPhone(string number, string phoneId, string callId)
		{
			try
			{
				return this.ucpServer.placeCallWithPhone(number, phoneId, callId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("placeCallWithPhone: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// The Obsolete attribute only makes the compiler warn callers. The call is still forwarded
		/// and intercepted like the others.
		/// </summary>
		[Obsolete]
		public string placeCallWithNumber(string number, string sourceNumber, string callId)
		{
			try
			{
				return this.ucpServer.placeCallWithNumber(number, sourceNumber, callId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("placeCallWithNumber: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// faxId is forwarded unchanged, and the returned Map comes from the server as received.
		/// </summary>
		public Map getFaxState(string faxId)
		{
			try
			{
				return this.ucpServer.getFaxState(faxId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getFaxState: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// offset and count are forwarded without range checks. For example, a negative offset
		/// reaches the server, and if the server answers with a UcpException the flag is cleared as
		/// well.
		/// </summary>
		public List getCallList(Date startDate, Date endDate, string directionRestriction, string resultRestriction, string orderProperty, string orderDirection, int offset, int count)
		{
			try
			{
				return this.ucpServer.getCallList(startDate, endDate, directionRestriction, resultRestriction, orderProperty, orderDirection, offset, count);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getCallList: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// entryId is not checked here. Any outcome the server reports without throwing, such as a
		/// false return, leaves the attached flag alone.
		/// </summary>
		public bool deleteCallListEntry(string entryId)
		{
			try
			{
				return this.ucpServer.deleteCallListEntry(entryId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("deleteCallListEntry: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// This takes one folder restriction where getCallList takes two restrictions. Offset and
		/// count are forwarded unchecked in the same way.
		/// </summary>
		public List getFaxList(Date startDate, Date endDate, string folderRestriction, string orderProperty, string orderDirection, int offset, int count)
		{
			try
			{
				return this.ucpServer.getFaxList(startDate, endDate, folderRestriction, orderProperty, orderDirection, offset, count);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getFaxList: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// The URL string is returned exactly as the server produced it, including a null if the
		/// server returns one.
		/// </summary>
		public string getFaxFileUrl(string faxId)
		{
			try
			{
				return this.ucpServer.getFaxFileUrl(faxId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getFaxFileUrl: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// This works the same way as deleteCallListEntry, but for fax list entries.
		/// </summary>
		public bool deleteFaxListEntry(string entryId)
		{
			try
			{
				return this.ucpServer.deleteFaxListEntry(entryId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("deleteFaxListEntry: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// entryId and folder are forwarded as given. Whether the folder name is valid is left
		/// entirely to the server.
		/// </summary>
		public bool moveFaxListEntry(string entryId, string folder)
		{
			try
			{
				return this.ucpServer.moveFaxListEntry(entryId, folder);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("moveFaxListEntry: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// The three strings are passed through in order, without defaults for null values.
		/// </summary>
		public List getRedirectSettings(string typeRestriction, string orderProperty, string orderDirection)
		{
			try
			{
				return this.ucpServer.getRedirectSettings(typeRestriction, orderProperty, orderDirection);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getRedirectSettings: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// This takes a single setting Map, while setRedirectSettings below takes a List in one
		/// call. Each is intercepted separately.
		/// </summary>
		public bool setRedirectSetting(Map setting)
		{
			try
			{
				return this.ucpServer.setRedirectSetting(setting);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("setRedirectSetting: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// The whole list goes to the server in one forwarded call, so a failure clears the flag
		/// once for the entire batch.
		/// </summary>
		public bool setRedirectSettings(List settings)
		{
			try
			{
				return this.ucpServer.setRedirectSettings(settings);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("setRedirectSettings: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// Uses the same argument layout as getCallList: a date range, two restrictions and the
		/// order, then offset and count.
		/// </summary>
		public List getVoicemailList(Date startDate, Date endDate, string mailboxRestriction, string folderRestriction, string orderProperty, string orderDirection, int offset, int count)
		{
			// Offset and count reach the server unvalidated, as in getCallList.
			try
			{
				return this.ucpServer.getVoicemailList(startDate, endDate, mailboxRestriction, folderRestriction, orderProperty, orderDirection, offset, count);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getVoicemailList: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// This is intercepted like deleteFaxListEntry, but forwards to the voicemail list.
		/// </summary>
		public bool deleteVoicemailListEntry(string entryId)
		{
			try
			{
				return this.ucpServer.deleteVoicemailListEntry(entryId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("deleteVoicemailListEntry: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// This mirrors moveFaxListEntry, and the folder name is forwarded unchecked.
		/// </summary>
		public bool moveVoicemailListEntry(string entryId, string folder)
		{
			try
			{
				return this.ucpServer.moveVoicemailListEntry(entryId, folder);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("moveVoicemailListEntry: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// voicemailId is forwarded unchanged, and the URL string is returned as the server
		/// produced it.
		/// </summary>
		public string getVoicemailFileUrl(string voicemailId)
		{
			try
			{
				return this.ucpServer.getVoicemailFileUrl(voicemailId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getVoicemailFileUrl: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// This takes no arguments, so the only outcomes are the server's list or one of the two
		/// intercepted exception paths.
		/// </summary>
		public List getMailboxes()
		{
			try
			{
				return this.ucpServer.getMailboxes();
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("getMailboxes: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// callMailboxWithNumber and callMailboxWithPhone differ only in whether the second
		/// argument is a number or a phone id. Both get the same interception.
		/// </summary>
		public bool callMailboxWithNumber(string mailboxId, string number)
		{
			try
			{
				return this.ucpServer.callMailboxWithNumber(mailboxId, number);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("callMailboxWithNumber: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// The phone id is forwarded as given, and a false result is passed back without touching
		/// the attached flag.
		/// </summary>
		public bool callMailboxWithPhone(string mailboxId, string phoneId)
		{
			try
			{
				return this.ucpServer.callMailboxWithPhone(mailboxId, phoneId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("callMailboxWithPhone: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// This works like callMailboxWithNumber, with a voicemail id as the first argument instead
		/// of a mailbox id.
		/// </summary>
		public bool callVoicemailWithNumber(string voicemailId, string number)
		{
			try
			{
				return this.ucpServer.callVoicemailWithNumber(voicemailId, number);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("callVoicemailWithNumber: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// This is intercepted like every method above it. The attached flag changes only when an
		/// exception is thrown.
		/// </summary>
		public bool callVoicemailWithPhone(string voicemailId, string phoneId)
		{
			try
			{
				return this.ucpServer.callVoicemailWithPhone(voicemailId, phoneId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				UcpServerErrorInterceptingDecorator.log.info("callVoicemailWithPhone: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// Registers the fax under its fax id in one RPC call. Its files go through the transfer
		/// methods further down.
		/// </summary>
		public string sendFax(string faxNumber, string faxId)
		{
			try
			{
				return this.ucpServer.sendFax(faxNumber, faxId);
			}
			catch (UcpException)
			{
				this.ucpConnectionManager.setAttached(false);
				throw;
			}
			catch (RpcRuntimeException e)
			{
				// This is the last log message with a method name in this class, because the
				// methods below it never log.
				UcpServerErrorInterceptingDecorator.log.info("sendFax: UCP server is no longer available.", e);
				this.ucpConnectionManager.setAttached(false);
				throw new UcpNotConnectedException("UCI Proxy is not connected to UCP server.", e);
			}
		}
		/// <summary>
		/// From here on, calls are forwarded with no try block. A UcpException or
		/// RpcRuntimeException from login, logout, probe, setProvidedServices or the transfer
		/// methods reaches the caller unwrapped and does not clear the attached flag.
		/// </summary>
		public bool login()
		{
			return this.ucpServer.login();
		}
		public bool logout()
		{
			return this.ucpServer.logout();
		}
		/// <summary>
		/// An exception from probe propagates exactly as thrown, with no logging and no change to
		/// the connection manager.
		/// </summary>
		public bool probe()
		{
			return this.ucpServer.probe();
		}
		/// <summary>
		/// The services list is handed to the server unchanged.
		/// </summary>
		public bool setProvidedServices(List services)
		{
			return this.ucpServer.setProvidedServices(services);
		}
		/// <summary>
		/// fileSize is a string here and is forwarded without parsing. The returned string comes
		/// from the server.
		/// </summary>
		public string initializeTransfer(string description, string fileName, string mimeType, string fileSize, string digestName)
		{
			return this.ucpServer.initializeTransfer(description, fileName, mimeType, fileSize, digestName);
		}
		/// <summary>
		/// blockNumber, data and checksum are forwarded as they are. This class does not check
		/// block order, sizes or checksums.
		/// </summary>
		public bool sendBlock(string transferId, int blockNumber, byte[] data, byte[] checksum)
		{
			return this.ucpServer.sendBlock(transferId, blockNumber, data, checksum);
		}
		/// <summary>
		/// The checksum array is forwarded unchanged. Any failure here propagates without clearing
		/// the attached flag.
		/// </summary>
		public bool finishTransfer(string transferId, byte[] checksum)
		{
			return this.ucpServer.finishTransfer(transferId, checksum);
		}
		/// <summary>
		/// Runs once before the class is first used, so log is set before any catch block can write
		/// to it.
		/// </summary>
		static UcpServerErrorInterceptingDecorator()
		{
			UcpServerErrorInterceptingDecorator.log = LogFactory.getLog(ikvm.@internal.ClassLiteral<UcpServerErrorInterceptingDecorator>.Value);
		}
	}
}
