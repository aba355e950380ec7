// Stand-in for Java's java.util collections (Collection, List, Set, Map, Iterator, ArrayList, LinkedList, HashSet, HashMap, LinkedHashMap, Collections, Arrays) over System.Collections.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();
		object next();
	}

	public interface Collection
	{
		int size();
		bool isEmpty();
		bool contains(object o);
		bool add(object o);
		bool remove(object o);
		bool addAll(Collection c);
		void clear();
		Iterator iterator();
		object[] toArray();
	}

	public interface List : Collection
	{
		object get(int index);
	}

	public interface Set : Collection
	{
	}

	public interface Map
	{
		int size();
		bool isEmpty();
		object get(object key);
		object put(object key, object value);
		object remove(object key);
		void clear();
		Set keySet();
		Set entrySet();

		public interface Entry
		{
			object getKey();
			object getValue();
		}
	}

	public class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException() { }
		public NoSuchElementException(string message) : base(message) { }
	}

	internal sealed class IndexIterator : java.lang.Object, Iterator
	{
		private readonly IList<object> items;
		private int position;
		internal IndexIterator(IList<object> items) { this.items = items; }
		public bool hasNext() { return position < items.Count; }
		public object next()
		{
			if (position >= items.Count) throw new NoSuchElementException();
			return items[position++];
		}
	}

	public abstract class AbstractCollection : java.lang.Object, Collection
	{
		internal readonly ICollection<object> items;
		internal AbstractCollection(ICollection<object> items) { this.items = items; }
		public virtual int size() { return items.Count; }
		public virtual bool isEmpty() { return items.Count == 0; }
		public virtual bool contains(object o) { return items.Contains(o); }
		public virtual bool add(object o) { items.Add(o); return true; }
		public virtual bool remove(object o) { return items.Remove(o); }
		public virtual void clear() { items.Clear(); }
		public virtual Iterator iterator() { return new IndexIterator(items.ToList()); }
		public virtual object[] toArray() { return items.ToArray(); }
		public virtual bool addAll(Collection c)
		{
			bool changed = false;
			for (Iterator i = c.iterator(); i.hasNext();) changed |= add(i.next());
			return changed;
		}
		public override string toString() { return "[" + string.Join(", ", items.Select(java.lang.String.valueOf)) + "]"; }
		internal static int Hash(object o) { return o == null ? 0 : o.GetHashCode(); }
	}

	public abstract class AbstractList : AbstractCollection, List
	{
		internal AbstractList() : base(new System.Collections.Generic.List<object>()) { }
		internal System.Collections.Generic.List<object> elements { get { return (System.Collections.Generic.List<object>)items; } }
		public virtual object get(int index)
		{
			if (index < 0 || index >= elements.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + elements.Count);
			return elements[index];
		}
		/// <summary>
		/// Walks the live list, so an element added during the walk shows up in later next() calls,
		/// whereas Java's ArrayList and LinkedList iterators throw ConcurrentModificationException
		/// after such a change.
		/// </summary>
		public override Iterator iterator() { return new IndexIterator(elements); }
		public override int hashCode() { int hash = 1; foreach (object e in elements) hash = 31 * hash + Hash(e); return hash; }
	}

	public class ArrayList : AbstractList
	{
		public ArrayList() { }
		public ArrayList(Collection c) { addAll(c); }
	}

	public class LinkedList : AbstractList
	{
		public LinkedList() { }
	}

	public class HashSet : AbstractCollection, Set
	{
		public HashSet() : base(new System.Collections.Generic.HashSet<object>()) { }
		public override bool add(object o) { return ((System.Collections.Generic.HashSet<object>)items).Add(o); }
	}

	// keySet() and entrySet() hand out copies in the map's order (changes to them do not reach the map).
	internal sealed class SnapshotSet : AbstractCollection, Set
	{
		internal SnapshotSet(IEnumerable<object> items) : base(items.ToList()) { }
	}

	// Java maps allow a null key; the .NET dictionaries below do not, so it is stored as a marker.
	public abstract class AbstractMap : java.lang.Object, Map
	{
		private static readonly object NullKey = new object();
		internal readonly IDictionary entries;
		internal AbstractMap(IDictionary entries) { this.entries = entries; }
		internal virtual object Wrap(object key) { return key ?? NullKey; }
		internal static object Unwrap(object key) { return key == NullKey ? null : key; }
		public virtual int size() { return entries.Count; }
		public virtual bool isEmpty() { return entries.Count == 0; }
		public virtual object get(object key) { return entries[Wrap(key)]; }
		public virtual object put(object key, object value)
		{
			object wrapped = Wrap(key), old = entries[wrapped];
			entries[wrapped] = value;
			return old;
		}
		public virtual object remove(object key)
		{
			object wrapped = Wrap(key), old = entries[wrapped];
			entries.Remove(wrapped);
			return old;
		}
		public virtual void putAll(Map map)
		{
			for (Iterator i = map.entrySet().iterator(); i.hasNext();)
			{
				Map.Entry entry = (Map.Entry)i.next();
				put(entry.getKey(), entry.getValue());
			}
		}
		public virtual void clear() { entries.Clear(); }
		public virtual Set keySet() { return new SnapshotSet(entries.Keys.Cast<object>().Select(Unwrap)); }
		public virtual Set entrySet() { return new SnapshotSet(entries.Cast<DictionaryEntry>().Select(e => (object)new MapEntry(Unwrap(e.Key), e.Value))); }
		public override int hashCode()
		{
			int hash = 0;
			foreach (DictionaryEntry e in entries) hash += AbstractCollection.Hash(Unwrap(e.Key)) ^ AbstractCollection.Hash(e.Value);
			return hash;
		}
		public override string toString()
		{
			return "{" + string.Join(", ", entries.Cast<DictionaryEntry>().Select(e => java.lang.String.valueOf(Unwrap(e.Key)) + "=" + java.lang.String.valueOf(e.Value))) + "}";
		}

		private sealed class MapEntry : java.lang.Object, Map.Entry
		{
			private readonly object key, value;
			internal MapEntry(object key, object value) { this.key = key; this.value = value; }
			public object getKey() { return key; }
			public object getValue() { return value; }
		}
	}

	public class HashMap : AbstractMap
	{
		public HashMap() : base(new Hashtable()) { }
		public HashMap(Map map) : this() { putAll(map); }
		internal HashMap(IDictionary entries) : base(entries) { }
	}

	// Keeps insertion order, as Java's LinkedHashMap does.
	public class LinkedHashMap : HashMap
	{
		public LinkedHashMap(int initialCapacity) : base(new System.Collections.Specialized.OrderedDictionary(initialCapacity)) { }
	}

	public class Collections : java.lang.Object
	{
		/// <summary>
		/// Returns a new, changeable ArrayList, while Java's emptyList returns a shared immutable
		/// list whose add throws UnsupportedOperationException.
		/// </summary>
		public static List emptyList() { return new ArrayList(); }
		/// <summary>
		/// Returns a new, changeable HashMap, while Java's emptyMap returns a shared immutable map
		/// whose put throws UnsupportedOperationException.
		/// </summary>
		public static Map emptyMap() { return new HashMap(); }
	}

	public class Arrays : java.lang.Object
	{
		public static bool equals(byte[] a, byte[] b) { return a == b || (a != null && b != null && a.SequenceEqual(b)); }
		public static byte[] copyOf(byte[] original, int newLength)
		{
			// A negative newLength throws .NET's OverflowException here, where Java's
			// Arrays.copyOf throws NegativeArraySizeException.
			byte[] copy = new byte[newLength];
			global::System.Array.Copy(original, copy, global::System.Math.Min(original.Length, newLength));
			return copy;
		}
	}
}
