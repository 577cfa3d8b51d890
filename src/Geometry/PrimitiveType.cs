/*
 * Names seven primitive kinds in lowercase, from lines through tristrips.
 */
namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
    public enum PrimitiveType
    {
        lines,
        linestrips,
        polygons,
        polylist,
        triangles,
        trifans,
        tristrips
    }
}
