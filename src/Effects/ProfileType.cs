/*
 * Enumerates six profile types, from COMMON through GLES_20.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
    public enum ProfileType
    {
        COMMON,
        CG,
        GLSL,
        GLES,
        HLSL,
        GLES_20,
    }
}
