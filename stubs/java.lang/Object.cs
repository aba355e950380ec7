// Stand-in for Java's java.lang.Object (base of the converted classes; equals/hashCode/toString mapped onto the .NET ones).
using System.Runtime.CompilerServices;

namespace java.lang
{
	public class Object
	{
		public virtual bool equals(object obj) { return ReferenceEquals(this, obj); }
		public virtual int hashCode() { return RuntimeHelpers.GetHashCode(this); }
		public virtual string toString() { return Class.forType(GetType()).getName() + "@" + hashCode().ToString("x"); }
		public override bool Equals(object obj) { return equals(obj); }
		public override int GetHashCode() { return hashCode(); }
		public override string ToString() { return toString(); }
		public static Class instancehelper_getClass(object obj) { return Class.forType(obj.GetType()); }
		public static bool instancehelper_equals(object obj, object other) { return obj.Equals(other); }
		public static int instancehelper_hashCode(object obj) { return obj is string s ? String.instancehelper_hashCode(s) : obj.GetHashCode(); }
		/// <summary>
		/// Other .NET values print the .NET way: a boxed double 1.0 gives "1", where Java prints
		/// "1.0".
		/// </summary>
		public static string instancehelper_toString(object obj) { return obj is bool b ? (b ? "true" : "false") : obj.ToString(); }
	}
}
