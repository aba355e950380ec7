// Stand-in for Java's java.util.Properties (a map of strings read from the Java .properties text format).
using System.Collections;
using System.Text;

namespace java.util
{
	public class Properties : AbstractMap
	{
		public Properties() : base(new Hashtable()) { }

		internal override object Wrap(object key)
		{
			// Only keys are checked here, so a null value is stored, where Java's Properties
			// throws NullPointerException.
			if (key == null) throw new java.lang.NullPointerException();
			return key;
		}

		// ISO-8859-1 text: "key = value", "key: value" or "key value" per line; # and ! start
		// comments; a trailing backslash continues the line; \t \n \r \f \uXXXX escapes.
		public virtual void load(java.io.InputStream inStream)
		{
			StringBuilder text = new StringBuilder();
			byte[] buffer = new byte[4096];
			for (int n; (n = inStream.read(buffer, 0, buffer.Length)) > 0;)
				for (int i = 0; i < n; i++) text.Append((char)buffer[i]);
			string[] lines = text.ToString().Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
			for (int l = 0; l < lines.Length; l++)
			{
				string line = lines[l].TrimStart(' ', '\t', '\f');
				if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
				while (EndsWithOddBackslashes(line) && l + 1 < lines.Length)
					line = line.Substring(0, line.Length - 1) + lines[++l].TrimStart(' ', '\t', '\f');
				if (EndsWithOddBackslashes(line)) line = line.Substring(0, line.Length - 1);
				int end = 0;
				while (end < line.Length && " \t\f=:".IndexOf(line[end]) < 0) end += line[end] == '\\' ? 2 : 1;
				end = System.Math.Min(end, line.Length);
				int start = end;
				while (start < line.Length && " \t\f".IndexOf(line[start]) >= 0) start++;
				if (start < line.Length && (line[start] == '=' || line[start] == ':')) start++;
				while (start < line.Length && " \t\f".IndexOf(line[start]) >= 0) start++;
				put(Unescape(line.Substring(0, end)), Unescape(line.Substring(start)));
			}
		}

		private static bool EndsWithOddBackslashes(string line)
		{
			int count = 0;
			for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--) count++;
			return count % 2 == 1;
		}

		private static string Unescape(string text)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c != '\\' || i + 1 >= text.Length) { result.Append(c); continue; }
				c = text[++i];
				if (c == 'u' && i + 4 < text.Length)
				{
					result.Append((char)System.Convert.ToInt32(text.Substring(i + 1, 4), 16));
					i += 4;
				}
				else result.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'f' ? '\f' : c);
			}
			return result.ToString();
		}
	}
}
