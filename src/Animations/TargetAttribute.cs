/*
 * Names twelve attributes: rotate, translate and scale, each either whole or for one axis X, Y or
 * Z.
 */
namespace Syvoto.VisualStudio.ColladaNet.Animations
{
    public enum TargetAttribute
    {
        Rotate,
        RotateX,
        RotateY,
        RotateZ,
        Translate,
        TranslateX,
        TranslateY,
        TranslateZ,
        Scale,
        ScaleX,
        ScaleY,
        ScaleZ
    }
}
