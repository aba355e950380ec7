using IKVM.Attributes;
namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Turns value translation of parameters and return values on or off.
	/// </summary>
	[AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute")]
	public interface RpcValueTranslation : global::java.lang.annotation.Annotation
	{
		[AnnotationDefault(true)]
		bool value();
	}
}
