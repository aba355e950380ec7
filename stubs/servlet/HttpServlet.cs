// Stand-in for the Java Servlet API's javax.servlet.http package: HttpServlet and the request and response it is handed.
using System;
using System.Runtime.Serialization;

namespace javax.servlet.http
{
	public interface HttpServletRequest
	{
		string getMethod();
		string getRequestURI();
		// Null when the request has no query.
		string getQueryString();
		string getContentType();
		string getRemoteHost();
		// -1 when unknown.
		int getContentLength();
		ServletInputStream getInputStream();
		// Parameter name to string[] of its values.
		java.util.Map getParameterMap();
	}

	public interface HttpServletResponse
	{
		void setStatus(int sc);
		void setContentType(string type);
		void setContentLength(int len);
		ServletOutputStream getOutputStream();
	}

	[Serializable]
	public abstract class HttpServlet : java.lang.Object, Servlet
	{
		protected HttpServlet() { }

		protected HttpServlet(SerializationInfo info, StreamingContext context) { }

		// Nothing asks the servlet for its config again, so none is kept.
		public virtual void init(ServletConfig config) { }

		// POST goes to doPost; other methods are answered 405.
		public virtual void service(HttpServletRequest req, HttpServletResponse resp)
		{
			if (req.getMethod() == "POST") doPost(req, resp);
			else resp.setStatus(405);
		}

		protected virtual void doPost(HttpServletRequest req, HttpServletResponse resp) { resp.setStatus(405); }
	}
}
