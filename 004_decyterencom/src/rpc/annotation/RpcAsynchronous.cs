using IKVM.Attributes;
namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Calls of the marked procedure or interface do not wait for a result.
	/// </summary>
	[AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute")]
	public interface RpcAsynchronous : global::java.lang.annotation.Annotation
	{
		[AnnotationDefault(true)]
		bool value();
	}
}
