/*
 * Enumerates two filter modes: Linear and LinearMipmapLinear.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
    public enum FilterType
    {
        Linear,
        LinearMipmapLinear,
    }
}
