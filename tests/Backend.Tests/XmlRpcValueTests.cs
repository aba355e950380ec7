/*
 * Checks the XML-RPC value layer by serializing values into param elements and parsing the
 * document back, so a value equal after the trip checks both directions at once. FaultFor runs a
 * failing request on the server-side executor, turns its exception into an RpcException, packs
 * code and message into a fault struct, round-trips that struct and hands it to the client's fault
 * check, returning the exception thrown there. The remaining tests feed hand-written XML to the
 * parser and unsupported values to the serializer.
 */
using System.IO;
using System.Linq;
using System.Xml;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc;
using ikvm.@internal;
using java.util;
using org.xmlpull.v1;
using Xunit;

namespace Backend.Tests
{
    public class XmlRpcValueTests
    {
        /// <summary>
        /// parseParams reads a params root through the pull-parser wrapper over an XmlReader.
        /// </summary>
        private static object[] Parse(string xml) => XmlRpcObjectParser.parseParams(new XmlPullParser(XmlReader.Create(new StringReader(xml))));

        /// <summary>
        /// Each value is serialized on its own and wrapped in a param, so values come back in the
        /// order given.
        /// </summary>
        private static object[] RoundTrip(params object[] values) =>
            Parse("<params>" + string.Concat(values.Select(v => "<param>" + XmlRpcObjectSerializer.serialize(v) + "</param>")) + "</params>");

        /// <summary>Hands an XML-RPC response to the client's fault resolution.</summary>
        private sealed class FaultCaller : XmlRpcRequestCaller
        {
            /// <summary>
            /// Both overrides only satisfy the abstract base; Check exposes its protected static
            /// fault check.
            /// </summary>
            protected override void callRequestAsynchronously() { }
            protected override object callRequestSynchronously() => null;
            public static void Check(XmlRpcResponse response) => throwExceptionOnXmlRpcFault(response);
        }

        /// <summary>
        /// Always reports a fault; getFaultCode casts, so the struct must carry a java.lang.Integer
        /// under faultCode.
        /// </summary>
        private sealed class ParsedResponse : java.lang.Object, XmlRpcResponse
        {
            private readonly Map fault;
            public ParsedResponse(Map fault) { this.fault = fault; }
            public bool isFault() => true;
            public string getFaultMessage() => (string)fault.get("faultString");
            public int getFaultCode() => ((java.lang.Integer)fault.get("faultCode")).intValue();
            public object getResult() => null;
        }

        /// <summary>Executes a request as the XML-RPC server does and sends its fault through serializer and parser.</summary>
        private static RpcException FaultFor(string methodName, params object[] parameters)
        {
            RpcProcessorRegistry registry = new RpcProcessorRegistry();
            // The calculator is registered under its interface, giving the executor something to
            // call.
            registry.registerStatefulType(new CalculatorImpl(), ClassLiteral<Calculator>.Value);
            XmlRpcRequestExecutor executor = new XmlRpcRequestExecutor();
            executor.setProcessorRegistry(registry);
            executor.setRequest(RpcRequest.createRequestWithSource(methodName, parameters, new DirectTransportToken()));
            // executeRequest must throw; ThrowsAny also accepts subclasses.
            java.lang.Exception failure = Assert.ThrowsAny<java.lang.Exception>(() => executor.executeRequest());
            // This conversion sets the fault code that the tests check.
            RpcException fault = executor.convertExceptionToRpcException(failure);
            HashMap faultStruct = new HashMap();
            faultStruct.put("faultCode", java.lang.Integer.valueOf(fault.getCode()));
            faultStruct.put("faultString", fault.getMessage());
            // The parsed struct is the first value of the round trip, and the client's check must
            // throw from it.
            return Assert.ThrowsAny<RpcException>(() => FaultCaller.Check(new ParsedResponse((Map)RoundTrip(faultStruct)[0])));
        }

        // Job 5
        [Fact]
        public void ValuesAndFaultsMakeTheRoundTrip()
        {
            // Cut to whole seconds, as dateTime.iso8601 has none: 1700000000123 ms becomes
            // 1700000000 and then 1700000000000.
            Date when = new Date(new Date().getTime() / 1000 * 1000);
            HashMap map = new HashMap();
            // Markup characters that must be escaped on the way out.
            map.put("name", "a<b & \"c\"");
            map.put("count", java.lang.Integer.valueOf(-7));
            map.put("ok", java.lang.Boolean.valueOf(true));
            map.put("ratio", java.lang.Double.valueOf(0.25));
            map.put("when", when);
            // 100 bytes, 0 to 99, for the binary value.
            map.put("bytes", Enumerable.Range(0, 100).Select(i => (byte)i).ToArray());
            ArrayList list = new ArrayList();
            list.add("x");
            list.add(map);

            // A second parameter checks that several params parse in order.
            object[] back = RoundTrip(list, java.lang.Boolean.valueOf(false));
            List backList = (List)back[0];
            Assert.Equal("x", backList.get(0));
            Map backMap = (Map)backList.get(1);
            Assert.Equal("a<b & \"c\"", backMap.get("name"));
            Assert.Equal(-7, ((java.lang.Integer)backMap.get("count")).intValue());
            Assert.True(((java.lang.Boolean)backMap.get("ok")).booleanValue());
            Assert.Equal(0.25, ((java.lang.Double)backMap.get("ratio")).doubleValue());
            Assert.Equal(when.getTime(), ((Date)backMap.get("when")).getTime());
            Assert.Equal((byte[])map.get("bytes"), (byte[])backMap.get("bytes"));
            Assert.False(((java.lang.Boolean)back[1]).booleanValue());

            // The failing call's argument reappears as the message of the IllegalStateException
            // cause.
            RpcException fault = FaultFor("calc.fail", "boom");
            Assert.Equal(RpcException.Codes.Server.APPLICATION_EXCEPTION, fault.getCode());
            Assert.Equal("boom", Assert.IsType<java.lang.IllegalStateException>(fault.getCause()).getMessage());
        }

        [Fact]
        public void ServerErrorFaultArrivesAsRpcExceptionWithItsCode()
        {
            // No method of that name is registered, so the fault carries no cause.
            RpcException fault = FaultFor("calc.nothing");
            Assert.Equal(RpcException.Codes.Server.PROCEDURE_NOT_AVAILABLE, fault.getCode());
            Assert.Null(fault.getCause());
            Assert.Contains("calc.nothing", fault.getMessage());
        }

        [Fact]
        public void SerializerRejectsUnsupportedValues()
        {
            // A Java Long has no XML-RPC type and is rejected, as is null.
            Assert.Throws<java.lang.IllegalArgumentException>(() => XmlRpcObjectSerializer.serialize((object)java.lang.Long.valueOf(1L)));
            Assert.Throws<java.lang.IllegalArgumentException>(() => XmlRpcObjectSerializer.serialize((object)null));
        }

        [Fact]
        public void ParserReadsUntypedValuesAndCompactDates()
        {
            // A value without a type element reads as a string, an empty one as the empty string,
            // and the date uses the compact form without dashes.
            object[] values = Parse("<params><param><value>plain</value></param><param><value></value></param>"
                + "<param><value><dateTime.iso8601>20240102T03:04:05</dateTime.iso8601></value></param></params>");
            Assert.Equal("plain", values[0]);
            Assert.Equal("", values[1]);
            // The compact date must equal the same date in the dashed form.
            Assert.Equal(((Date)Parse("<params><param><value><dateTime.iso8601>2024-01-02T03:04:05</dateTime.iso8601></value></param></params>")[0]).getTime(), ((Date)values[2]).getTime());
        }

        [Fact]
        public void ParserRejectsMalformedValues()
        {
            // A boolean other than 0 or 1 is a ParseException; a struct member without a name is
            // an IllegalArgumentException.
            Assert.Throws<java.text.ParseException>(() => Parse("<params><param><value><boolean>yes</boolean></value></param></params>"));
            Assert.Throws<java.lang.IllegalArgumentException>(() => Parse("<params><param><value><struct><member><value>1</value></member></struct></value></param></params>"));
        }
    }
}
