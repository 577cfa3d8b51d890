/*
 * Enumerates six interpolation kinds, from STEP through BSPLINE.
 */
namespace Syvoto.VisualStudio.ColladaNet.Animations
{
    public enum InterpolationType
    {
        STEP,
        LINEAR,
        BEZIER,
        HERMITE,
        CARDINAL,
        BSPLINE,
    }
}
