/*
 * Lists five sampler kinds; the names that would begin with a digit take a leading underscore so
 * they are valid identifiers.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
    public enum SamplerType
    {
        _1D,
        _2D,
        _3D,
        RECT,
        CUBE,
    }
}
