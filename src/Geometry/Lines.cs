using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Syvoto.VisualStudio.ColladaNet.Skinning;



namespace Syvoto.VisualStudio.ColladaNet.Geometry {
    /// <summary>
    /// Descibes a <see cref="T:LinePrimitive"/> implementation for line lists.
    /// </summary>
    public class Lines : LinePrimitive {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Lines"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        /// <param name="mesh">The Mesh instance.</param>
        public Lines(XmlElement element, Mesh mesh, Skin skin) :
         base(element, mesh) {
            for (int i = 0; i < mCount; i++) {
                Polygon polygon = new Polygon();
                for (int j = 0; j < 2; j++) {
                    List<object> vertexParams = new List<object>();

                    for (int k = 0; k < mInputs.Count; k++) {
                        int index = mP[0][mInputs.Size *
                         (2 * i + j) + mInputs[k].Offset];

                        // An index past the source's items is skipped, so that vertex gets fewer
                        // values.
                        if (mInputs[k].Source.ItemCount > index) {
                            vertexParams.Add(mInputs[k][index]);

                            // Pipe data from a weighted-element (joint) to the skeleton
                            if (skin != null &&
                             mInputs[k].Semantic == InputSemantic.VERTEX)
                                vertexParams.AddRange(skin.VertexWeights.Vertices[index].Influences.ToArray());
                        }
                    }
                    polygon.Vertices.Add(new Vertex(vertexParams));
                }
                mPolygons.Add(polygon);
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Updates the primitive arrays.
        /// </summary>
        private void UpdateArrays() {
            // Indices are rebuilt from mPolygons, so edits to the polygons are what get written.
            mP[0].Clear();
            foreach (Polygon polygon in mPolygons) {
                foreach (Vertex vertex in polygon.Vertices) {
                    // Each index goes at the offset of its input.
                    AddIndices(mP[0], vertex);
                }
            }
        }


        /// <summary>
        /// Occurs just before the document is saved to a file.
        /// </summary>
        public override void Presave() {
            // Update sources
            UpdateSources();

            // Update arrays
            UpdateArrays();

            // Update primitive element
            mPrimitiveElement.Attributes["count"].Value =
             mPolygons.Count.ToString();

            // Update p-array
            System.Text.StringBuilder temp = new System.Text.StringBuilder();
            // The output is space-separated integers, with the trailing space trimmed.
            foreach (int p in mP[0])
                temp.Append(p.ToString() + " ");
            mPElements[0].InnerText = temp.ToString().Trim();
        }
        #endregion
    }
}
