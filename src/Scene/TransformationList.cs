using System.Collections.Generic;



namespace Syvoto.VisualStudio.ColladaNet.Scene {
    /// <summary>
    /// Represents a collection of Transformations, in the order a node lists them.
    /// </summary>
    public class TransformationList : List<Transformation> {
    }
}
