/*
 * Carries one integer code for a change in an XMPP connection's state, read through getCode. The
 * nested Codes class lists the known values: 1 for an established connection and 2 for a closed
 * one. The constructor is internal, so only code in this assembly creates events.
 */
namespace de.cyteren.com.xmpp.smack
{
    public class XmppConnectionEvent : global::java.lang.Object
    {
        private int code;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 170, 104, 103 })]
        internal XmppConnectionEvent(int code)
        {
            // The code is not checked against Codes; any int is stored as given.
            this.code = code;
        }

        public virtual int getCode()
        {
            return this.code;
        }
        
        [global::IKVM.Attributes.SourceFile("XmppConnectionEvent.java")]
        [global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        public class Codes : global::java.lang.Object
        {
            public const int CONNECTION_ESTABLISHED = 1;

            public const int CONNECTION_CLOSED = 2;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(16)]
            public Codes()
            {
            }
        }
    }
}
