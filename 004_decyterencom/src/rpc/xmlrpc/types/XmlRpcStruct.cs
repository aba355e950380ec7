/*
 * Wraps a map from names to XML-RPC values as one struct value and keeps the map private. The map
 * constructor stores a copy of its argument and getValue returns a fresh copy on each call. The
 * copies are shallow, so key and value objects stay shared with callers. hashCode is derived from
 * the map's entries, and getJavaType names the Map interface, while the array type names the
 * concrete ArrayList.
 */
namespace de.cyteren.com.rpc.xmlrpc.types
{
    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.xmlrpc.types.XmlRpcType"})]
    public class XmlRpcStruct : global::java.lang.Object, global::de.cyteren.com.rpc.xmlrpc.types.XmlRpcType
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Private)]
        [global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;")]
        private global::java.util.HashMap _value;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 182, 104, 107 })]
        public XmlRpcStruct()
        {
            this._value = new global::java.util.HashMap();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 187, 104, 108 })]
        [global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;)V")]
        public XmlRpcStruct(global::java.util.HashMap value)
        {
            // Copy the caller's map so later puts or removes on it don't reach this value; a null
            // argument makes the HashMap constructor throw.
            this._value = new global::java.util.HashMap(value);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(51)]
        [global::IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;")]
        public virtual global::java.util.HashMap getValue()
        {
            // A new HashMap on each call; changing it leaves the stored entries as they were.
            return new global::java.util.HashMap(this._value);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 10, 96, 98, 127,
        3 })]
        public override int hashCode()
        {
            int num = 1;
            // A map's hash is the sum of its entries' hashes, so an empty struct gives 31 * 1 + 0
            // = 31.
            num = 31 * num + (this._value != null ? this._value.hashCode() : 0);
            return num;
        }
        
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public virtual global::java.lang.Class getJavaType()
        {
            return ikvm.@internal.ClassLiteral<global::java.util.Map>.Value;
        }
    }
}
