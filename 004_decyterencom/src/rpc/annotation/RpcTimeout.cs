using IKVM.Attributes;
namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Call timeout in milliseconds for the marked procedure or interface.
	/// </summary>
	[AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcTimeoutAttribute")]
	public interface RpcTimeout : global::java.lang.annotation.Annotation
	{
		// The default is the timeout used when no annotation is found.
		[AnnotationDefault(30000L)]
		long value();
	}
}
