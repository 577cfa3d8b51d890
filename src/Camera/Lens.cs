/*
 * Reads a camera lens from its XML element: the element's name chooses orthographic or
 * perspective, and known child elements fill the numeric settings. Any setting whose child is
 * absent stays 0, so callers cannot tell a missing value from an explicit zero.
 */
using System;
using System.Globalization;
using System.Xml;
using Microsoft.DirectX;

namespace Syvoto.VisualStudio.ColladaNet.Camera {
    /// <summary>
    /// Represents a Lens.
    /// </summary>
    public class Lens {
        /// <summary>
        /// Kept from construction; the parser here only reads from it.
        /// </summary>
        private XmlElement mLensElement;
        private LensType mLensType;
        private float mZNear;
        private float mZFar;
        private float mXFov;
        private float mYFov;
        private float mXMag;
        private float mYMag;
        private float mAspectRatio;

        public LensType LensType {
            get { return mLensType; }
            set { mLensType = value; }
        }
        public float ZNear {
            get { return mZNear; }
            set { mZNear = value; }
        }
        public float ZFar {
            get { return mZFar; }
            set { mZFar = value; }
        }
        public float XFov {
            get { return mXFov; }
            set { mXFov = value; }
        }
        public float YFov {
            get { return mYFov; }
            set { mYFov = value; }
        }
        public float XMag {
            get { return mXMag; }
            set { mXMag = value; }
        }
        public float YMag {
            get { return mYMag; }
            set { mYMag = value; }
        }
        public float AspectRatio {
            get { return mAspectRatio; }
            set { mAspectRatio = value; }
        }

        public Lens(XmlElement element) {
            mLensElement = element;
            // Any element name other than "orthographic", compared without case, yields
            // Perspective.
            if (String.Compare(element.Name, "orthographic", true) == 0) {
                mLensType = LensType.Orthographic;
            } else {
                mLensType = LensType.Perspective;
            }
            // Children with other names are skipped, and a repeated child overwrites the earlier
            // value.
            foreach (XmlElement childElement in element.SelectNodes("*")) {
                if (String.Compare(childElement.Name, "znear", true) == 0) {
                    // Invariant culture makes "0.1" parse the same under any locale; text that is
                    // not a number throws FormatException.
                    mZNear = float.Parse(childElement.InnerText, CultureInfo.InvariantCulture);
                } else if (String.Compare(childElement.Name, "zfar", true) == 0) {
                    mZFar = float.Parse(childElement.InnerText, CultureInfo.InvariantCulture);
                } else if (String.Compare(childElement.Name, "xfov", true) == 0) {
                    mXFov = float.Parse(childElement.InnerText, CultureInfo.InvariantCulture);
                } else if (String.Compare(childElement.Name, "yfov", true) == 0) {
                    mYFov = float.Parse(childElement.InnerText, CultureInfo.InvariantCulture);
                } else if (String.Compare(childElement.Name, "xmag", true) == 0) {
                    mXMag = float.Parse(childElement.InnerText, CultureInfo.InvariantCulture);
                } else if (String.Compare(childElement.Name, "ymag", true) == 0) {
                    mYMag = float.Parse(childElement.InnerText, CultureInfo.InvariantCulture);
                } else if (String.Compare(childElement.Name, "aspect_ratio", true) == 0) {
                    // The lowercase underscored element name is matched ignoring case, as with
                    // every other child.
                    mAspectRatio = float.Parse(childElement.InnerText, CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
