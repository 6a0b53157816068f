// Stand-in for Boo's runtime (Boo.Lang.Runtime), which NuGet does not serve: the one member src/ calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's string addition: the string followed by the value.</summary>
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
