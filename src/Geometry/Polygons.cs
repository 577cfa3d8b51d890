/*
 * Builds polygons from the index lists the base class reads, turning each group of per-input
 * indices into one vertex made of the looked-up values, with skin influences appended after vertex
 * data when a skin is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Syvoto.VisualStudio.ColladaNet.Skinning;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
    public class Polygons : PolygonPrimitive
    {
        public Polygons(XmlElement element, Mesh mesh, Skin skin)
            : base(element, mesh)
        {
            for (int i = 0; i < mCount; i++)
            {
                Polygon polygon = new Polygon();
                // Each vertex consumes mInputs.Size indices, so 12 indices with Size 3 give 4
                // vertices, and any remainder is dropped by integer division.
                for (int v = 0; v < mP[i].Count / mInputs.Size; v++)
                {
                    List<Object> elements = new List<Object>();
                    for (int k = 0; k < mInputs.Count; k++)
                    {
                        // With Size 3, vertex 2 and Offset 1, the index is read from position 7.
                        int index = mP[i][mInputs.Size * v + mInputs[k].Offset];
                        // An index at or beyond the source's item count is skipped, so that vertex
                        // ends up with fewer elements.
                        if (mInputs[k].Source.ItemCount > index)
                        {
                            elements.Add(mInputs[k][index]);
                            if (skin != null
                              && mInputs[k].Semantic == InputSemantic.VERTEX)
                            {
                                elements.AddRange(
                                    skin.VertexWeights.Vertices[index].Influences.ToArray());
                            }
                        }
                    }
                    polygon.Vertices.Add(new Vertex(elements));
                }
                mPolygons.Add(polygon);
            }
        }

        /// <summary>
        /// Saving-side preparation is handed to the shared polygon routine.
        /// </summary>
        public override void Presave()
        {
            PresavePolygons();
        }
    }
}
