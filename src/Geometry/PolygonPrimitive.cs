using Syvoto.VisualStudio.ColladaNet.Skinning;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	/// <summary>
	/// Base class for primitives that can be turned into a triangles primitive.
	/// </summary>
	public abstract class PolygonPrimitive : Primitive
	{
		public PolygonPrimitive()
		{
		}

		public PolygonPrimitive(XmlElement element, Mesh mesh)
			: base(element, mesh)
		{
		}

		/// <summary>
		/// Converts the polygons to a <see cref="T:Triangles"/> primitive that replaces this one's element.
		/// </summary>
		public virtual Triangles Triangulate()
		{
			// This constructor replaces the current element in the document, and the inputs are
			// shared with the result.
			Triangles triangles = new Triangles(mPrimitiveElement, mInputs);
			triangles.Material = Material;
			foreach (Polygon polygon in mPolygons)
			{
				// A polygon with n vertices gives n-2 triangles; for example, 5 vertices give 3. A
				// polygon with fewer than 3 vertices gives none.
				for (int i = 2; i < polygon.Vertices.Count; i++)
				{
					Polygon triangle = new Polygon();
					foreach (int index in GetTriangle(i))
					{
						triangle.Vertices.Add(new Vertex(polygon.Vertices[index]));
					}
					triangles.Polygons.Add(triangle);
				}
			}
			return triangles;
		}

		/// <summary>
		/// The indices in a polygon of the vertices of the triangle that ends at its i-th vertex:
		/// the first vertex with the pair before i.
		/// </summary>
		protected virtual int[] GetTriangle(int i)
		{
			return new int[] { 0, i - 1, i };
		}
	}
}
