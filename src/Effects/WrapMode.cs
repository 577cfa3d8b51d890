/*
 * Enumerates three wrap modes: Repeat, Mirror and Clamp.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
    public enum WrapMode
    {
        Repeat,
        Mirror,
        Clamp,
    }
}
