/*
 * Holds an XML-RPC string value. The constructor and toStringValue both pass the text through
 * java.lang.String.newhelper, and hashCode combines Java's string hash with the same 31-based
 * formula the other value types use. getJavaType names java.lang.String as the matching Java type.
 */
namespace de.cyteren.com.rpc.xmlrpc.types
{
    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.xmlrpc.types.XmlRpcType"})]
    public class XmlRpcString : global::java.lang.Object, global::de.cyteren.com.rpc.xmlrpc.types.XmlRpcType
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Private)]
        private string _value;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 175, 104, 108 })]
        public XmlRpcString(string value)
        {
            // The field is final, so the text set here is the only value an instance ever holds.
            this._value = global::java.lang.String.newhelper(value);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(39)]
        public virtual string toStringValue()
        {
            return global::java.lang.String.newhelper(this._value);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 190, 96, 98,
        127, 3 })]
        public override int hashCode()
        {
            int num = 1;
            // This uses Java string hashing, not the .NET one: "ab" hashes to 97 * 31 + 98 = 3105,
            // so the result is 31 + 3105 = 3136.
            num = 31 * num + (this._value != null ? global::java.lang.String.instancehelper_hashCode(this._value) : 0);
            return num;
        }
        
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public virtual global::java.lang.Class getJavaType()
        {
            return ikvm.@internal.ClassLiteral<global::java.lang.String>.Value;
        }
    }
}
