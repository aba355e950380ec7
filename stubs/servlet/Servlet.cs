// Stand-in for the Java Servlet API's javax.servlet package: Servlet, ServletException, ServletConfig and the servlet streams (the container is the Jetty stand-in).
namespace javax.servlet
{
	public interface Servlet
	{
		void init(ServletConfig config);
		void service(http.HttpServletRequest req, http.HttpServletResponse resp);
	}

	// Thrown by init when the servlet cannot be put into service.
	public class ServletException : java.lang.Exception
	{
		public ServletException(string message, global::System.Exception rootCause) : base(message, rootCause) { }
	}

	public interface ServletConfig
	{
		// Null when the parameter is not set.
		string getInitParameter(string name);
	}

	public abstract class ServletInputStream : java.io.InputStream { }

	public abstract class ServletOutputStream : java.io.OutputStream { }
}
