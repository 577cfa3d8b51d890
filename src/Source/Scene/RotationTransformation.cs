using System;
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
            string[] strs = element.InnerText.Split(" ".ToCharArray());
            if (strs.Length == 4) {
                mX = float.Parse(strs[0]);
                mY = float.Parse(strs[1]);
                mZ = float.Parse(strs[2]);
                mW = float.Parse(strs[3]);
            }
        }

        public RotationTransformation(Node node, float x, float y, float z, float angle) {
            mX = x;
            mY = y;
            mZ = z;
            mW = angle;
            mSid = "rotate";
            mXmlElement = node.XmlElement.OwnerDocument.CreateElement("rotate", node.XmlElement.NamespaceURI);
            node.XmlElement.PrependChild(mXmlElement);
            mXmlElement.SetAttribute("sid", mSid);
            mXmlElement.InnerText = x + " " + y + " " + z + " " + angle;
        }
    }
}
