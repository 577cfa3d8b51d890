/*
 * Defines a single surface format value, A8R8G8B8.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
    public enum SurfaceFormat
    {
        A8R8G8B8,
    }
}
