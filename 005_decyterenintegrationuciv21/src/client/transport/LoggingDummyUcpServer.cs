/*
 * Stands in for a UCP server by answering every server call locally. Each method writes one
 * info-level log line and returns a fixed result, with no network, storage or validation behind
 * it. The transport in this package builds it with a login id, which picks the logger category,
 * and hands it to its client as the server. The class holds no state except the logger, so results
 * never depend on earlier calls and no call order is enforced. Login, file transfer steps and list
 * edits can come in any sequence and each one still succeeds.
 */
using System;

namespace de.cyteren.integration.uci.v21.client.transport {
    
    
    /// <summary>
    /// One object covers the call, fax, call-list, fax-list, redirect and voicemail-list
    /// communication interfaces plus connection and file transfer. The same instance can therefore
    /// be passed wherever any of those server roles is expected.
    /// </summary>
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v21.server.UcpServer" })]
    public class LoggingDummyUcpServer : global::java.lang.Object, global::de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationCall, global::de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationFax, global::de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationCallList, global::de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationFaxList, global::de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationRedirect, global::de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationVoicemailList, global::de.cyteren.com.rpc.services.filetransfer.RpcFiletransfer, global::de.cyteren.integration.uci.ucp.v21.server.UcpServer, global::de.cyteren.integration.uci.ucp.v21.server.UcpServerConnection, global::de.cyteren.integration.uci.ucp.v21.server.UcpServerFiletransfer {
        
        // Set once in the constructor and only read afterwards. Each log line has the form CALLED:
        // name(arg=value, ...) : result, where the text after the last colon names what the method
        // returns. For example, hangupCall("c7") logs CALLED: hangupCall(callId=c7) : true.
        private global::org.apache.commons.logging.Log log;
        
        // Does nothing beyond choosing the logger. No connection is opened, and the login id is
        // neither checked nor kept anywhere except in the category name.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 179, 104, 127, 21})]
        public LoggingDummyUcpServer(string loginId) : 
                base() {
            // The logger category is the full class name plus ".LoginId-" plus the login id. With
            // id "alice" that gives
            // "de.cyteren.integration.uci.v21.client.transport.LoggingDummyUcpServer.LoginId-alice",
            // so log output can be filtered per user. A null id is appended as the text "null".
            log =
                org.apache.commons.logging.LogFactory.getLog(new java.lang.StringBuilder().append(ikvm.@internal.ClassLiteral<de.cyteren.integration.uci.v21.client.transport.LoggingDummyUcpServer>.Value.getName()).append(".LoginId-").append(loginId).toString());
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 188, 112})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual global::java.util.List getPhoneIds() {
            log.info("CALLED: getPhoneIds() : emptyList");
            // Collections.emptyList() hands back a shared immutable list. A caller that tries to
            // add to the result gets an UnsupportedOperationException, not a list it can fill.
            return global::java.util.Collections.emptyList();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                5, 112})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual global::java.util.List getCallIds() {
            log.info("CALLED: getCallIds() : emptyList");
            // No calls are ever reported, whatever was placed earlier through placeCallWithPhone
            // or placeCallWithNumber, because nothing is recorded.
            return global::java.util.Collections.emptyList();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                14, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual global::java.util.Map getCallState(string callId) {
            // String.format fills %1$s with the argument's text, and a null callId prints as null
            // rather than failing. Any id, known or not, gets the same immutable empty map, so
            // every get on it returns null.
            log.info(global::java.lang.String.format("CALLED: getCallState(callId=%1$s) : emptyMap", new object[] { callId }));
            return global::java.util.Collections.emptyMap();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                24, 159, 8})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual string placeCallWithPhone(string destinationNumber, string phoneId, string callId) {
            log.info(global::java.lang.String.format("CALLED: placeCall(destinationNumber=%1$s, phoneId=%2$s, callId=%3$s) : \"\"", new object[] { destinationNumber, phoneId, callId }));
            // The empty string comes back whatever the inputs are. No call is started and the
            // callId passed in is not echoed, so code that keeps the returned value gets the same
            // empty string for every call.
            return "";
        }
        
        // Marked deprecated both for Java and for .NET, so C# callers get an obsolete warning. It
        // logs originatingNumber where placeCallWithPhone logs a phone id; otherwise it acts the
        // same and returns the empty string.
        [global::java.lang.DeprecatedAttribute]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                37, 191, 8})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::System.ObsoleteAttribute()]
        public virtual string placeCallWithNumber(string destinationNumber, string originatingNumber, string callId) {
            log.info(global::java.lang.String.format("CALLED: placeCallWithNumber(destinationNumber=%1$s, originatingNumber=%2$s, callId=%3$s) : \"\"", new object[] { destinationNumber, originatingNumber, callId }));
            return "";
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                48, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool hangupCall(string callId) {
            // Reports success for any callId, including ones never placed or already hung up,
            // since there is no call list to check against. A caller cannot use the result to tell
            // whether a call existed.
            log.info(global::java.lang.String.format("CALLED: hangupCall(callId=%1$s) : true", new object[] { callId }));
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                57, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual global::java.util.Map getFaxState(string faxId) {
            // Follows the pattern of getCallState: the fax id is only logged, and the state is
            // always the immutable empty map.
            log.info(global::java.lang.String.format("CALLED: getFaxState(faxid=%1$s) : emptyMap", new object[] { faxId }));
            return global::java.util.Collections.emptyMap();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                67, 127, 4})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual string sendFax(string faxNumber, string faxId) {
            log.info(global::java.lang.String.format("CALLED: sendFax(faxNumber=%1$s, faxid=%2$s) : \"\"", new object[] { faxNumber, faxId }));
            // No fax is queued and nothing is dialed. The empty string comes back for every number
            // and id, so the result cannot identify the fax later.
            return "";
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                76, 112})]
        public virtual bool login() {
            // Succeeds without credentials or a connection and records nothing. As a result,
            // logout and probe also return true whether or not login was called first.
            log.info("CALLED: login() : true");
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                85, 112})]
        public virtual bool logout() {
            log.info("CALLED: logout() : true");
            // Returns true even if login never ran or logout already happened, and a later login
            // still succeeds.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                94, 112})]
        public virtual bool probe() {
            log.info("CALLED: probe() : true");
            // Every probe reports a live server, so callers that rely on probe to detect a dead
            // connection never see one here.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                103, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)Z")]
        public virtual bool setProvidedServices(global::java.util.List serviceNames) {
            // The list is formatted through its toString. For a standard list holding call and
            // fax, the log shows serviceNames=[call, fax], and a null list prints null. The names
            // are not stored and change nothing later.
            log.info(global::java.lang.String.format("CALLED: setProvidedServices(serviceNames=%1$s) : true", new object[] { serviceNames }));
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                114, 191, 18})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
        public virtual string initializeTransfer(string description, string fileName, string mimeType, string fileSize, string digestName) {
            log.info(global::java.lang.String.format("CALLED: initializeTransfer(description=%1$s, fileName=%2$s, mimeType=%3$s, fileSize=%4$s, digestName=%5$s) : \"LoggingUcpServerTransferId\"", new object[] { description, fileName, mimeType, fileSize, digestName }));
            // Every transfer gets this same fixed id, so two transfers started together cannot be
            // told apart. fileSize arrives as text and is logged as is, without being parsed.
            return "LoggingUcpServerTransferId";
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                126, 191, 25})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
        public virtual bool sendBlock(string id, int blockNumber, byte[] block, byte[] blockDigest) {
            // Only the id and block number are logged; the two byte arrays are swapped for
            // placeholder text. This keeps binary data out of the log, and their contents, length
            // and nullness never matter. blockNumber is boxed with Integer.valueOf because the
            // format arguments are objects. The id is not compared with the one from
            // initializeTransfer, so blocks for any id are accepted.
            log.info(global::java.lang.String.format("CALLED: sendBlock(id=%1$s, blockNumber=%2$s, block=%3$s, blockDigest=%4$s) : true", new object[] { id, global::java.lang.Integer.valueOf(blockNumber), "<huge block of binary data>", "<more binary data>" }));
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 74, 127, 8})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
        public virtual bool finishTransfer(string id, byte[] fileDigest) {
            log.info(global::java.lang.String.format("CALLED: finishTransfer(id=%1$s, fileDigest=%2$s) : true", new object[] { id, "<some binary data>" }));
            // Ends a transfer without assembling or verifying anything. The digest is replaced by
            // placeholder text in the log, and true comes back for any id.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 88, 223, 43})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        public virtual global::java.util.List getCallList(global::java.util.Date startBefore, global::java.util.Date startAfter, string directionRestriction, string resultRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit) {
            // All eight filter, order and paging arguments are logged and then ignored. Dates
            // print through Date's own text form, null ones as null, and the two ints are boxed
            // for String.format. With countOffset 0 and countLimit 10, the result is still the
            // immutable empty list.
            log.info(global::java.lang.String.format("CALLED: getCallList(startBefore=%1$s, startAfter=%2$s, directionRestriction=%3$s, resultRestriction=%4$s, orderProperty=%5$s, orderDirection=%6$s, countOffset=%7$s, countLimit=%8$s) : emptyList", new object[] { startBefore, startAfter, directionRestriction, resultRestriction, orderProperty, orderDirection, global::java.lang.Integer.valueOf(countOffset), global::java.lang.Integer.valueOf(countLimit) }));
            return global::java.util.Collections.emptyList();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 100, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool deleteCallListEntry(string callId) {
            log.info(global::java.lang.String.format("CALLED: deleteCallListEntry(callId=%1$s) : true", new object[] { callId }));
            // Succeeds even though the list it deletes from is always empty.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 112, 223, 38})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        public virtual global::java.util.List getFaxList(global::java.util.Date receivedBefore, global::java.util.Date receivedAfter, string folderRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit) {
            log.info(global::java.lang.String.format("CALLED: getFaxList(receivedBefore=%1$s, receivedAfter=%2$s, folderRestriction=%3$s, orderProperty=%4$s, orderDirection=%5$s, countOffset=%6$s, countLimit=%7$s) : emptyList", new object[] { receivedBefore, receivedAfter, folderRestriction, orderProperty, orderDirection, global::java.lang.Integer.valueOf(countOffset), global::java.lang.Integer.valueOf(countLimit) }));
            // Works like getCallList, but with seven arguments and a folder filter in place of the
            // direction and result filters. The paging values are boxed the same way, and the
            // answer is the same empty list.
            return global::java.util.Collections.emptyList();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 124, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual string getFaxFileUrl(string faxId) {
            log.info(global::java.lang.String.format("CALLED: getFaxFileUrl(faxId=%1$s) : 'xxx://invalid.test.url/forFax'", new object[] { faxId }));
            // The URL is a fixed string that does not depend on faxId. The log shows it in single
            // quotes but the returned value has none, so a caller matching the return against log
            // text must drop the quotes.
            return "xxx://invalid.test.url/forFax";
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 133, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool deleteFaxListEntry(string faxId) {
            log.info(global::java.lang.String.format("CALLED: deleteFaxListEntry(faxId=%1$s) : true", new object[] { faxId }));
            // Deletes nothing and returns true for any id.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 143, 159, 4})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool moveFaxListEntry(string faxId, string destinationFolder) {
            log.info(global::java.lang.String.format("CALLED: moveFaxListEntry(faxId=%1$s, destinationFolder=%2$s) : true", new object[] { faxId, destinationFolder }));
            // The destination folder is neither checked nor created, so any pair of values
            // succeeds.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 158, 223, 43})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        public virtual global::java.util.List getVoicemailList(global::java.util.Date startBefore, global::java.util.Date startAfter, string mailboxRestriction, string folderRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit) {
            log.info(global::java.lang.String.format("CALLED: getVoicemailList(startBefore=%1$s, startAfter=%2$s, mailboxRestriction=%3$s, folderRestriction=%4$s, orderProperty=%5$s, orderDirection=%6$s, countOffset=%7$s, countLimit=%8$s) : emptyList", new object[] { startBefore, startAfter, mailboxRestriction, folderRestriction, orderProperty, orderDirection, global::java.lang.Integer.valueOf(countOffset), global::java.lang.Integer.valueOf(countLimit) }));
            // Eight arguments, including separate mailbox and folder filters, are logged and
            // ignored. The ints are boxed as in getCallList, and the result is the immutable empty
            // list.
            return global::java.util.Collections.emptyList();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 170, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool deleteVoicemailListEntry(string voicemailId) {
            log.info(global::java.lang.String.format("CALLED: deleteVoicemailListEntry(voicemailId=%1$s) : true", new object[] { voicemailId }));
            // Returns true for any voicemail id, whether or not it exists.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 180, 159, 4})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool moveVoicemailListEntry(string voicemailId, string destinationFolder) {
            log.info(global::java.lang.String.format("CALLED: moveVoicemailListEntry(voicemailId=%1$s, destinationFolder=%2$s) : true", new object[] { voicemailId, destinationFolder }));
            // Moves nothing. Like moveFaxListEntry, it accepts any id and folder.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 190, 159, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual string getVoicemailFileUrl(string voicemailId) {
            log.info(global::java.lang.String.format("CALLED: getVoicemailFileUrl(voicemailId=%1$s) : 'xxx://invalid.test.url/forVoicemail'", new object[] { voicemailId }));
            // Returns a fixed URL that does not depend on voicemailId. It is quoted in the log but
            // not in the returned string, the same as in getFaxFileUrl.
            return "xxx://invalid.test.url/forVoicemail";
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 200, 112})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;>;")]
        public virtual global::java.util.List getMailboxes() {
            log.info("CALLED: getMailboxes() : emptyList");
            // No mailboxes are ever listed, so mailbox ids passed to callMailboxWithNumber or
            // callMailboxWithPhone can never come from this server.
            return global::java.util.Collections.emptyList();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 210, 159, 4})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool callMailboxWithNumber(string mailboxId, string originatingNumber) {
            log.info(global::java.lang.String.format("CALLED: callMailboxWithNumber(mailboxId=%1$s, originatingNumber=%2$s) : true", new object[] { mailboxId, originatingNumber }));
            // Reports that the mailbox call was set up without dialing anything; the number and
            // mailbox id are only logged.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 221, 159, 4})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool callMailboxWithPhone(string mailboxId, string phoneId) {
            log.info(global::java.lang.String.format("CALLED: callMailboxWithPhone(mailboxId=%1$s, phoneId=%2$s) : true", new object[] { mailboxId, phoneId }));
            // Same as the number variant, except that the phone id is logged in place of the
            // originating number.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 232, 159, 4})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool callVoicemailWithNumber(string voicemailId, string originatingNumber) {
            log.info(global::java.lang.String.format("CALLED: callVoicemailWithNumber(voicemailId=%1$s, originatingNumber=%2$s) : true", new object[] { voicemailId, originatingNumber }));
            // Plays nothing back. Any voicemail id is accepted, even though getVoicemailList never
            // returns one.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 243, 159, 4})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        public virtual bool callVoicemailWithPhone(string voicemailId, string phoneId) {
            log.info(global::java.lang.String.format("CALLED: callVoicemailWithPhone(voicemailId=%1$s, phoneId=%2$s) : true", new object[] { voicemailId, phoneId }));
            // Phone-based counterpart of callVoicemailWithNumber with the same behavior: log, then
            // true.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                160, 255, 191, 8})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        public virtual global::java.util.List getRedirectSettings(string typeRestriction, string orderProperty, string orderDirection) {
            log.info(global::java.lang.String.format("CALLED: getRedirectSettings(typeRestriction=%1$s, orderProperty=%2$s, orderDirection=%3$s) : emptyList", new object[] { typeRestriction, orderProperty, orderDirection }));
            // The three arguments are logged and ignored. Settings written through
            // setRedirectSetting or setRedirectSettings never show up here, because nothing is
            // stored.
            return global::java.util.Collections.emptyList();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                161, 10, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)Z")]
        public virtual bool setRedirectSetting(global::java.util.Map redirectSetting) {
            log.info(global::java.lang.String.format("CALLED: setRedirectSetting(redirectSetting=%1$s) : true", new object[] { redirectSetting }));
            // The map prints through its toString, so a standard map holding type=busy logs as
            // redirectSetting={type=busy}. Its entries are not read or validated.
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                161, 19, 127, 0})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)Z")]
        public virtual bool setRedirectSettings(global::java.util.List redirectSettings) {
            log.info(global::java.lang.String.format("CALLED: setRedirectSettings(redirectSettings=%1$s) : true", new object[] { redirectSettings }));
            // The list is logged as one string. For standard collections this nests each map's
            // text inside brackets, such as [{type=busy}, {type=always}]. Nothing is applied.
            return true;
        }
    }
}
