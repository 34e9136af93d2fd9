/*
 * Supplies the pattern's delete process and adds nothing to the behaviour inherited from
 * PatternDeleteProcess.
 */
using Artech.Packages.Patterns.Custom;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Resources;
using Artech.Udm.Framework;
using Artech.Architecture.Common.Objects;

namespace SyriVia.Patterns.PXOAV
{
	class PXOAVDeleteProcess : PatternDeleteProcess
	{

	}
}
