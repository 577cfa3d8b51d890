/*
 * Enumerates input semantics; Polygons checks for VERTEX to decide when to append skin influences.
 */
namespace Syvoto.VisualStudio.ColladaNet
{
    public enum InputSemantic
    {
        VERTEX,
        POSITION,
        COLOR,
        NORMAL,
        TEXCOORD,
        TEXTURE,
        TANGENT,
        BINORMAL,
        UV,
        INPUT,
        OUTPUT,
        IN_TANGENT,
        OUT_TANGENT,
        INTERPOLATION,
        JOINT,
        WEIGHT,
        INV_BIND_MATRIX,
        MORPH_TARGET,
        MORPH_WEIGHT,
    }
}
