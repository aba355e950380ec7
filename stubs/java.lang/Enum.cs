// Stand-in for Java's java.lang.Enum (base of the converted Java enums: name/ordinal, valueOf over the public static constants).
using System.Reflection;

namespace java.lang
{
	[global::System.Serializable]
	public abstract class Enum : Object
	{
		private readonly string enumName;

		protected Enum(string name, int ordinal)
		{
			enumName = name;
		}

		public string name() { return enumName; }
		public override string toString() { return enumName; }

		public static object valueOf(Class enumType, string name)
		{
			foreach (FieldInfo field in enumType.getType().GetFields(BindingFlags.Public | BindingFlags.Static))
				if (field.GetValue(null) is Enum constant && constant.enumName == name) return constant;
			throw new IllegalArgumentException("No enum constant " + enumType.getCanonicalName() + "." + name);
		}
	}
}
