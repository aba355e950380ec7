/*
 * Wraps a list of XML-RPC values as one array value and keeps that list private. The list
 * constructor stores a copy of its argument and getValue returns a fresh copy, so callers and this
 * object never share one list object. The copies are shallow, so the element objects themselves
 * stay shared. hashCode is derived from the list contents, and getJavaType names ArrayList as the
 * Java type the value maps to.
 */
namespace de.cyteren.com.rpc.xmlrpc.types
{
    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.xmlrpc.types.XmlRpcType"})]
    public class XmlRpcArray : global::java.lang.Object, global::de.cyteren.com.rpc.xmlrpc.types.XmlRpcType
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;")]
        private global::java.util.ArrayList _value;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 184, 104, 107 })]
        public XmlRpcArray()
        {
            // The field is final, so this list object is the only one the instance ever holds.
            this._value = new global::java.util.ArrayList();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 189, 104, 108 })]
        [global::IKVM.Attributes.Signature("(Ljava/util/List<Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;)V")]
        public XmlRpcArray(global::java.util.List value)
        {
            // Copy the caller's list; a null argument makes the ArrayList constructor throw a
            // NullPointerException.
            this._value = new global::java.util.ArrayList(value);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(53)]
        [global::IKVM.Attributes.Signature("()Ljava/util/ArrayList<Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;")]
        public virtual global::java.util.ArrayList getValue()
        {
            return new global::java.util.ArrayList(this._value);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 12, 96, 98, 127,
        3 })]
        public override int hashCode()
        {
            int num = 1;
            // Under the List contract an empty list hashes to 1, so an empty array gives 31 * 1 +
            // 1 = 32.
            num = 31 * num + (this._value != null ? this._value.hashCode() : 0);
            return num;
        }
        
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public virtual global::java.lang.Class getJavaType()
        {
            return ikvm.@internal.ClassLiteral<global::java.util.ArrayList>.Value;
        }
    }
}
