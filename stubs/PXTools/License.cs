// Replacement of the maker's companion library (SyriVia.Patterns.PXTools): its licence check. No
// licence can be had here, so the check never finds one: whatever is asked, it writes the refusal to
// the output and throws.
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns;
using SyriVia.Patterns.PXTools.Helper;

namespace SyriVia.Patterns.PXTools
{
	/// <summary>
	/// The library's root namespace, which the plug-in imports without taking anything from it.
	/// </summary>
	internal static class NamespacePlaceholder { }
}

namespace SyriVia.Patterns.PXTools.License
{
	public static class License
	{
		const string k_Refusal = "No licence was found for this pattern: the build has been stopped.";

		/// <summary>
		/// Always refuses.
		/// </summary>
		public static bool CheckLicense(bool build, KBModel model)
		{
			OutputWindow.WriteLine(k_Refusal);
			throw new PatternApplicationException(k_Refusal);
		}
	}
}
