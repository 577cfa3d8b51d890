/*
 * Builds line strip polygons from the parsed index lists of the base class, one polygon per strip.
 * Each vertex collects one value per input and, for skinned meshes, the joint influences of its
 * position. Presave hands writing back to the shared polygon logic.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Syvoto.VisualStudio.ColladaNet.Skinning;
using Syvoto.VisualStudio.ColladaNet.Materials;

namespace Syvoto.VisualStudio.ColladaNet.Geometry {
    public class Linestrips : LinePrimitive {
        public Linestrips(XmlElement element, Mesh mesh, Skin skin)
            : base(element, mesh) {
            for (int j = 0; j < mCount; j++) {
                Polygon polygon = new Polygon();
                // Each vertex uses Size indices, so a strip list of 8 indices with Size 2 gives 4
                // vertices.
                for (int k = 0; k < (mP[j].Count / mInputs.Size); k++) {
                    List<object> values = new List<object>();
                    for (int i = 0; i < mInputs.Count; i++) {
                        // The index for input i sits at that input's offset inside the vertex's
                        // block of Size indices.
                        int index = mP[j][mInputs.Size * k + mInputs[i].Offset];
                        // An index past the end of the source is dropped, leaving that vertex
                        // without a value for the input.
                        if (mInputs[i].Source.ItemCount > index) {
                            values.Add(mInputs[i][index]);
                            if ((skin != null) && (mInputs[i].Semantic == InputSemantic.VERTEX)) {
                                // Influences are looked up with the same index as the vertex
                                // position and appended right after it.
                                values.AddRange(skin.VertexWeights.Vertices[index].Influences.ToArray());
                            }
                        }
                    }
                    polygon.Vertices.Add(new Vertex(values));
                }
                mPolygons.Add(polygon);
            }
        }

        public override void Presave() {
            PresavePolygons();
        }
    }
}
