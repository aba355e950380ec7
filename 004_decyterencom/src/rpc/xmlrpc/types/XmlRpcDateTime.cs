/*
 * Holds a java.util.Date as an XML-RPC date-time value and clones it on the way in and on the way
 * out, so later changes to either Date object leave the other untouched. Unlike the other value
 * types in these files, getJavaType returns null here rather than a class.
 */
namespace de.cyteren.com.rpc.xmlrpc.types
{
    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.xmlrpc.types.XmlRpcType"})]
    public class XmlRpcDateTime : global::java.lang.Object, global::de.cyteren.com.rpc.xmlrpc.types.XmlRpcType
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::java.util.Date _value;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 177, 104, 113 })]
        public XmlRpcDateTime(global::java.util.Date value)
        {
            // A null Date fails on clone before any state is stored.
            this._value = (global::java.util.Date)value.clone();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(41)]
        public virtual global::java.util.Date getValue()
        {
            return (global::java.util.Date)this._value.clone();
        }
        
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public virtual global::java.lang.Class getJavaType()
        {
            return null;
        }
    }
}
