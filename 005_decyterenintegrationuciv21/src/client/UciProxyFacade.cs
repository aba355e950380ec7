/*
 * Exposes the whole UciProxy surface by forwarding every call to one of two collaborators supplied
 * at construction. Connection lifecycle calls (open, openAsync, close, getConnectionState) go to
 * the connection-requests object. All call, fax, list, redirect and mailbox requests go to the
 * client-requests object. The facade holds no state beyond these two references and adds no logic,
 * so return values and exceptions come straight from the delegates. Most methods are synchronized
 * on the facade instance, which serializes them against each other; the four fax-sending methods
 * are not synchronized and can run alongside other calls.
 */
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.util;


namespace de.cyteren.integration.uci.v21.client{

/// <summary>
/// Sealed and internal, so instances come only from inside this assembly through the internal
/// constructor; callers see it through the interfaces it implements.
/// </summary>
[Implements(new string[]{"de.cyteren.integration.uci.v21.client.UciProxy"})]
[Modifiers(Modifiers.Super)]
internal sealed class UciProxyFacade:java.lang.Object,UciProxyConnectionRequests,de.cyteren.integration.uci.v21.messages.requests.UciCommunicationCallRequests,de.cyteren.integration.uci.v21.messages.requests.UciCommunicationFaxRequests,de.cyteren.integration.uci.v21.messages.requests.UciCommunicationCallListRequests,de.cyteren.integration.uci.v21.messages.requests.UciCommunicationFaxListRequests,de.cyteren.integration.uci.v21.messages.requests.UciCommunicationVoicemailListRequests,de.cyteren.integration.uci.v21.messages.requests.UciCommunicationRedirectRequests,de.cyteren.integration.uci.v21.messages.requests.UciClientRequests,UciProxy{


// Returns the delegate's list unchanged, declared as a list of strings; a UcpException from the
// delegate propagates uncaught.
[LineNumberTable((ushort)58)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
public List getCallIds(){
return uciClientRequests.getCallIds();
}

// Target of every non-connection request; it is set once in the constructor and checked there to
// be non-null.
private de.cyteren.integration.uci.v21.messages.requests.UciClientRequests uciClientRequests;

// Target of open, openAsync, close and getConnectionState; it is also set only in the constructor,
// after a non-null check.
private UciProxyConnectionRequests uciProxyConnectionRequests;

// IllegalArgumentException is declared for a bad callId, but the facade itself checks nothing; the
// result map is passed through as the delegate returns it.
[LineNumberTable((ushort)67)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException"})]
[Signature("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
public Map getCallState(string callId){
return uciClientRequests.getCallState(callId);
}


[LineNumberTable((ushort)75)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
public List getPhoneIds(){
return uciClientRequests.getPhoneIds();
}


// Returns the delegate's boolean as is; the facade neither interprets false nor checks callId.
[LineNumberTable((ushort)83)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException"})]
public bool hangupCall(string callId){
return uciClientRequests.hangupCall(callId);
}


// Arguments are forwarded in the same order, destination first, and the returned string comes from
// the delegate unchanged.
[LineNumberTable((ushort)93)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException"})]
public string placeCallWithPhone(string destinationNumber, string phoneId, string callId){
return uciClientRequests.placeCallWithPhone(destinationNumber, phoneId, callId);
}


// Marked obsolete for both .NET and Java callers, yet still fully forwarded; placeCallWithPhone is
// the non-deprecated counterpart, taking a phone id instead of an originating number.
[LineNumberTable((ushort)104)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Obsolete]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException"})]
[java.lang.DeprecatedAttribute(new object[] {(byte)64, "Ljava/lang/Deprecated;"})]
public string placeCallWithNumber(string destinationNumber, string originatingNumber, string callId){
return uciClientRequests.placeCallWithNumber(destinationNumber, originatingNumber, callId);
}


[LineNumberTable((ushort)113)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException"})]
[Signature("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
public Map getFaxState(string faxId){
return uciClientRequests.getFaxState(faxId);
}


// Not synchronized, unlike the query methods. It routes through the five-argument overload with a
// null listener, so any change to that overload also applies here. Besides UcpException it
// declares FiletransferFailedException.
[LineNumberTable((ushort)123)]
[MethodImpl(MethodImplOptions.NoInlining)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException", "de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException", "java.lang.IllegalArgumentException"})]
public string sendFax(string faxNumber, string faxId, string textFilename, string pdfFilename){
return sendFax(faxNumber, faxId, textFilename, pdfFilename, null);
}


// Passes the listener directly to the delegate; the four-argument overload shows that it may be
// null. Because this method is not synchronized, it does not hold the facade's lock while the
// delegate runs.
[LineNumberTable((ushort)135)]
[MethodImpl(MethodImplOptions.NoInlining)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException", "de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException", "java.lang.IllegalArgumentException"})]
public string sendFax(string faxNumber, string faxId, string textFilename, string pdfFilename, de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener){
return uciClientRequests.sendFax(faxNumber, faxId, textFilename, pdfFilename, listener);
}


// Unlike sendFax, this overload calls the delegate directly with a null listener instead of going
// through its five-argument sibling, so the two paths have to be kept in step by hand. It declares
// no FiletransferFailedException, unlike sendFax.
[LineNumberTable((ushort)145)]
[MethodImpl(MethodImplOptions.NoInlining)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException"})]
public string sendFaxAsync(string faxNumber, string faxId, string textFilename, string pdfFilename){
return uciClientRequests.sendFaxAsync(faxNumber, faxId, textFilename, pdfFilename, null);
}


// Listener-taking asynchronous variant; it is also unsynchronized and forwards the same five
// arguments unchanged.
[LineNumberTable((ushort)157)]
[MethodImpl(MethodImplOptions.NoInlining)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException"})]
public string sendFaxAsync(string faxNumber, string faxId, string textFilename, string pdfFilename, de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener){
return uciClientRequests.sendFaxAsync(faxNumber, faxId, textFilename, pdfFilename, listener);
}


// The paging values offset and limit, and the filter enums, are forwarded untouched. The facade
// neither validates ranges nor replaces nulls, and the result is a list of string-keyed maps, as
// the signature declares.
[LineNumberTable((ushort)174)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
[Signature("(Ljava/util/Date;Ljava/util/Date;Lde/cyteren/integration/uci/v21/CallListEntryDirection;Lde/cyteren/integration/uci/v21/CallListEntryResult;Lde/cyteren/integration/uci/v21/CallListEntryProperties;Lde/cyteren/integration/uci/v21/OrderDirection;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
public List getCallList(Date startDate, Date endDate, de.cyteren.integration.uci.v21.CallListEntryDirection direction, de.cyteren.integration.uci.v21.CallListEntryResult result, de.cyteren.integration.uci.v21.CallListEntryProperties properties, de.cyteren.integration.uci.v21.OrderDirection orderDirection, int offset, int limit){
return uciClientRequests.getCallList(startDate, endDate, direction, result, properties, orderDirection, offset, limit);
}


[LineNumberTable((ushort)183)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public bool deleteCallListEntry(string entryId){
return uciClientRequests.deleteCallListEntry(entryId);
}


// Same pass-through paging as getCallList, with a folder filter instead of direction and result.
[LineNumberTable((ushort)198)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
[Signature("(Ljava/util/Date;Ljava/util/Date;Lde/cyteren/integration/uci/v21/FaxListEntryFolder;Lde/cyteren/integration/uci/v21/FaxListEntryProperties;Lde/cyteren/integration/uci/v21/OrderDirection;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
public List getFaxList(Date startDate, Date endDate, de.cyteren.integration.uci.v21.FaxListEntryFolder folder, de.cyteren.integration.uci.v21.FaxListEntryProperties properties, de.cyteren.integration.uci.v21.OrderDirection orderDirection, int offset, int limit){
return uciClientRequests.getFaxList(startDate, endDate, folder, properties, orderDirection, offset, limit);
}


// The URL string is whatever the delegate returns; nothing here builds or checks it.
[LineNumberTable((ushort)207)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public string getFaxFileUrl(string entryId){
return uciClientRequests.getFaxFileUrl(entryId);
}


[LineNumberTable((ushort)215)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public bool deleteFaxListEntry(string entryId){
return uciClientRequests.deleteFaxListEntry(entryId);
}


// Moves go through the same delegate as deletes, and the folder enum is passed unchanged.
[LineNumberTable((ushort)225)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public bool moveFaxListEntry(string entryId, de.cyteren.integration.uci.v21.FaxListEntryFolder folder){
return uciClientRequests.moveFaxListEntry(entryId, folder);
}


// Type, properties and order direction are forwarded as given; the result is a list of
// string-keyed maps.
[LineNumberTable((ushort)238)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
[Signature("(Lde/cyteren/integration/uci/v21/RedirectSettingType;Lde/cyteren/integration/uci/v21/RedirectSettingProperties;Lde/cyteren/integration/uci/v21/OrderDirection;)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
public List getRedirectSettings(de.cyteren.integration.uci.v21.RedirectSettingType type, de.cyteren.integration.uci.v21.RedirectSettingProperties properties, de.cyteren.integration.uci.v21.OrderDirection orderDirection){
return uciClientRequests.getRedirectSettings(type, properties, orderDirection);
}


// The single-setting write here and the multi-setting write below each forward to their own
// delegate method; the facade does not turn one into the other.
[LineNumberTable((ushort)246)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)Z")]
public bool setRedirectSetting(Map setting){
return uciClientRequests.setRedirectSetting(setting);
}


[LineNumberTable((ushort)255)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
[Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)Z")]
public bool setRedirectSettings(List settings){
return uciClientRequests.setRedirectSettings(settings);
}


// Works like the other list queries but adds a mailboxId; offset and limit pass straight through.
[LineNumberTable((ushort)272)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
[Signature("(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Lde/cyteren/integration/uci/v21/VoicemailListEntryFolder;Lde/cyteren/integration/uci/v21/VoicemailListEntryProperties;Lde/cyteren/integration/uci/v21/OrderDirection;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
public List getVoicemailList(Date startDate, Date endDate, string mailboxId, de.cyteren.integration.uci.v21.VoicemailListEntryFolder folder, de.cyteren.integration.uci.v21.VoicemailListEntryProperties properties, de.cyteren.integration.uci.v21.OrderDirection orderDirection, int offset, int limit){
return uciClientRequests.getVoicemailList(startDate, endDate, mailboxId, folder, properties, orderDirection, offset, limit);
}


[LineNumberTable((ushort)281)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public bool deleteVoicemailListEntry(string entryId){
return uciClientRequests.deleteVoicemailListEntry(entryId);
}


[LineNumberTable((ushort)292)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public bool moveVoicemailListEntry(string entryId, de.cyteren.integration.uci.v21.VoicemailListEntryFolder folder){
return uciClientRequests.moveVoicemailListEntry(entryId, folder);
}


[LineNumberTable((ushort)300)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public string getVoicemailFileUrl(string entryId){
return uciClientRequests.getVoicemailFileUrl(entryId);
}


// Unlike the list queries, each map here is declared with string values rather than objects.
[LineNumberTable((ushort)308)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
[Signature("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;>;")]
public List getMailboxes(){
return uciClientRequests.getMailboxes();
}


// The four call methods from here on differ only in target (mailbox or voicemail entry) and in how
// the caller is reached (number or phone id). Each returns the delegate's boolean.
[LineNumberTable((ushort)318)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public bool callMailboxWithNumber(string mailboxId, string number){
return uciClientRequests.callMailboxWithNumber(mailboxId, number);
}


[LineNumberTable((ushort)327)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public bool callMailboxWithPhone(string mailboxId, string phoneId){
return uciClientRequests.callMailboxWithPhone(mailboxId, phoneId);
}


[LineNumberTable((ushort)337)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public bool callVoicemailWithNumber(string entryId, string number){
return uciClientRequests.callVoicemailWithNumber(entryId, number);
}


[LineNumberTable((ushort)346)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.ucp.v20.UcpException"})]
public bool callVoicemailWithPhone(string entryId, string phoneId){
return uciClientRequests.callVoicemailWithPhone(entryId, phoneId);
}


// Connection lifecycle calls take the same instance lock as the request methods. So close cannot
// interleave with a synchronized request on this facade, but it can with an in-progress sendFax or
// sendFaxAsync.
[LineNumberTable(new byte[] {160, 240, 107})]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
public void close(){
uciProxyConnectionRequests.close();
}


// Reports the delegate's view of the connection as a boolean.
[LineNumberTable((ushort)362)]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
public bool getConnectionState(){
return uciProxyConnectionRequests.getConnectionState();
}


// Blocking open; a failure surfaces as UcpConnectionFailedException from the delegate.
[LineNumberTable(new byte[] {161, 0, 107})]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
[Throws(new string[] {"de.cyteren.integration.uci.v21.client.UcpConnectionFailedException"})]
public void open(){
uciProxyConnectionRequests.open();
}


// Declares no checked exception, unlike open.
[LineNumberTable(new byte[] {161, 8, 107})]
[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
public void openAsync(){
uciProxyConnectionRequests.openAsync();
}


// Both dependencies are required, because every method dereferences one of them.
[LineNumberTable(new byte[] {159, 188, 104, 107, 107, 103, 103})]
[MethodImpl(MethodImplOptions.NoInlining)]
internal UciProxyFacade(de.cyteren.integration.uci.v21.messages.requests.UciClientRequests uciClientRequests, UciProxyConnectionRequests uciProxyConnectionRequests){
// Validate.notNull throws IllegalArgumentException with the given message when the argument is
// null, before any field is assigned.
org.apache.commons.lang.Validate.notNull(uciClientRequests, "uciClientRequests=null");
org.apache.commons.lang.Validate.notNull(uciProxyConnectionRequests, "uciProxyConectionRequests=null");
this.uciClientRequests = uciClientRequests;
this.uciProxyConnectionRequests = uciProxyConnectionRequests;
}
}
}
