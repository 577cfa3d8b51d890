/*
 * Abstract base for line primitives; it passes all parsing to Primitive and adds nothing.
 */
using Syvoto.VisualStudio.ColladaNet.Skinning;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	public abstract class LinePrimitive : Primitive
	{
		public LinePrimitive(XmlElement element, Mesh mesh)
			: base(element, mesh)
		{
		}
	}
}
