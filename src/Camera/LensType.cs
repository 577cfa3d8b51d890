/*
 * Distinguishes two lens types, perspective and orthographic.
 */
namespace Syvoto.VisualStudio.ColladaNet.Camera
{
    public enum LensType
    {
        Perspective,
        Orthographic,
    }
}
