// Stand-in for Java's java.lang.annotation (Annotation interface and the meta-annotations, kept as attributes taking IKVM's encoded definition).
namespace java.lang.annotation
{
	/// <summary>
	/// Empty in this stub, unlike Java's Annotation, which declares annotationType() along with
	/// equals, hashCode and toString.
	/// </summary>
	public interface Annotation
	{
	}

	[global::System.AttributeUsage(global::System.AttributeTargets.Interface)]
	public sealed class DocumentedAttribute : global::System.Attribute
	{
		public DocumentedAttribute(object[] definition) { }
	}

	[global::System.AttributeUsage(global::System.AttributeTargets.Interface)]
	public sealed class RetentionAttribute : global::System.Attribute
	{
		public RetentionAttribute(object[] definition) { }
	}

	[global::System.AttributeUsage(global::System.AttributeTargets.Interface)]
	public sealed class TargetAttribute : global::System.Attribute
	{
		public TargetAttribute(object[] definition) { }
	}

	[global::System.AttributeUsage(global::System.AttributeTargets.Interface)]
	public sealed class InheritedAttribute : global::System.Attribute
	{
		public InheritedAttribute(object[] definition) { }
	}
}
