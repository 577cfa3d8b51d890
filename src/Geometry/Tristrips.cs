using Syvoto.VisualStudio.ColladaNet.Skinning;
using System.Collections.Generic;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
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
					List<object> list = new List<object>();
					int num = 0;
					while (num < mInputs.Count)
					{
						int num2 = mP[i][mInputs.Size * j + mInputs[num].Offset];
						if (mInputs[num].Source.ItemCount > num2)
						{
							list.Add(mInputs[num][num2]);
							if (skin != null && mInputs[num].Semantic == InputSemantic.VERTEX)
							{
								list.AddRange(skin.VertexWeights.Vertices[num2].Influences.ToArray());
							}
						}
						num++;
					}
					polygon.Vertices.Add(new Vertex(list));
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
			if (i % 2 == 0)
			{
				return new int[] { i - 2, i - 1, i };
			}
			return new int[] { i - 1, i - 2, i };
		}
	}
}
