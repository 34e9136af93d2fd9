// Plain stand-in for the host IDE's SDK: namespaces the plug-in imports but takes nothing from.
// One internal placeholder type makes each of them exist.

namespace Artech.Architecture.Common.Collections
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Architecture.Common.Descriptors
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Architecture.Common.Diagnostics
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Architecture.Common.Events.Objects
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Architecture.Common.Services
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Architecture.Language.Services
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Architecture.UI.Framework.Log
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Architecture.UI.Framework.Services
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Common.Exceptions
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Common.Framework.Commands
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Common.Helpers.Structure
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Common.Localization
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Common.Util
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Genexus.Common.CodeGeneration
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Genexus.Common.Collections
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Genexus.Common.Helpers
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Genexus.Common.Internal
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Genexus.Common.Parts.SDT
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Genexus.Common.Parts.WebForm
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Genexus.Common.Properties
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Packages.Patterns.Helpers
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Packages.Patterns.Logging
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Packages.Patterns.PatternEngine
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Packages.Patterns.Resources
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Packages.Patterns.Synchronization
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Packages.Patterns.Validation
{
	internal static class NamespacePlaceholder { }
}

namespace Artech.Udm.Framework.References
{
	internal static class NamespacePlaceholder { }
}
