/*
 * Turns client requests for calls, faxes, call, fax and voicemail lists, redirect settings and
 * mailboxes into calls on a server object that it fetches from a provider. Most methods check
 * their arguments with Apache Commons Validate, replace optional nulls with empty strings or
 * defaults, turn enum arguments into their constant names, and pass the server's answer back
 * unchanged. Fax sending is the exception: it goes through a helper built once in the constructor
 * from the same provider. Apart from fax sending, every method asks the provider for the server
 * again on each call, and the adapter keeps no server reference or other changing state of its
 * own.
 */
namespace de.cyteren.integration.uci.v21.client
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "de.cyteren.integration.uci.v21.messages.requests.UciClientRequests"})]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
    internal sealed class UcpServerAdapter : global::java.lang.Object, global::de.cyteren.integration.uci.v21.messages.requests.UciCommunicationCallRequests, global::de.cyteren.integration.uci.v21.messages.requests.UciCommunicationFaxRequests, global::de.cyteren.integration.uci.v21.messages.requests.UciCommunicationCallListRequests, global::de.cyteren.integration.uci.v21.messages.requests.UciCommunicationFaxListRequests, global::de.cyteren.integration.uci.v21.messages.requests.UciCommunicationVoicemailListRequests, global::de.cyteren.integration.uci.v21.messages.requests.UciCommunicationRedirectRequests, global::de.cyteren.integration.uci.v21.messages.requests.UciClientRequests
    {
        // Source of the server for every call and list request; the constructor's check ensures it
        // is never null, and the field is not reassigned after construction.
        private global::de.cyteren.integration.uci.v21.client.impl.UcpServerProvider ucpServerProvider;
        // Built once from the same provider and shared by all four fax-sending overloads, so fax
        // sending and the other requests reach the server through the same provider.
        private global::de.cyteren.integration.uci.v21.client.impl.SendFaxHelper sendFaxHelper;
        // Rejects a null provider with IllegalArgumentException ("ucpServerProvider=null") before
        // anything is stored, so no adapter exists without a provider and the helper is never
        // built from null.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 191, 104, 107, 103, 113 })]
        internal UcpServerAdapter(global::de.cyteren.integration.uci.v21.client.impl.UcpServerProvider ucpServerProvider)
        {
            global::org.apache.commons.lang.Validate.notNull(ucpServerProvider, "ucpServerProvider=null");
            this.ucpServerProvider = ucpServerProvider;
            sendFaxHelper = new global::de.cyteren.integration.uci.v21.client.impl.SendFaxHelper(ucpServerProvider);
        }

        // Fax sending, including the file transfer, is handed over whole to the helper. Checks on
        // the number, the fax id and the files are the helper's. This variant declares
        // FiletransferFailedException, and the async one does not.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException",
            "de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException",
            "java.lang.IllegalArgumentException"})]
        [global::IKVM.Attributes.LineNumberTableAttribute(153)]
        public string sendFax(string faxNumber, string faxId, string textFilename, string pdfFilename, global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener)
        {
            return sendFaxHelper.sendFax(faxNumber, faxId, textFilename, pdfFilename, listener);
        }

        // Fire-and-forget counterpart of the five-argument sendFax: it forwards the same
        // arguments, including the listener, to the helper's asynchronous method and returns
        // whatever string the helper returns.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(175)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException",
            "java.lang.IllegalArgumentException"})]
        public string sendFaxAsync(string faxNumber, string faxId, string textFilename, string pdfFilename, global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener)
        {
            return sendFaxHelper.sendFaxAsync(faxNumber, faxId, textFilename, pdfFilename, listener);
        }

        // Takes no arguments, so nothing is checked; the list comes straight from the server, and
        // any UcpException it raises reaches the caller.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(60)]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public global::java.util.List getCallIds()
        {
            return ucpServerProvider.getUcpServer().getCallIds();
        }

        // Returns the server's map of state values for one call, keyed by string.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 18, 107 })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException",
            "java.lang.IllegalArgumentException"})]
        public global::java.util.Map getCallState(string callId)
        {
            // Commons Validate.notEmpty throws IllegalArgumentException for both null and "", so
            // the server is never asked about a missing id; an id made only of spaces still
            // passes.
            global::org.apache.commons.lang.Validate.notEmpty(callId, "callId=empty");
            return ucpServerProvider.getUcpServer().getCallState(callId);
        }

        // Like getCallIds, this is a bare pass-through with no input to check.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(77)]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public global::java.util.List getPhoneIds()
        {
            return ucpServerProvider.getUcpServer().getPhoneIds();
        }

        // The boolean is the server's answer, returned as is; an empty or null id fails in
        // Validate before the provider is even asked for the server.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 35, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException",
            "java.lang.IllegalArgumentException"})]
        public bool hangupCall(string callId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(callId, "callId=empty");
            return ucpServerProvider.getUcpServer().hangupCall(callId);
        }

        // Only the destination is mandatory. The phone id and call id are optional and are
        // normalised before the request, so the server always receives three non-null strings.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 46, 107, 134, 135, 134, 135 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException",
            "java.lang.IllegalArgumentException"})]
        public string placeCallWithPhone(string destinationNumber, string phoneId, string callId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(destinationNumber, "destinationNumber=empty");
            // A null phone id is sent as "", so "no phone given" and an explicit empty phone id
            // look the same to the server.
            if (phoneId == null)
            {
                phoneId = "";
            }
            // The call id is optional and is sent as "" when absent.
            if (callId == null)
            {
                callId = "";
            }
            // Arguments are passed in the same order as received, after normalisation; for example
            // ("123", null, null) reaches the server as ("123", "", "").
            return ucpServerProvider.getUcpServer().placeCallWithPhone(destinationNumber, phoneId, callId);
        }

        // Deprecated. Unlike placeCallWithPhone, the originating number is mandatory here, and
        // only the call id may be omitted.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 66, 107, 107, 134, 135 })]
        [global::System.Obsolete]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException",
            "java.lang.IllegalArgumentException"})]
        [global::java.lang.DeprecatedAttribute(new object[] { (byte)64, "Ljava/lang/Deprecated;" })]
        public string placeCallWithNumber(string destinationNumber, string originatingNumber, string callId)
        {
            // Both numbers are checked in this order, so when both are missing the message names
            // destinationNumber.
            global::org.apache.commons.lang.Validate.notEmpty(destinationNumber, "destinationNumber=empty");
            global::org.apache.commons.lang.Validate.notEmpty(originatingNumber, "originatingNumber=empty");
            if (callId == null)
            {
                callId = "";
            }
            return ucpServerProvider.getUcpServer().placeCallWithNumber(destinationNumber, originatingNumber, callId);
        }

        // Returns the server's map of state values for one fax; the id must be neither null nor
        // "".
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 80, 107 })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException",
            "java.lang.IllegalArgumentException"})]
        public global::java.util.Map getFaxState(string faxId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(faxId, "faxId=empty");
            return ucpServerProvider.getUcpServer().getFaxState(faxId);
        }

        // Convenience overload that delegates to the five-argument sendFax with a null listener,
        // so the helper alone decides how a missing listener is handled; it may throw
        // FiletransferFailedException like the full form.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(141)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException",
            "de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException",
            "java.lang.IllegalArgumentException"})]
        public string sendFax(string faxNumber, string faxId, string textFilename, string pdfFilename)
        {
            return sendFax(faxNumber, faxId, textFilename, pdfFilename, null);
        }

        // Same delegation for the asynchronous form: a null listener is passed to the
        // five-argument sendFaxAsync, which hands it to the helper.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(163)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException",
            "java.lang.IllegalArgumentException"})]
        public string sendFaxAsync(string faxNumber, string faxId, string textFilename, string pdfFilename)
        {
            return sendFaxAsync(faxNumber, faxId, textFilename, pdfFilename, null);
        }

        // Builds a paged, filtered and sorted call-list query. Nothing is rejected here: every
        // argument is either used as given or replaced by a default, so callers can pass null for
        // any filter or sort option. The result is a list of string-keyed maps, one per entry,
        // returned as the server delivers it.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 78, 134, 140, 134, 142, 119, 121, 121, 121, 136, 131, 136, 131 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Date;Ljava/util/Date;Lde/cyteren/integration/uci/v21/CallListEntryDire" +
            "ction;Lde/cyteren/integration/uci/v21/CallListEntryResult;Lde/cyteren/integrati" +
            "on/uci/v21/CallListEntryProperties;Lde/cyteren/integration/uci/v21/OrderDirectio" +
            "n;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        public global::java.util.List getCallList(global::java.util.Date fromDate, global::java.util.Date toDate, global::de.cyteren.integration.uci.v21.CallListEntryDirection direction, global::de.cyteren.integration.uci.v21.CallListEntryResult result, global::de.cyteren.integration.uci.v21.CallListEntryProperties sortProperty, global::de.cyteren.integration.uci.v21.OrderDirection orderDirection, int offset, int count)
        {
            // A null start date becomes a new Date, i.e. the moment of this call.
            if (fromDate == null)
            {
                fromDate = new global::java.util.Date();
            }
            // A null end date becomes new Date(0L), zero milliseconds after the epoch.
            if (toDate == null)
            {
                toDate = new global::java.util.Date(0L);
            }
            // Each enum is sent by its constant name via name(), and a null enum is sent as "", so
            // the server receives plain strings rather than enum objects; renaming a constant
            // changes what the server receives.
            string directionName = direction != null ? direction.name() : "";
            string resultName = result != null ? result.name() : "";
            string sortPropertyName = sortProperty != null ? sortProperty.name() : "";
            string orderDirectionName = orderDirection != null ? orderDirection.name() : "";
            // Negative offsets are raised to 0, e.g. -5 becomes 0; non-negative offsets are kept
            // as given.
            if (offset < 0)
            {
                offset = 0;
            }
            // Counts below 1 become 1, so a count of 0 or -3 still asks for one entry; there is no
            // upper limit here, so 500 stays 500.
            if (count < 1)
            {
                count = 1;
            }
            // The eight values go out in parameter order, with dates as Date objects, filters as
            // strings and paging as ints.
            return ucpServerProvider.getUcpServer().getCallList(fromDate, toDate, directionName, resultName, sortPropertyName, orderDirectionName, offset, count);
        }

        // Removes one call-list entry by id; an empty or null id raises IllegalArgumentException
        // before the server is reached.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 107, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool deleteCallListEntry(string callId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(callId, "callId=empty");
            return ucpServerProvider.getUcpServer().deleteCallListEntry(callId);
        }

        // Same defaulting rules as getCallList, applied to fax-list filters: null dates become the
        // current time and Date(0L), the folder, sort property and order direction become names or
        // "", the offset is at least 0 and the count at least 1.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 123, 134, 140, 134, 142, 119, 121, 121, 136, 131, 136, 131 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Date;Ljava/util/Date;Lde/cyteren/integration/uci/v21/FaxListEntryFolde" +
            "r;Lde/cyteren/integration/uci/v21/FaxListEntryProperties;Lde/cyteren/integratio" +
            "n/uci/v21/OrderDirection;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljav" +
            "a/lang/Object;>;>;")]
        public global::java.util.List getFaxList(global::java.util.Date fromDate, global::java.util.Date toDate, global::de.cyteren.integration.uci.v21.FaxListEntryFolder folder, global::de.cyteren.integration.uci.v21.FaxListEntryProperties sortProperty, global::de.cyteren.integration.uci.v21.OrderDirection orderDirection, int offset, int count)
        {
            // Start and end dates are defaulted independently, so a caller may give one and leave
            // the other null.
            if (fromDate == null)
            {
                fromDate = new global::java.util.Date();
            }
            if (toDate == null)
            {
                toDate = new global::java.util.Date(0L);
            }
            // The folder filter uses the enum's name() as well, matching how moveFaxListEntry
            // names a destination folder.
            string folderName = folder != null ? folder.name() : "";
            string sortPropertyName = sortProperty != null ? sortProperty.name() : "";
            string orderDirectionName = orderDirection != null ? orderDirection.name() : "";
            // For example, offset -1 and count 0 reach the server as offset 0 and count 1.
            if (offset < 0)
            {
                offset = 0;
            }
            if (count < 1)
            {
                count = 1;
            }
            return ucpServerProvider.getUcpServer().getFaxList(fromDate, toDate, folderName, sortPropertyName, orderDirectionName, offset, count);
        }

        // Returns the server's string for the fax file without reading or checking it.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 151, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public string getFaxFileUrl(string faxId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(faxId, "faxId=empty");
            return ucpServerProvider.getUcpServer().getFaxFileUrl(faxId);
        }

        // The boolean result is the server's; the adapter adds only the id check.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 160, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool deleteFaxListEntry(string faxId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(faxId, "faxId=empty");
            return ucpServerProvider.getUcpServer().deleteFaxListEntry(faxId);
        }

        // Moves one fax entry to another folder: both arguments are mandatory and are checked in
        // order, id first.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 170, 107, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool moveFaxListEntry(string faxId, global::de.cyteren.integration.uci.v21.FaxListEntryFolder destinationFolder)
        {
            global::org.apache.commons.lang.Validate.notEmpty(faxId, "faxId=empty");
            // The folder has to be non-null here because name() is called on it on the next line;
            // unlike the list filters, a missing folder is not turned into "".
            global::org.apache.commons.lang.Validate.notNull(destinationFolder, "destinationFolder=null");
            return ucpServerProvider.getUcpServer().moveFaxListEntry(faxId, destinationFolder.name());
        }

        // Has no paging and no required arguments. The type filter, sort property and order
        // direction are each sent as the enum's name, or as "" when null.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 184, 119, 119, 119 })]
        [global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/integration/uci/v21/RedirectSettingType;Lde/cyteren/integration/uc" +
            "i/v21/RedirectSettingProperties;Lde/cyteren/integration/uci/v21/OrderDirection;" +
            ")Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public global::java.util.List getRedirectSettings(global::de.cyteren.integration.uci.v21.RedirectSettingType type, global::de.cyteren.integration.uci.v21.RedirectSettingProperties sortProperty, global::de.cyteren.integration.uci.v21.OrderDirection orderDirection)
        {
            // With every argument null the server receives ("", "", "").
            string typeName = type != null ? type.name() : "";
            string sortPropertyName = sortProperty != null ? sortProperty.name() : "";
            string orderDirectionName = orderDirection != null ? orderDirection.name() : "";
            return ucpServerProvider.getUcpServer().getRedirectSettings(typeName, sortPropertyName, orderDirectionName);
        }

        // Stores one redirect setting given as a string-keyed map; only null is rejected here, and
        // an empty map or the map's keys and values are passed to the server unchecked.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 196, 107 })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)Z")]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool setRedirectSetting(global::java.util.Map redirectSetting)
        {
            global::org.apache.commons.lang.Validate.notNull(redirectSetting, "redirectSetting=null");
            return ucpServerProvider.getUcpServer().setRedirectSetting(redirectSetting);
        }

        // Bulk form of setRedirectSetting: only a null list is rejected, while an empty list and
        // the maps inside it go to the server as they are.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 205, 107 })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)Z")]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool setRedirectSettings(global::java.util.List redirectSettings)
        {
            global::org.apache.commons.lang.Validate.notNull(redirectSettings, "redirectSettings=null");
            return ucpServerProvider.getUcpServer().setRedirectSettings(redirectSettings);
        }

        // Same paging and defaulting rules as the call and fax lists, plus a mailbox filter. No
        // argument is rejected, and the eight normalised values are passed in parameter order.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 223, 134, 140, 134, 142, 134, 135, 121, 121, 121, 136, 131, 136, 131 })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Lde/cyteren/integration/uci" +
            "/v21/VoicemailListEntryFolder;Lde/cyteren/integration/uci/v21/VoicemailListEntry" +
            "Properties;Lde/cyteren/integration/uci/v21/OrderDirection;II)Ljava/util/List<Lj" +
            "ava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public global::java.util.List getVoicemailList(global::java.util.Date fromDate, global::java.util.Date toDate, string mailboxId, global::de.cyteren.integration.uci.v21.VoicemailListEntryFolder folder, global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties sortProperty, global::de.cyteren.integration.uci.v21.OrderDirection orderDirection, int offset, int count)
        {
            if (fromDate == null)
            {
                fromDate = new global::java.util.Date();
            }
            if (toDate == null)
            {
                toDate = new global::java.util.Date(0L);
            }
            // A null mailbox id is sent as "", like the other optional string arguments in this
            // class.
            if (mailboxId == null)
            {
                mailboxId = "";
            }
            string folderName = folder != null ? folder.name() : "";
            string sortPropertyName = sortProperty != null ? sortProperty.name() : "";
            string orderDirectionName = orderDirection != null ? orderDirection.name() : "";
            if (offset < 0)
            {
                offset = 0;
            }
            if (count < 1)
            {
                count = 1;
            }
            return ucpServerProvider.getUcpServer().getVoicemailList(fromDate, toDate, mailboxId, folderName, sortPropertyName, orderDirectionName, offset, count);
        }

        // Removes one voicemail entry by id; an empty or null id raises IllegalArgumentException
        // with the message given here, before the server is asked.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 255, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool deleteVoicemailListEntry(string voicemailId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(voicemailId, "voicemamilId=empty");
            return ucpServerProvider.getUcpServer().deleteVoicemailListEntry(voicemailId);
        }

        // Both arguments are mandatory, checked id first. The folder is then sent by its enum
        // name, as in moveFaxListEntry.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 10, 107, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool moveVoicemailListEntry(string voicemailId, global::de.cyteren.integration.uci.v21.VoicemailListEntryFolder destinationFolder)
        {
            global::org.apache.commons.lang.Validate.notEmpty(voicemailId, "voicemamilId=empty");
            global::org.apache.commons.lang.Validate.notNull(destinationFolder, "destinationFolder=null");
            return ucpServerProvider.getUcpServer().moveVoicemailListEntry(voicemailId, destinationFolder.name());
        }

        // Returns the server's string for the voicemail file, passed on without checks.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 20, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public string getVoicemailFileUrl(string voicemailId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(voicemailId, "voicemamilId=empty");
            return ucpServerProvider.getUcpServer().getVoicemailFileUrl(voicemailId);
        }

        // Takes no arguments; each element of the returned list is a map from string to string, as
        // the server delivers it.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(399)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;>;")]
        public global::java.util.List getMailboxes()
        {
            return ucpServerProvider.getUcpServer().getMailboxes();
        }

        // Both the mailbox id and the originating number must be non-empty; unlike
        // callMailboxWithPhone, the second argument is not optional.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 38, 107, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool callMailboxWithNumber(string mailboxId, string originatingNumber)
        {
            global::org.apache.commons.lang.Validate.notEmpty(mailboxId, "mailboxId=empty");
            global::org.apache.commons.lang.Validate.notEmpty(originatingNumber, "originatingNumber=empty");
            return ucpServerProvider.getUcpServer().callMailboxWithNumber(mailboxId, originatingNumber);
        }

        // Only the mailbox id is mandatory; a null phone id goes to the server as "", the same
        // rule as placeCallWithPhone.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 49, 107, 134, 135 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool callMailboxWithPhone(string mailboxId, string phoneId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(mailboxId, "mailboxId=empty");
            if (phoneId == null)
            {
                phoneId = "";
            }
            return ucpServerProvider.getUcpServer().callMailboxWithPhone(mailboxId, phoneId);
        }

        // Same pattern as callMailboxWithNumber, keyed by a voicemail id: both strings must be
        // neither null nor "".
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 63, 107, 107 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool callVoicemailWithNumber(string voicemailId, string originatingNumber)
        {
            global::org.apache.commons.lang.Validate.notEmpty(voicemailId, "voicemailId=empty");
            global::org.apache.commons.lang.Validate.notEmpty(originatingNumber, "originatingNumber=empty");
            return ucpServerProvider.getUcpServer().callVoicemailWithNumber(voicemailId, originatingNumber);
        }

        // Only the voicemail id is checked; a null phone id is replaced by "" before the server
        // call.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 74, 107, 134, 135 })]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.ucp.v20.UcpException"})]
        public bool callVoicemailWithPhone(string voicemailId, string phoneId)
        {
            global::org.apache.commons.lang.Validate.notEmpty(voicemailId, "voicemailId=empty");
            if (phoneId == null)
            {
                phoneId = "";
            }
            return ucpServerProvider.getUcpServer().callVoicemailWithPhone(voicemailId, phoneId);
        }
    }
}
