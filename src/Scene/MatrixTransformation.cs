/*
 * A matrix transformation. It either parses 16 whitespace-separated invariant-culture numbers from
 * an element, or takes a Matrix and inserts a new matrix element with sid "transform" as the node
 * element's first child.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Scene
{
	public class MatrixTransformation : Transformation
	{
		private Matrix mMatrix;

		public Matrix Matrix
		{
			get
			{
				return mMatrix;
			}
			set
			{
				mMatrix = value;
			}
		}

		public MatrixTransformation(XmlElement element)
			: base(element)
		{
			string[] values = element.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			// Any other number of values leaves Matrix null.
			if (values.Length != 16)
			{
				return;
			}
			float[] elements = new float[16];
			for (int i = 0; i < 16; i++)
			{
				elements[i] = float.Parse(values[i], CultureInfo.InvariantCulture);
			}
			mMatrix = new Matrix(elements);
		}

		public MatrixTransformation(Node node, Matrix m)
		{
			mMatrix = m;
			mSid = "transform";
			mXmlElement = node.XmlElement.OwnerDocument.CreateElement("matrix", node.XmlElement.NamespaceURI);
			node.XmlElement.PrependChild(mXmlElement);
			mXmlElement.SetAttribute("sid", mSid);
			// The element text comes from Matrix.ToString, in the same row-major order that the
			// parser reads.
			mXmlElement.InnerText = m.ToString();
		}
	}
}
