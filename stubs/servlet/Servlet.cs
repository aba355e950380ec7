// Stand-in for the Java Servlet API's javax.servlet package: Servlet, ServletConfig and the servlet streams (the container is the Jetty stand-in).
using System.Text;

namespace javax.servlet
{
	public interface Servlet
	{
		void init(ServletConfig config);
		void service(http.HttpServletRequest req, http.HttpServletResponse resp);
	}

	public interface ServletConfig
	{
		// Null when the parameter is not set.
		string getInitParameter(string name);
	}

	public abstract class ServletInputStream : java.io.InputStream { }

	public abstract class ServletOutputStream : java.io.OutputStream
	{
		// Writes the text as UTF-8, the encoding String.getBytes gives for the content length.
		public virtual void print(string s)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(s ?? "null");
			write(bytes, 0, bytes.Length);
		}
	}
}
