using Syvoto.VisualStudio.ColladaNet.Skinning;
using System.Collections.Generic;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	/// <summary>
	/// Reads one p element per strip and splits its vertices by the inputs' stride, the same way
	/// Polygons does.
	/// </summary>
	public class Tristrips : PolygonPrimitive
	{
		public Tristrips(XmlElement element, Mesh mesh, Skin skin)
			: base(element, mesh)
		{
			for (int i = 0; i < mCount; i++)
			{
				Polygon polygon = new Polygon();
				for (int j = 0; j < mP[i].Count / mInputs.Size; j++)
				{
					List<object> values = new List<object>();
					for (int k = 0; k < mInputs.Count; k++)
					{
						int index = mP[i][mInputs.Size * j + mInputs[k].Offset];
						if (mInputs[k].Source.ItemCount > index)
						{
							values.Add(mInputs[k][index]);
							if (skin != null && mInputs[k].Semantic == InputSemantic.VERTEX)
							{
								values.AddRange(skin.VertexWeights.Vertices[index].Influences.ToArray());
							}
						}
					}
					polygon.Vertices.Add(new Vertex(values));
				}
				mPolygons.Add(polygon);
			}
		}

		public override void Presave()
		{
			PresavePolygons();
		}

		/// <summary>
		/// The indices in a strip of the vertices of the triangle that ends at its i-th vertex;
		/// every second triangle is turned to keep the strip's winding.
		/// </summary>
		protected override int[] GetTriangle(int i)
		{
			// Odd steps swap the first two indices. For example, i=2 gives (0,1,2), i=3 gives
			// (2,1,3) and i=4 gives (2,3,4).
			if (i % 2 == 0)
			{
				return new int[] { i - 2, i - 1, i };
			}
			return new int[] { i - 1, i - 2, i };
		}
	}
}
