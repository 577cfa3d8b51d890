/*
 * Lists seven surface kinds, including UNTYPED and DEPTH; the names that would begin with a digit
 * take a leading underscore.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
    public enum SurfaceType
    {
        UNTYPED,
        _1D,
        _2D,
        _3D,
        RECT,
        CUBE,
        DEPTH,
    }
}
