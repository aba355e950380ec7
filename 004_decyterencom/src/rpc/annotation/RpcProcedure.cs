using IKVM.Attributes;
namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Name under which the marked method is called instead of its own.
	/// </summary>
	[AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcProcedureAttribute")]
	public interface RpcProcedure : global::java.lang.annotation.Annotation
	{
		string value();
	}
}
