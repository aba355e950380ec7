/*
 * Parses an XML-RPC payload carried inside an XMPP IQ query element into a request or response
 * packet for Smack. parseIQ expects the parser on the query start tag, steps once, and hands
 * control to parseMethodCall or parseMethodResponse by element name; a response containing fault
 * goes on to parseFault. Each method pulls events in its own loop until it meets a particular end
 * tag, and XmlRpcObjectParser decodes the values. All loops share the one parser, and parseFault
 * stops on the fault end tag so the response loop can carry on to the end of query.
 */
namespace de.cyteren.com.xmpp.smack
{
    [global::IKVM.Attributes.Implements(new string[] {
        "org.jivesoftware.smack.provider.IQProvider"})]
    public class XmlRpcPacketProvider : global::java.lang.Object, global::org.jivesoftware.smack.provider.IQProvider
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(41)]
        public XmlRpcPacketProvider()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] {
            "java.lang.Exception"})]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 27, 130,
        98, 98, 130, 134, 104, 136, 149, 135, 149, 204, 136, 149, 130, 134,
        168, 133 })]
        private global::org.jivesoftware.smack.packet.IQ parseMethodCall(global::org.xmlpull.v1.XmlPullParser parser)
        {
            global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket xmlRpcRequestPacket;
            // Loop flag: 0 keeps reading, 1 stops after the current event.
            int m_finishParsing = 0;
            
            xmlRpcRequestPacket = null;
            string methodName = null;
            object[] methodParams = null;
    
            // Runs until the end tag of query. The request is built at the first end tag this loop
            // sees, whatever its name, so methodName and params must be read before then, or the
            // request is built with nulls.
            while (0 == m_finishParsing) {
                int eventType = parser.next();
    
                if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.START_TAG) {
                    if (global::java.lang.String.instancehelper_equals(parser.getName(), "methodName")) {
                        // nextText consumes the text and the methodName end tag, so this loop
                        // never sees that end tag.
                        methodName = parser.nextText();
                    }
                    if (global::java.lang.String.instancehelper_equals(parser.getName(), "params")) {
                        methodParams = global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseParams(parser);
                    }
                }
                else {
                    if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.END_TAG) {
                        if (global::java.lang.String.instancehelper_equals(parser.getName(), "query")) {
                            m_finishParsing = 1;
                        }
                        // Only the first end tag creates the packet; later end tags, including the
                        // one for query, leave it unchanged.
                        if (null == xmlRpcRequestPacket) {
                            xmlRpcRequestPacket = global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket.createIncomingRequest(methodName, methodParams);
                        }
                    }
                }
            }
    
            return xmlRpcRequestPacket;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 66, 130, 98, 128,
        134, 103, 135, 149, 141, 149, 103, 174, 144, 206, 180, 135, 149,
        162, 133 })]
        [global::IKVM.Attributes.Throws(new string[] {
            "java.lang.Exception"})]
        private global::org.jivesoftware.smack.packet.IQ parseMethodResponse(global::org.xmlpull.v1.XmlPullParser parser)
        {
            global::org.jivesoftware.smack.packet.IQ xmlRpcPacket;
            int m_finishParsing = 0;
            
            xmlRpcPacket = null;
    
            // Runs until the end tag of query; if both fault and params appear, the one read later
            // replaces the earlier packet.
            while (0 == m_finishParsing) {
                int eventType = parser.next();
    
                if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.START_TAG) {
                    if (global::java.lang.String.instancehelper_equals(parser.getName(), "fault")) {
                        // parseFault reads events up to the fault end tag, so its result is in
                        // place before this loop resumes.
                        xmlRpcPacket = parseFault(parser);
                    } else {
                        if (global::java.lang.String.instancehelper_equals(parser.getName(), "params")) {
                            object[] values = global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseParams(parser);
                            // Exactly one value is allowed: null, zero values or two or more
                            // values throw, for example params holding two param entries.
                            if (values == null || values.Length != 1) {
                                throw new global::java.lang.IllegalArgumentException("malorganized response");
                            }
                            xmlRpcPacket = global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket.createIncomingResponse(values[0]);
                        } else {
                            // Any other start tag only writes a line to standard output and is
                            // otherwise skipped.
                            global::java.lang.System.@out.println("doof");
                        }
                    }
                }
                else {
                    if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.END_TAG && global::java.lang.String.instancehelper_equals(parser.getName(), "query")) {
                        m_finishParsing = 1;
                    }
                }
            }
    
            return xmlRpcPacket;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 109, 130, 130, 134,
        103, 135, 149, 103, 139, 124, 119, 138, 165, 135, 149, 162, 133 })]
        [global::IKVM.Attributes.Throws(new string[] {
            "java.lang.Exception"})]
        private global::org.jivesoftware.smack.packet.IQ parseFault(global::org.xmlpull.v1.XmlPullParser parser)
        {
            global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket xmlRpcPacket;
            int m_finishParsing = 0;
            
            xmlRpcPacket = null;
    
            // Stops at the fault end tag, not at query, so parseMethodResponse goes on reading the
            // rest of the response afterwards.
            while (0 == m_finishParsing) {
                int eventType = parser.next();
    
                if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.START_TAG) {
                    if (global::java.lang.String.instancehelper_equals(parser.getName(), "value")) {
                        object value = global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseValue(parser);
                        // Only a struct-shaped value becomes a packet and any other value leaves
                        // the result null. A missing faultCode entry fails on intValue, while a
                        // missing faultString gives null.
                        if (value is global::java.util.Map) {
                            global::java.util.Map map = (global::java.util.Map)value;
                            int faultCode = ((global::java.lang.Integer)map.get("faultCode")).intValue();
                            string faultString = (string)map.get("faultString");
                            xmlRpcPacket = global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket.createIncomingFaultResponse(faultCode, faultString);
                        }
                    }
                }
                else {
                    if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.END_TAG && global::java.lang.String.instancehelper_equals(parser.getName(), "fault")) {
                        m_finishParsing = 1;
                    }
                }
            }
    
            return xmlRpcPacket;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 6, 128, 103, 149,
        141, 149, 205, 176 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] {
            "java.lang.Exception"})]
        public virtual global::org.jivesoftware.smack.packet.IQ parseIQ(global::org.xmlpull.v1.XmlPullParser parser)
        {
            // A single step, so the next event must be the methodCall or methodResponse start tag
            // itself; any text or other node in between leads to an error rather than being
            // skipped.
            parser.next();
    
            global::org.jivesoftware.smack.packet.IQ xmlRpcPacket;
            if (global::java.lang.String.instancehelper_equals(parser.getName(), "methodCall")) {
                xmlRpcPacket = parseMethodCall(parser);
            } else {
                if (global::java.lang.String.instancehelper_equals(parser.getName(), "methodResponse")) {
                    xmlRpcPacket = parseMethodResponse(parser);
                } else {
                    // Any other element name aborts parsing of the whole IQ with this exception.
                    string message = "RPC was neither call nor response";
                    throw new global::java.lang.IllegalArgumentException(message);
                }
            }
            
            return xmlRpcPacket;
        }
    }
}
