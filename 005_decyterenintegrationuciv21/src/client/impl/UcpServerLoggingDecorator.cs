/*
 * Wraps one UcpServer so that every call, across the call, fax, call-list, fax-list, redirect,
 * voicemail, connection and file-transfer operations, is logged around its forwarding to that
 * wrapped server. Callers get instances only through decorateUcpServer, and the returned object is
 * typed as the UcpServer interface, so it can stand in wherever the wrapped server was used.
 * Arguments are passed through as received, and the wrapped server's return value comes back
 * unchanged. The one logger is static and is set up once, in the static constructor. Most methods
 * log at debug level, while probe and sendBlock use trace level.
 */
namespace de.cyteren.integration.uci.v21.client.impl
{
	/// <summary>
	/// Logging wrapper around one UcpServer. Every method forwards to that same object. Each call
	/// writes one line before forwarding and one line after the reply comes back. If the wrapped call throws, the exception passes through
	/// unchanged and no reply line is written. A request line with no reply line in the log
	/// therefore marks a failed or hanging call.
	/// </summary>
	[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Super)]
	[IKVM.Attributes.Implements(new string[] {@"de.cyteren.integration.uci.ucp.v21.server.UcpServer"})]
	internal sealed class UcpServerLoggingDecorator : java.lang.Object, de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationCall, de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationFax, de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationCallList, de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationFaxList, de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationRedirect, de.cyteren.integration.uci.ucp.v21.server.UcpServerCommunicationVoicemailList, de.cyteren.com.rpc.services.filetransfer.RpcFiletransfer, de.cyteren.integration.uci.ucp.v21.server.UcpServer, de.cyteren.integration.uci.ucp.v21.server.UcpServerConnection, de.cyteren.integration.uci.ucp.v21.server.UcpServerFiletransfer
	{
		// Set only in the constructor. Every method reads it to forward its call.
		private de.cyteren.integration.uci.ucp.v21.server.UcpServer ucpServer;
		
		// Shared by all instances and assigned once in the static constructor, which runs before
		// any static member is used or any instance is built, so no method can see it unset.
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static org.apache.commons.logging.Log log;
		
		// Has an empty body, so its only effect is the one the language gives any static member
		// access: the static constructor, and with it the logger lookup, has run by the time this
		// returns.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void  initialize()
		{
		}
		
		// Gives callers outside this class their only way to create instances, since the
		// constructor is private. Each call builds a new wrapper, so wrapping an already wrapped
		// server adds a second layer and every call is then logged twice.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(44)]
		internal static de.cyteren.integration.uci.ucp.v21.server.UcpServer decorateUcpServer(de.cyteren.integration.uci.ucp.v21.server.UcpServer ucpServer)
		{
			// The constructor's null check runs here, so a null argument fails at wrap time and
			// not at the first forwarded call.
			return new UcpServerLoggingDecorator(ucpServer);
		}
		
		// Keeps the wrapped server for the life of the object; nothing here replaces it later.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 172, 104, 107, 103})]
		private UcpServerLoggingDecorator(de.cyteren.integration.uci.ucp.v21.server.UcpServer ucpServer) : base()
		{
			// commons-lang's Validate.notNull throws IllegalArgumentException with the given
			// message when ucpServer is null, so the field is never null once construction
			// succeeds.
			org.apache.commons.lang.Validate.notNull(ucpServer, @"ucpServer=null");
			// Every public method below reads this field to reach the wrapped server.
			this.ucpServer = ucpServer;
		}
		
		// Needs no arguments, so the request line is a constant string.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature(@"()Ljava/util/List<Ljava/lang/String;>;")]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{2, 111, 108, 143, 191, 10})]
		public java.util.List getCallIds()
		{
			// Logs without an isDebugEnabled guard: the message is a literal, so there is no
			// formatting cost to avoid, and the logger drops it itself when debug is off.
			log.debug(@"getCallIds: UCI Proxy  --->  UCP # getCallIds()");
			java.util.List callIds = this.ucpServer.getCallIds();
			// The guard matters here because callIdsToString would otherwise render the whole list
			// even when nothing is written.
			if (log.isDebugEnabled())
			{
				log.debug(("getCallIds: UCI Proxy  <---  UCP # getCallIds() : " + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.callIdsToString(callIds)));
			}
			// Returns the very list the wrapped server produced, so changes by the caller reach
			// that list and not a copy made here.
			return callIds;
		}
		
		// Formats its request line, so unlike getCallIds it checks the debug level first to avoid
		// running String.format needlessly.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature(@"(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{17, 143, 158, 109, 143, 191, 10})]
		public java.util.Map getCallState(string callId)
		{
			if (log.isDebugEnabled())
			{
				// Java's format uses 1-based indexes, so %1$s is the first array element; a null
				// callId prints as the text null, not an error.
				log.debug(java.lang.String.format("getCallState: UCI Proxy  --->  UCP # getCallState(callId=%1$s)", new object[]{callId}));
			}
			// Any UcpException from the wrapped server leaves the method here, before the reply
			// line below.
			java.util.Map callState = this.ucpServer.getCallState(callId);
			if (log.isDebugEnabled())
			{
				// The map is rendered by callPropertiesToString only inside the guard; the
				// arguments are not repeated, hence the (...) in the label.
				log.debug(("getCallState: UCI Proxy  <---  UCP # getCallState(...) : " + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.callPropertiesToString(callState)));
			}
			return callState;
		}
		
		// Same pattern as getCallIds: unguarded constant request line, guarded rendered reply.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature(@"()Ljava/util/List<Ljava/lang/String;>;")]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{35, 111, 108, 143, 191, 10})]
		public java.util.List getPhoneIds()
		{
			log.debug(@"getPhoneIds: UCI Proxy  --->  UCP # getPhoneIds()");
			java.util.List phoneIds = this.ucpServer.getPhoneIds();
			if (log.isDebugEnabled())
			{
				log.debug(("getPhoneIds: UCI Proxy  <---  UCP # getPhoneIds() : " + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.phoneIdsToString(phoneIds)));
			}
			return phoneIds;
		}
		
		// Returns the wrapped server's boolean; a false result is logged as a normal reply and not
		// raised as an error.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{51, 143, 158, 109, 143, 159, 4})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public bool hangupCall(string callId)
		{
			if (log.isDebugEnabled())
			{
				// The single argument is placed with %1$s; e.g. callId "c1" yields
				// "hangupCall(callId=c1)".
				log.debug(java.lang.String.format("hangupCall: UCI Proxy  --->  UCP # hangupCall(callId=%1$s)", new object[]{callId}));
			}
			bool result = this.ucpServer.hangupCall(callId);
			if (log.isDebugEnabled())
			{
				// The boolean is boxed with Boolean.valueOf so it fits the object array; %1$b then
				// prints true or false.
				log.debug(java.lang.String.format("hangupCall: UCI Proxy  <---  UCP # hangupCall(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Forwards all three identifiers in the order received and returns the wrapped server's
		// string unchanged.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{69, 143, 223, 7, 111, 143, 190})]
		public string placeCallWithPhone(string destinationNumber, string phoneId, string callId)
		{
			if (log.isDebugEnabled())
			{
				// Placeholders %1$s to %3$s map to destinationNumber, phoneId and callId in that
				// order; reordering the array without the format string would mislabel values in
				// the log.
				log.debug(java.lang.String.format("placeCallWithPhone: UCI Proxy  --->  UCP # placeCallWithPhone(destinationNumber=%1$s, phoneId=%2$s, callId=%3$s)", new object[]{destinationNumber, phoneId, callId}));
			}
			string result = this.ucpServer.placeCallWithPhone(destinationNumber, phoneId, callId);
			if (log.isDebugEnabled())
			{
				// A null result prints as null through %s.
				log.debug(java.lang.String.format("placeCallWithPhone: UCI Proxy  <---  UCP # placeCallWithPhone(...) : %1$s", new object[]{result}));
			}
			return result;
		}
		
		// Still forwards and logs like the other methods despite being marked deprecated on both
		// the Java and .NET side.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{92, 143, 223, 7, 111, 143, 190})]
		[java.lang.DeprecatedAttribute(new object[] { (byte)64, "Ljava/lang/Deprecated;" })]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[System.Obsolete()]
		public string placeCallWithNumber(string destinationNumber, string originatingNumber, string callId)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("placeCallWithNumber: UCI Proxy  --->  UCP # placeCallWithNumber(destinationNumber=%1$s, originatingNumber=%2$s, callId=%3$s)", new object[]{destinationNumber, originatingNumber, callId}));
			}
			// The wrapped server receives originatingNumber where placeCallWithPhone passes a
			// phoneId; the decorator does not check either.
			string result = this.ucpServer.placeCallWithNumber(destinationNumber, originatingNumber, callId);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("placeCallWithNumber: UCI Proxy  <---  UCP # placeCallWithNumber(...) : %1$s", new object[]{result}));
			}
			return result;
		}
		
		// Mirrors getCallState, with faxPropertiesToString rendering the returned map.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.Signature(@"(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		[IKVM.Attributes.LineNumberTable(new byte[]{112, 143, 158, 109, 143, 191, 10})]
		public java.util.Map getFaxState(string faxId)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("getFaxState: UCI Proxy  --->  UCP # getFaxState(faxId=%1$s)", new object[]{faxId}));
			}
			java.util.Map faxState = this.ucpServer.getFaxState(faxId);
			if (log.isDebugEnabled())
			{
				log.debug(("getFaxState: UCI Proxy  <---  UCP # getFaxState(...) : " + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.faxPropertiesToString(faxState)));
			}
			return faxState;
		}
		
		// Logs all eight filter, order and paging parameters before forwarding them unchanged.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 71, 143, 255, 42, 69, 153, 143, 191, 10})]
		[IKVM.Attributes.Signature(@"(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		public java.util.List getCallList(java.util.Date startBefore, java.util.Date startAfter, string directionRestriction, string resultRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit)
		{
			if (log.isDebugEnabled())
			{
				// countOffset and countLimit are boxed with Integer.valueOf so they fit the object
				// array, and %s prints them in decimal; e.g. 20 and 50 show as countOffset=20,
				// countLimit=50. Dates print through their own string form and null ones as null.
				log.debug(java.lang.String.format("getCallList: UCI Proxy  --->  UCP # getCallList(startBefore=%1$s, startAfter=%2$s, directionRestriction=%3$s, resultRestriction=%4$s, orderProperty=%5$s, orderDirection=%6$s, countOffset=%7$s, countLimit=%8$s)", new object[]{startBefore, startAfter, directionRestriction, resultRestriction, orderProperty, orderDirection, (java.lang.Integer.valueOf(countOffset)), (java.lang.Integer.valueOf(countLimit))}));
			}
			// No paging or filter checks happen here; whatever the caller passes, including
			// negative counts, reaches the wrapped server as is.
			java.util.List callList = this.ucpServer.getCallList(startBefore, startAfter, directionRestriction, resultRestriction, orderProperty, orderDirection, countOffset, countLimit);
			if (log.isDebugEnabled())
			{
				// The newline starts the rendered list on a fresh line after the label.
				log.debug(("getCallList: UCI Proxy  <---  UCP # getCallList(...) : \n" + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.callListToString(callList)));
			}
			return callList;
		}
		
		// Same boolean pattern as hangupCall, keyed by callId.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 93, 143, 190, 109, 143, 191, 4})]
		public bool deleteCallListEntry(string callId)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("deleteCallListEntry: UCI Proxy  --->  UCP # deleteCallListEntry(callId=%1$s)", new object[]{callId}));
			}
			bool result = this.ucpServer.deleteCallListEntry(callId);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("deleteCallListEntry: UCI Proxy  <---  UCP # deleteCallListEntry(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Like getCallList but with seven parameters; the received-date pair replaces the
		// start-date pair and there is no result restriction.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature(@"(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 115, 143, 255, 37, 69, 151, 143, 191, 10})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public java.util.List getFaxList(java.util.Date receivedBefore, java.util.Date receivedAfter, string folderRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit)
		{
			if (log.isDebugEnabled())
			{
				// The two ints are again boxed to fit the object array; the array order must match
				// %1$s to %7$s.
				log.debug(java.lang.String.format("getFaxList: UCI Proxy  --->  UCP # getFaxList(receivedBefore=%1$s, receivedAfter=%2$s, folderRestriction=%3$s, orderProperty=%4$s, orderDirection=%5$s, countOffset=%6$s, countLimit=%7$s)", new object[]{receivedBefore, receivedAfter, folderRestriction, orderProperty, orderDirection, (java.lang.Integer.valueOf(countOffset)), (java.lang.Integer.valueOf(countLimit))}));
			}
			java.util.List faxList = this.ucpServer.getFaxList(receivedBefore, receivedAfter, folderRestriction, orderProperty, orderDirection, countOffset, countLimit);
			if (log.isDebugEnabled())
			{
				// This label has no space before the newline, unlike getCallList's; the rendered
				// list follows on its own line.
				log.debug(("getFaxList: UCI Proxy  <---  UCP # getFaxList(...) :\n" + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.faxListToString(faxList)));
			}
			return faxList;
		}
		
		// Returns a string the wrapped server produces; this method only logs and passes it on.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 137, 143, 158, 109, 143, 159, 5})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public string getFaxFileUrl(string faxId)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("getFaxFileUrl: UCI Proxy  --->  UCP # getFaxFileUrl(faxId=%1$s)", new object[]{faxId}));
			}
			string fileUrl = this.ucpServer.getFaxFileUrl(faxId);
			if (log.isDebugEnabled())
			{
				// String.valueOf turns a null fileUrl into the text null, so the concatenation
				// still yields a full line.
				log.debug(("getFaxFileUrl: UCI Proxy  <---  UCP # getFaxFileUrl(...) : " + java.lang.String.valueOf(fileUrl)));
			}
			return fileUrl;
		}
		
		// Boolean reply logged with %b, as in the other delete and move methods.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 154, 143, 190, 109, 143, 191, 4})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public bool deleteFaxListEntry(string faxId)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("deleteFaxListEntry: UCI Proxy  --->  UCP # deleteFaxListEntry(faxId=%1$s)", new object[]{faxId}));
			}
			bool result = this.ucpServer.deleteFaxListEntry(faxId);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("deleteFaxListEntry: UCI Proxy  <---  UCP # deleteFaxListEntry(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Forwards both values in the order received; destinationFolder is not checked here.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 174, 143, 223, 3, 110, 143, 191, 4})]
		public bool moveFaxListEntry(string faxId, string destinationFolder)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("moveFaxListEntry: UCI Proxy  --->  UCP # moveFaxListEntry(faxId=%1$s, destinationFolder=%2$s)", new object[]{faxId, destinationFolder}));
			}
			bool result = this.ucpServer.moveFaxListEntry(faxId, destinationFolder);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("moveFaxListEntry: UCI Proxy  <---  UCP # moveFaxListEntry(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// The list of maps returned is rendered by redirectSettingsToString only when debug is on.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 196, 143, 223, 7, 143, 143, 191, 10})]
		[IKVM.Attributes.Signature(@"(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public java.util.List getRedirectSettings(string typeRestriction, string orderProperty, string orderDirection)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("getRedirectSettings: UCI Proxy  --->  UCP # getRedirectSettings(typeRestriction=%1$s, orderProperty=%2$s, orderDirection=%3$s)", new object[]{typeRestriction, orderProperty, orderDirection}));
			}
			java.util.List redirectSettings = this.ucpServer.getRedirectSettings(typeRestriction, orderProperty, orderDirection);
			if (log.isDebugEnabled())
			{
				// The same renderer is used for the setRedirectSettings request line, so reads and
				// writes of the settings look alike in the log.
				log.debug(("getRedirectSettings: UCI Proxy  <---  UCP # getRedirectSettings(...) :\n" + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.redirectSettingsToString(redirectSettings)));
			}
			return redirectSettings;
		}
		
		// The request side here is costly: the argument map is rendered before forwarding, which
		// is why the request line is guarded too.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 217, 143, 223, 4, 109, 143, 191, 4})]
		[IKVM.Attributes.Signature(@"(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)Z")]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public bool setRedirectSetting(java.util.Map redirectSetting)
		{
			if (log.isDebugEnabled())
			{
				// Renders the incoming map, not a reply, through redirectSettingToString and
				// places the result as the one %s argument.
				log.debug(java.lang.String.format("setRedirectSetting: UCI Proxy  --->  UCP # setRedirectSetting(redirectSetting=%1$s)", new object[]{(de.cyteren.integration.uci.v21.client.utils.ToStringUtils.redirectSettingToString(redirectSetting))}));
			}
			bool result = this.ucpServer.setRedirectSetting(redirectSetting);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("setRedirectSetting: UCI Proxy  <---  UCP # setRedirectSetting(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Takes a whole list of setting maps and returns a single boolean for it.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 237, 143, 191, 10, 109, 143, 191, 4})]
		[IKVM.Attributes.Signature(@"(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)Z")]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public bool setRedirectSettings(java.util.List redirectSettings)
		{
			if (log.isDebugEnabled())
			{
				// Uses concatenation instead of format: the label says "see below" and the
				// rendered list follows after the newline.
				log.debug(("setRedirectSettings: UCI Proxy  --->  UCP # setRedirectSettings(see below)\n" + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.redirectSettingsToString(redirectSettings)));
			}
			// The list object logged above is the same one forwarded, so a list the caller changes
			// from another thread could differ from what was logged.
			bool result = this.ucpServer.setRedirectSettings(redirectSettings);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("setRedirectSettings: UCI Proxy  <---  UCP # setRedirectSettings(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Same parameter shape as getCallList, with mailbox and folder restrictions in place of
		// direction and result.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 5, 143, 255, 42, 69, 153, 143, 191, 10})]
		[IKVM.Attributes.Signature(@"(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public java.util.List getVoicemailList(java.util.Date startBefore, java.util.Date startAfter, string mailboxRestriction, string folderRestriction, string orderProperty, string orderDirection, int countOffset, int countLimit)
		{
			if (log.isDebugEnabled())
			{
				// Eight values map to %1$s through %8$s; the two counts are boxed as in
				// getCallList.
				log.debug(java.lang.String.format("getVoicemailList: UCI Proxy  --->  UCP # getVoicemailList(startBefore=%1$s, startAfter=%2$s, mailboxRestriction=%3$s, folderRestriction=%4$s, orderProperty=%5$s, orderDirection=%6$s, countOffset=%7$s, countLimit=%8$s)", new object[]{startBefore, startAfter, mailboxRestriction, folderRestriction, orderProperty, orderDirection, (java.lang.Integer.valueOf(countOffset)), (java.lang.Integer.valueOf(countLimit))}));
			}
			java.util.List voicemailList = this.ucpServer.getVoicemailList(startBefore, startAfter, mailboxRestriction, folderRestriction, orderProperty, orderDirection, countOffset, countLimit);
			if (log.isDebugEnabled())
			{
				log.debug(("getVoicemailList: UCI Proxy  <---  UCP # getVoicemailList(...) :\n" + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.voicemailListToString(voicemailList)));
			}
			return voicemailList;
		}
		
		// Forwards the voicemail id and returns the wrapped server's boolean.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 27, 143, 222, 109, 143, 191, 4})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public bool deleteVoicemailListEntry(string voicemailId)
		{
			if (log.isDebugEnabled())
			{
				// The log text labels the argument voicemamilId, so searches of the log must use
				// that spelling.
				log.debug(java.lang.String.format("deleteVoicemailListEntry: UCI Proxy  --->  UCP # deleteVoicemailListEntry(voicemamilId=%1$s)", new object[]{voicemailId}));
			}
			bool result = this.ucpServer.deleteVoicemailListEntry(voicemailId);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("deleteVoicemailListEntry: UCI Proxy  <---  UCP # deleteVoicemailListEntry(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Moves by id into destinationFolder; the decorator adds only the two log lines.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 48, 143, 223, 3, 110, 143, 191, 4})]
		public bool moveVoicemailListEntry(string voicemailId, string destinationFolder)
		{
			if (log.isDebugEnabled())
			{
				// Uses the same voicemamilId label as the delete method.
				log.debug(java.lang.String.format("moveVoicemailListEntry: UCI Proxy  --->  UCP # moveVoicemailListEntry(voicemamilId=%1$s, destinationFolder=%2$s)", new object[]{voicemailId, destinationFolder}));
			}
			bool result = this.ucpServer.moveVoicemailListEntry(voicemailId, destinationFolder);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("moveVoicemailListEntry: UCI Proxy  <---  UCP # moveVoicemailListEntry(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Counterpart to getFaxFileUrl for voicemail entries.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 68, 143, 190, 109, 143, 159, 5})]
		public string getVoicemailFileUrl(string voicemailId)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("getVoicemailFileUrl: UCI Proxy  --->  UCP # getVoicemailFileUrl(voicemamilId=%1$s)", new object[]{voicemailId}));
			}
			string fileUrl = this.ucpServer.getVoicemailFileUrl(voicemailId);
			if (log.isDebugEnabled())
			{
				// A null URL appears as null in the reply line through String.valueOf.
				log.debug(("getVoicemailFileUrl: UCI Proxy  <---  UCP # getVoicemailFileUrl(...) : " + java.lang.String.valueOf(fileUrl)));
			}
			return fileUrl;
		}
		
		// Returns a list of string-to-string maps, per its generic signature, rendered by
		// mailboxesToString.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 86, 111, 108, 143, 191, 10})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.Signature(@"()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;>;")]
		public java.util.List getMailboxes()
		{
			// Constant request line, logged without a guard as in getCallIds.
			log.debug(@"getMailboxes: UCI Proxy  --->  UCP # getMailboxes()");
			java.util.List mailboxes = this.ucpServer.getMailboxes();
			if (log.isDebugEnabled())
			{
				log.debug(("getMailboxes: UCI Proxy  <---  UCP # getMailboxes() : " + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.mailboxesToString(mailboxes)));
			}
			return mailboxes;
		}
		
		// Forwards mailboxId and originatingNumber in order and returns the boolean result.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 102, 143, 223, 3, 110, 143, 191, 4})]
		public bool callMailboxWithNumber(string mailboxId, string originatingNumber)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("callMailboxWithNumber: UCI Proxy  --->  UCP # callMailboxWithNumber(mailboxId=%1$s, originatingNumber=%2$s)", new object[]{mailboxId, originatingNumber}));
			}
			bool result = this.ucpServer.callMailboxWithNumber(mailboxId, originatingNumber);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("callMailboxWithNumber: UCI Proxy  <---  UCP # callMailboxWithNumber(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Same as callMailboxWithNumber but with a phone identifier as the second argument.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 123, 143, 223, 3, 110, 143, 191, 4})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public bool callMailboxWithPhone(string mailboxId, string phoneId)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("callMailboxWithPhone: UCI Proxy  --->  UCP # callMailboxWithPhone(mailboxId=%1$s, phoneId=%2$s)", new object[]{mailboxId, phoneId}));
			}
			bool result = this.ucpServer.callMailboxWithPhone(mailboxId, phoneId);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("callMailboxWithPhone: UCI Proxy  <---  UCP # callMailboxWithPhone(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Same shape as the mailbox calls, keyed by voicemailId instead of mailboxId.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 144, 143, 223, 3, 110, 143, 191, 4})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public bool callVoicemailWithNumber(string voicemailId, string originatingNumber)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("callVoicemailWithNumber: UCI Proxy  --->  UCP # callVoicemailWithNumber(voicemailId=%1$s, originatingNumber=%2$s)", new object[]{voicemailId, originatingNumber}));
			}
			bool result = this.ucpServer.callVoicemailWithNumber(voicemailId, originatingNumber);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("callVoicemailWithNumber: UCI Proxy  <---  UCP # callVoicemailWithNumber(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Phone-based variant of callVoicemailWithNumber.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 165, 143, 223, 3, 110, 143, 191, 4})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		public bool callVoicemailWithPhone(string voicemailId, string phoneId)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("callVoicemailWithPhone: UCI Proxy  --->  UCP # callVoicemailWithPhone(voicemailId=%1$s, phoneId=%2$s)", new object[]{voicemailId, phoneId}));
			}
			bool result = this.ucpServer.callVoicemailWithPhone(voicemailId, phoneId);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("callVoicemailWithPhone: UCI Proxy  <---  UCP # callVoicemailWithPhone(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Forwards faxNumber and faxId and returns the wrapped server's string unchanged.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 186, 143, 191, 3, 110, 143, 158})]
		public string sendFax(string faxNumber, string faxId)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("sendFax: UCI Proxy  --->  UCP # sendFax(faxNumber=%1$s, faxId=%2$s)", new object[]{faxNumber, faxId}));
			}
			string result = this.ucpServer.sendFax(faxNumber, faxId);
			if (log.isDebugEnabled())
			{
				// The string result is printed with %s, so a null reply shows as null.
				log.debug(java.lang.String.format("sendFax: UCI Proxy  <---  UCP # sendFax(...) : %1$s", new object[]{result}));
			}
			return result;
		}
		
		// Unlike most methods here, no checked exception is declared, but anything the wrapped
		// login throws still passes through.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 204, 111, 108, 143, 159, 4})]
		public bool login()
		{
			// Constant request line, so no guard is needed before it.
			log.debug(@"login: UCI Proxy  --->  UCP # login()");
			bool result = this.ucpServer.login();
			if (log.isDebugEnabled())
			{
				// Reply label keeps the empty parentheses, "login()", because there are no
				// arguments to elide.
				log.debug(java.lang.String.format("login: UCI Proxy  <---  UCP # login() : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 218, 111, 108, 143, 159, 4})]
		public bool logout()
		{
			// Mirror of login, with the same logging.
			log.debug(@"logout: UCI Proxy  --->  UCP # logout()");
			bool result = this.ucpServer.logout();
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("logout: UCI Proxy  <---  UCP # logout() : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Logs at trace rather than debug, so with only debug enabled probe calls leave no lines
		// at all.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 232, 111, 108, 143, 159, 4})]
		public bool probe()
		{
			// Unguarded trace call with a constant string; the logger itself decides whether to
			// write it.
			log.trace(@"probe: UCI Proxy  --->  UCP # probe()");
			bool result = this.ucpServer.probe();
			// Checks trace, not debug, to match the level used for this method's lines.
			if (log.isTraceEnabled())
			{
				log.trace(java.lang.String.format("probe: UCI Proxy  <---  UCP # probe() : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// The request line shows the service list rendered by listToString with no parameter name.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.integration.uci.ucp.v20.UcpException"})]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 246, 143, 191, 4, 109, 143, 191, 4})]
		[IKVM.Attributes.Signature(@"(Ljava/util/List<Ljava/lang/String;>;)Z")]
		public bool setProvidedServices(java.util.List services)
		{
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("setProvidedServices: UCI Proxy  --->  UCP # setProvidedServices(%1$s)", new object[]{(de.cyteren.integration.uci.v21.client.utils.ToStringUtils.listToString(services))}));
			}
			// The list is passed on as received; an empty list is forwarded like any other.
			bool result = this.ucpServer.setProvidedServices(services);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("setProvidedServices: UCI Proxy  <---  UCP # setProvidedServices(...) : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Starts a file transfer and returns the transfer identifier produced by the wrapped
		// server, logged on the reply line.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{162, 11, 143, 223, 17, 115, 143, 190})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.com.rpc.RpcException"})]
		public string initializeTransfer(string description, string fileName, string mimeType, string fileSize, string digestName)
		{
			if (log.isDebugEnabled())
			{
				// All five values are strings, fileSize included, so no boxing is needed; they map
				// to %1$s through %5$s in order.
				log.debug(java.lang.String.format("initializeTransfer: UCI Proxy  --->  UCP # initializeTransfer(description=%1$s, fileName=%2$s, mimeType=%3$s, fileSize=%4$s, digestName=%5$s)", new object[]{description, fileName, mimeType, fileSize, digestName}));
			}
			string transferId = this.ucpServer.initializeTransfer(description, fileName, mimeType, fileSize, digestName);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("initializeTransfer: UCI Proxy  <---  UCP # initializeTransfer(...) : %1$s", new object[]{transferId}));
			}
			return transferId;
		}
		
		// Logs at trace level, so per-block lines appear only when trace is on, while
		// initializeTransfer and finishTransfer log at debug.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{162, 32, 143, 223, 24, 113, 143, 159, 4})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.com.rpc.RpcException"})]
		public bool sendBlock(string id, int blockNumber, byte[] block, byte[] blockDigest)
		{
			if (log.isTraceEnabled())
			{
				// Only id and the boxed blockNumber are real values; fixed placeholder strings
				// stand where block and blockDigest would go, so no byte array is formatted into
				// the log.
				log.trace(java.lang.String.format("sendBlock: UCI Proxy  --->  UCP # sendBlock(id=%1$s, blockNumber=%2$s, block=%3$s, blockDigest=%4$s)", new object[]{id, (java.lang.Integer.valueOf(blockNumber)), @"<huge block of binary data>", @"<more binary data>"}));
			}
			// The byte arrays reach the wrapped server as received; the decorator never reads
			// their contents or length.
			bool result = this.ucpServer.sendBlock(id, blockNumber, block, blockDigest);
			if (log.isTraceEnabled())
			{
				// The reply label reads "sendBlock()" with empty parentheses, unlike the (...)
				// used by most other methods.
				log.trace(java.lang.String.format("sendBlock: UCI Proxy  <---  UCP # sendBlock() : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Closes a transfer by id with a digest of the whole file, at debug level like
		// initializeTransfer.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{162, 52, 143, 223, 7, 110, 143, 159, 4})]
		[IKVM.Attributes.Throws(new string[] {@"de.cyteren.com.rpc.RpcException"})]
		public bool finishTransfer(string id, byte[] fileDigest)
		{
			if (log.isDebugEnabled())
			{
				// The digest is replaced by a fixed placeholder, so only the id is logged as a
				// real value.
				log.debug(java.lang.String.format("finishTransfer: UCI Proxy  --->  UCP # finishTransfer(id=%1$s, fileDigest=%2$s)", new object[]{id, @"<some binary data>"}));
			}
			bool result = this.ucpServer.finishTransfer(id, fileDigest);
			if (log.isDebugEnabled())
			{
				log.debug(java.lang.String.format("finishTransfer: UCI Proxy  <---  UCP # finishTransfer() : %1$b", new object[]{(java.lang.Boolean.valueOf(result))}));
			}
			return result;
		}
		
		// Runs once per application domain before the first static member access or instance
		// creation, so the log field is set before any method can use it.
		[IKVM.Attributes.LineNumberTable(25)]
		static UcpServerLoggingDecorator()
		{
			// Looks up the commons-logging logger for this class, so its level and output follow
			// whatever configuration applies to this class's name.
			log = org.apache.commons.logging.LogFactory.getLog(ikvm.@internal.ClassLiteral<UcpServerLoggingDecorator>.Value);
		}
	}
}
