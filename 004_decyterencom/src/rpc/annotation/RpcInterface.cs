using IKVM.Attributes;
namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Name segment that the marked interface adds to the identifiers of its procedures.
	/// </summary>
	[AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcInterfaceAttribute")]
	public interface RpcInterface : global::java.lang.annotation.Annotation
	{
		string value();
	}
}
