using IKVM.Attributes;
namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Names the auth token type a caller must present for the marked interface or class.
	/// </summary>
	[AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcAuthRequiredAttribute")]
	public interface RpcAuthRequired : global::java.lang.annotation.Annotation
	{
		global::java.lang.Class value();
	}
}
