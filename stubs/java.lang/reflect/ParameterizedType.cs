// Stand-in for Java's java.lang.reflect.ParameterizedType, with the generic types read from IKVM's [Signature] attribute
// (type variables and wildcards read as Object, other types as their Class).
using System.Collections.Generic;
using IKVM.Attributes;
using Class = java.lang.Class;

namespace java.lang.reflect
{
	/// <summary>
	/// Lacks getOwnerType, which Java's ParameterizedType also declares.
	/// </summary>
	public interface ParameterizedType : Type
	{
		Type[] getActualTypeArguments();
		Type getRawType();
	}

	internal sealed class GenericSignature : Object, ParameterizedType
	{
		private readonly Class rawType;
		private readonly Type[] arguments;

		private GenericSignature(Class rawType, Type[] arguments)
		{
			this.rawType = rawType;
			this.arguments = arguments;
		}

		public Type[] getActualTypeArguments() { return (Type[])arguments.Clone(); }
		public Type getRawType() { return rawType; }
		public override string toString() { return rawType.getName() + "<" + string.Join(", ", (object[])arguments) + ">"; }

		// Field signature, e.g. "Ljava/util/List<Ljava/lang/String;>;"; null when there is none.
		internal static Type fieldType(global::System.Reflection.MemberInfo member)
		{
			string signature = signatureOf(member);
			if (signature == null) return null;
			int position = 0;
			return parse(signature, ref position);
		}

		// Method signature, e.g. "<T:Ljava/lang/Object;>(Ljava/util/Map<TT;Ljava/lang/Long;>;I)Ljava/util/List<TT;>;^Ljava/io/IOException;".
		internal static Type[] methodTypes(global::System.Reflection.MemberInfo member, out Type returnType)
		{
			returnType = null;
			string signature = signatureOf(member);
			if (signature == null) return null;
			int position = 0;
			if (signature[0] == '<') skipBracketed(signature, ref position);
			position++;
			List<Type> parameters = new List<Type>();
			while (signature[position] != ')') parameters.Add(parse(signature, ref position));
			position++;
			returnType = parse(signature, ref position);
			return parameters.ToArray();
		}

		private static string signatureOf(global::System.Reflection.MemberInfo member)
		{
			object[] attributes = member.GetCustomAttributes(typeof(SignatureAttribute), false);
			return attributes.Length == 0 ? null : ((SignatureAttribute)attributes[0]).signature;
		}

		private static void skipBracketed(string signature, ref int position)
		{
			int depth = 0;
			do
			{
				if (signature[position] == '<') depth++;
				else if (signature[position] == '>') depth--;
				position++;
			}
			while (depth > 0);
		}

		private static Type parse(string signature, ref int position)
		{
			char tag = signature[position++];
			switch (tag)
			{
				case 'B': return Class.forType(typeof(byte));
				case 'C': return Class.forType(typeof(char));
				case 'D': return Class.forType(typeof(double));
				case 'F': return Class.forType(typeof(float));
				case 'I': return Class.forType(typeof(int));
				case 'J': return Class.forType(typeof(long));
				case 'S': return Class.forType(typeof(short));
				case 'Z': return Class.forType(typeof(bool));
				case 'V': return Class.forType(typeof(void));
				// Wildcards ('*', '+', '-') and type variables ('T') all give Object's Class in
				// this stub, where Java gives a WildcardType or a TypeVariable.
				case '*': return Class.forType(typeof(object));
				case '+':
				case '-': parse(signature, ref position); return Class.forType(typeof(object));
				case 'T': position = signature.IndexOf(';', position) + 1; return Class.forType(typeof(object));
				// An array of a parameterized type or of a type variable gives the Class of
				// Object[] in this stub, where Java gives a GenericArrayType.
				case '[':
					Type element = parse(signature, ref position);
					return element is Class elementClass ? Class.forType(elementClass.getType().MakeArrayType()) : Class.forType(typeof(object[]));
			}
			int start = position;
			while (signature[position] != '<' && signature[position] != ';') position++;
			Class raw = Class.forName(signature.Substring(start, position - start).Replace('/', '.'));
			if (signature[position++] == ';') return raw;
			List<Type> arguments = new List<Type>();
			while (signature[position] != '>') arguments.Add(parse(signature, ref position));
			position += 2;
			return new GenericSignature(raw, arguments.ToArray());
		}
	}
}
