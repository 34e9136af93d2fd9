// Interface for all OAV Instance Elements.

namespace SyriVia.Patterns.PXOAV
{
    public interface IPXOAVInstanceElement
    {
        PXOAVInstance Instance { get; }
        IPXOAVInstanceElement Parent { get; }
        /// <summary>
        /// Clone is typed as the interface, so a caller that needs the concrete element has to
        /// cast.
        /// </summary>
        IPXOAVInstanceElement Clone();
    }
}
