/*
 * Holds an XML-RPC boolean inside a private java.lang.Boolean, built from either a boxed or a
 * primitive value. toBoxedValue returns a new Boolean on each call and toPrimitiveValue unboxes
 * the stored one, so the stored object is never handed out. hashCode folds the Boolean's hash into
 * a 31-based formula, and getJavaType names Boolean as the matching Java type.
 */
namespace de.cyteren.com.rpc.xmlrpc.types
{
    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.xmlrpc.types.XmlRpcType"})]
    public class XmlRpcBoolean : global::java.lang.Object, global::de.cyteren.com.rpc.xmlrpc.types.XmlRpcType
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Private)]
        private global::java.lang.Boolean _value;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 175, 104, 118 })]
        public XmlRpcBoolean(global::java.lang.Boolean value)
        {
            // Unbox and rebox so the caller's Boolean instance is never the one stored; a null
            // argument fails at booleanValue.
            this._value = new global::java.lang.Boolean(value.booleanValue());
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 131, 104,
        113 })]
        public XmlRpcBoolean(bool value)
        {
            this._value = new global::java.lang.Boolean(value);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(44)]
        public virtual global::java.lang.Boolean toBoxedValue()
        {
            // Each call creates a distinct object, so comparing two results by reference gives
            // false even when their values match.
            return new global::java.lang.Boolean(this._value.booleanValue());
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(49)]
        public virtual bool toPrimitiveValue()
        {
            return this._value.booleanValue();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 8, 96, 98, 127,
        3 })]
        public override int hashCode()
        {
            int num = 1;
            // Boolean hashes to 1231 for true and 1237 for false, so the result is 31 + 1231 =
            // 1262 or 31 + 1237 = 1268.
            num = 31 * num + (this._value != null ? this._value.hashCode() : 0);
            return num;
        }
        
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public virtual global::java.lang.Class getJavaType()
        {
            return ikvm.@internal.ClassLiteral<global::java.lang.Boolean>.Value;
        }
    }
}
