/*
 * Reads and creates a rotate transformation made of an axis X, Y, Z and an angle W. One
 * constructor parses existing element text; the other writes a new rotate element with sid
 * "rotate" at the front of a node's children.
 */
using System;
using System.Globalization;
using System.Xml;
using Microsoft.DirectX;

namespace Syvoto.VisualStudio.ColladaNet.Scene {
    /// <summary>
    /// Represents a rotation transformation.
    /// </summary>
    public class RotationTransformation : Transformation {
        protected float mX;
        protected float mY;
        protected float mZ;
        private float mW;

        public float X {
            get { return mX; }
            set { mX = value; }
        }
        public float Y {
            get { return mY; }
            set { mY = value; }
        }
        public float Z {
            get { return mZ; }
            set { mZ = value; }
        }
        public float W {
            get { return mW; }
            set { mW = value; }
        }

        public RotationTransformation(XmlElement element) : base(element) {
            // A null separator splits on any whitespace, and empty pieces are discarded.
            string[] strs = element.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // Anything other than exactly four numbers leaves all four values at 0.
            if (strs.Length == 4) {
                mX = float.Parse(strs[0], CultureInfo.InvariantCulture);
                mY = float.Parse(strs[1], CultureInfo.InvariantCulture);
                mZ = float.Parse(strs[2], CultureInfo.InvariantCulture);
                mW = float.Parse(strs[3], CultureInfo.InvariantCulture);
            }
        }

        public RotationTransformation(Node node, float x, float y, float z, float angle) {
            mX = x;
            mY = y;
            mZ = z;
            mW = angle;
            mSid = "rotate";
            mXmlElement = node.XmlElement.OwnerDocument.CreateElement("rotate", node.XmlElement.NamespaceURI);
            // Prepending places the rotation before the node's existing children.
            node.XmlElement.PrependChild(mXmlElement);
            mXmlElement.SetAttribute("sid", mSid);
            // Invariant culture writes a decimal point under any locale.
            mXmlElement.InnerText = String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", x, y, z, angle);
        }
    }
}
