/*
 * Holds a triangle list as polygons of three vertices each and writes them back as a single index
 * list. One constructor parses an existing element; the other replaces a different primitive's
 * element with a new triangles element that reuses its count, material and inputs and starts with
 * an empty index list. Presave rebuilds sources, indices, count and the index text, in that order.
 */
using System;
using System.Collections.Generic;
using Syvoto.VisualStudio.ColladaNet.Skinning;
using System.Xml;
using System.Text;

namespace Syvoto.VisualStudio.ColladaNet.Geometry {
    public class Triangles : PolygonPrimitive {
        public Triangles(XmlElement primitiveElement, InputList inputs) {
            XmlNode parent = primitiveElement.ParentNode;
            mPrimitiveElement = parent.OwnerDocument.CreateElement("triangles", parent.NamespaceURI);
            // The new element takes the old one's place in the parent, so the old element leaves
            // the tree.
            parent.ReplaceChild(mPrimitiveElement, primitiveElement);
            mPrimitiveElement.Attributes.Append(primitiveElement.Attributes["count"]);
            if (primitiveElement.HasAttribute("material")) {
                mPrimitiveElement.Attributes.Append(primitiveElement.Attributes["material"]);
            }
            mInputs = inputs;
            foreach (Input input in inputs) {
                // AppendChild moves each input element under the new element.
                mPrimitiveElement.AppendChild(input.InputElement);
            }
            XmlElement pElement = parent.OwnerDocument.CreateElement("p", parent.NamespaceURI);
            mPrimitiveElement.AppendChild(pElement);
            mPElements.Add(pElement);
            // One empty index list matches the single p element; polygons are added to the object
            // before Presave fills it.
            mP.Add(new List<int>());
        }

        public Triangles(XmlElement element, Mesh mesh, Skin skin)
            : base(element, mesh) {
            for (int j = 0; j < mCount; j++) {
                Polygon polygon = new Polygon();
                for (int k = 0; k < 3; k++) {
                    List<object> values = new List<object>();
                    for (int i = 0; i < mInputs.Count; i++) {
                        // Each triangle spans 3 vertices of Size indices: with Size 2, triangle 1,
                        // vertex 2 and input offset 1 read index 2·1·3 + 2·2 + 1 = 11.
                        int base_offset = (mInputs.Size * j * 3);
                        int offset = (mInputs.Size * k);
                        int index = mP[0][base_offset + offset + mInputs[i].Offset];
                        // An index past the end of the source is dropped, leaving that vertex
                        // without a value for the input.
                        if (mInputs[i].Source.ItemCount > index) {
                            values.Add(mInputs[i][index]);
                            if ((skin != null) && (mInputs[i].Semantic == InputSemantic.VERTEX)) {
                                values.AddRange(skin.VertexWeights.Vertices[index].Influences.ToArray());
                            }
                        }
                    }
                    polygon.Vertices.Add(new Vertex(values));
                }
                mPolygons.Add(polygon);
            }
        }

        private void UpdateArrays() {
            // Cleared first so the list reflects only the current polygons.
            mP[0].Clear();
            foreach (Polygon polygon in mPolygons) {
                foreach (Vertex vertex in polygon.Vertices) {
                    AddIndices(mP[0], vertex);
                }
            }
        }

        public override void Presave() {
            // Sources are updated before the indices are rebuilt from them.
            this.UpdateSources();
            this.UpdateArrays();
            mPrimitiveElement.Attributes["count"].Value = mPolygons.Count.ToString();
            StringBuilder builder = new StringBuilder();
            foreach (int idx in mP[0]) {
                builder.Append(idx.ToString() + " ");
            }
            mPElements[0].InnerText = builder.ToString().Trim();
        }

        /// <summary>
        /// Already triangles, so the same object is returned.
        /// </summary>
        public override Triangles Triangulate() {
            return this;
        }
    }
}
