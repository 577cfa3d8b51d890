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
			Polygon polygon = new Polygon();
			for (int i = 0; i < mCount; i++)
			{
				for (int j = 0; j < mP[i].Count / mCount; j++)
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
						j++;
					}
					polygon.Vertices.Add(new Vertex(list));
				}
			}
			mPolygons.Add(polygon);
		}

		public override void Presave()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override Triangles Triangulate()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
	}
}
