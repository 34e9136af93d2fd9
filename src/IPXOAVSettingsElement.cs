/*
 * Contract for settings elements: owning settings object, parent element, and cloning.
 */
namespace SyriVia.Patterns.PXOAV
{
    public interface IPXOAVSettingsElement
    {
        PXOAVSettings Settings { get; }
        IPXOAVSettingsElement Parent { get; }
        IPXOAVSettingsElement Clone();
    }
}
