using System;
using System.Xml;
using Syvoto.VisualStudio.ColladaNet.Skinning;



namespace Syvoto.VisualStudio.ColladaNet.Geometry {
    /// <summary>
    /// A sub-type of <see cref="T:Tristrips"/>.
    /// </summary>
    public class Trifans : Tristrips {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Trifans"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        /// <param name="mesh">The Mesh instance.</param>
        public Trifans(XmlElement element, Mesh mesh, Skin skin)
            : base(element, mesh, skin) {
        }
        #endregion


        #region Methods
        /// <summary>
        /// The indices in a fan of the vertices of the triangle that ends at its i-th vertex:
        /// the first vertex with the pair before i.
        /// </summary>
        protected override int[] GetTriangle(int i) {
            // This restores the fan order over the alternating order of Tristrips. A fan of 5
            // vertices gives (0,1,2), (0,2,3) and (0,3,4).
            return new int[] { 0, i - 1, i };
        }
        #endregion
    }
}
