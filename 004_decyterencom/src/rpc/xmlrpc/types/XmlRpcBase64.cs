/*
 * Holds raw bytes as an XML-RPC base64 value and clones the array both when storing it and when
 * reading it, so writes to a caller's array never reach the stored bytes. getJavaType names byte[]
 * as the matching Java type.
 */
namespace de.cyteren.com.rpc.xmlrpc.types
{
    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.xmlrpc.types.XmlRpcType"})]
    public class XmlRpcBase64 : global::java.lang.Object, global::de.cyteren.com.rpc.xmlrpc.types.XmlRpcType
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private byte[] _value;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 175, 104, 113 })]
        public XmlRpcBase64(byte[] value)
        {
            // A null array fails on Clone, so an instance always holds a non-null array.
            this._value = (byte[])value.Clone();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(39)]
        public virtual byte[] getValue()
        {
            return (byte[])this._value.Clone();
        }
        
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public virtual global::java.lang.Class getJavaType()
        {
            return ikvm.@internal.ClassLiteral<byte[]>.Value;
        }
    }
}
