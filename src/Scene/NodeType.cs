/*
 * Distinguishes two node kinds, NODE and JOINT.
 */
namespace Syvoto.VisualStudio.ColladaNet.Scene
{
    public enum NodeType
    {
        NODE,
        JOINT,
    }
}
