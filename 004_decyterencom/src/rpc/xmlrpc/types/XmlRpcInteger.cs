/*
 * Holds an XML-RPC integer inside a private java.lang.Integer, built from either a boxed or a
 * primitive int. toBoxedValue returns a new Integer on each call and toPrimitiveValue unboxes the
 * stored one, so the stored object never leaves the instance. hashCode adds the int itself to a
 * 31-based seed, and getJavaType names Integer as the matching Java type.
 */
namespace de.cyteren.com.rpc.xmlrpc.types
{
    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.xmlrpc.types.XmlRpcType"})]
    public class XmlRpcInteger : global::java.lang.Object, global::de.cyteren.com.rpc.xmlrpc.types.XmlRpcType
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Private)]
        private global::java.lang.Integer _value;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 175, 104, 118 })]
        public XmlRpcInteger(global::java.lang.Integer value)
        {
            // Rebox rather than keep the caller's Integer; a null argument fails at intValue.
            this._value = new global::java.lang.Integer(value.intValue());
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 180, 104, 113 })]
        public XmlRpcInteger(int value)
        {
            this._value = new global::java.lang.Integer(value);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(44)]
        public virtual global::java.lang.Integer toBoxedValue()
        {
            // A new box on each call, even for small values, so comparing two results by reference
            // gives false.
            return new global::java.lang.Integer(this._value.intValue());
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(49)]
        public virtual int toPrimitiveValue()
        {
            return this._value.intValue();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 8, 96, 98, 127,
        3 })]
        public override int hashCode()
        {
            int num = 1;
            // Integer hashes to its own value, so 5 gives 31 + 5 = 36. Integer.MAX_VALUE wraps in
            // unchecked arithmetic: 31 + 2147483647 = -2147483618.
            num = 31 * num + (this._value != null ? this._value.hashCode() : 0);
            return num;
        }
        
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public virtual global::java.lang.Class getJavaType()
        {
            return ikvm.@internal.ClassLiteral<global::java.lang.Integer>.Value;
        }
    }
}
