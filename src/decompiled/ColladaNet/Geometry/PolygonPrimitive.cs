using Syvoto.VisualStudio.ColladaNet.Skinning;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	public abstract class PolygonPrimitive : Primitive
	{
		public PolygonPrimitive()
		{
		}

		public PolygonPrimitive(XmlElement element, Mesh mesh)
			: base(element, mesh)
		{
		}

		public abstract Triangles Triangulate();
	}
}
