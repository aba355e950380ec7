/*
 * Holds an XML-RPC double inside a private java.lang.Double, built from either a boxed or a
 * primitive value. toBoxedValue returns a new Double on each call and toPrimitiveValue unboxes the
 * stored one, so the stored object never leaves the instance. hashCode folds Double's bit-based
 * hash into a 31-based formula, and getJavaType names Double as the matching Java type.
 */
namespace de.cyteren.com.rpc.xmlrpc.types
{
    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.xmlrpc.types.XmlRpcType"})]
    public class XmlRpcDouble : global::java.lang.Object, global::de.cyteren.com.rpc.xmlrpc.types.XmlRpcType
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Private)]
        private global::java.lang.Double _value;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 175, 104, 118 })]
        public XmlRpcDouble(global::java.lang.Double value)
        {
            // Rebox rather than keep the caller's Double; a null argument fails at doubleValue.
            this._value = new global::java.lang.Double(value.doubleValue());
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 180, 104, 114 })]
        public XmlRpcDouble(double value)
        {
            this._value = new global::java.lang.Double(value);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(44)]
        public virtual global::java.lang.Double toBoxedValue()
        {
            // A new box on each call, so results compare equal by value but not by reference.
            return new global::java.lang.Double(this._value.doubleValue());
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(49)]
        public virtual double toPrimitiveValue()
        {
            return this._value.doubleValue();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 8, 96, 98, 127,
        3 })]
        public override int hashCode()
        {
            int num = 1;
            // Double's hash comes from its bit pattern. So 0.0 gives 31 + 0 = 31, while -0.0,
            // whose top bit is set, gives 31 + (-2147483648) = -2147483617, and all NaN values
            // hash alike.
            num = 31 * num + (this._value != null ? this._value.hashCode() : 0);
            return num;
        }
        
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public virtual global::java.lang.Class getJavaType()
        {
            return ikvm.@internal.ClassLiteral<global::java.lang.Double>.Value;
        }
    }
}
