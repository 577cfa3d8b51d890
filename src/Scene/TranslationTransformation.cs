using System;
using System.Globalization;
using System.Xml;



namespace Syvoto.VisualStudio.ColladaNet.Scene {
    /// <summary>
    /// A <see cref="T:Transformation"/> implementation for translation.
    /// </summary>
    public class TranslationTransformation : Transformation {
        #region Members
        protected float mX; //  The x-translation.
        protected float mY; //  The y-translation.
        protected float mZ; //  The z-translation.


        /// <summary>
        /// Gets or sets the x-translation.
        /// </summary>
        /// <value>The x-translation.</value>
        public float X {
            get { return mX; }
            set { mX = value; }
        }


        /// <summary>
        /// Gets or sets the y-translation.
        /// </summary>
        /// <value>The y-translation.</value>
        public float Y {
            get { return mY; }
            set { mY = value; }
        }


        /// <summary>
        /// Gets or sets the z-translation.
        /// </summary>
        /// <value>The z-translation.</value>
        public float Z {
            get { return mZ; }
            set { mZ = value; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:TranslationTransformation"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        public TranslationTransformation(XmlElement element) : base(element) {
            // A null separator splits on any whitespace. RemoveEmptyEntries absorbs newlines and
            // repeated spaces.
            string[] values = element.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

            // Any count other than three leaves the translation at zero without an error.
            if (values.Length == 3) {
                // Parsing uses the invariant culture, so '.' is the decimal mark. A value that is
                // not a number throws FormatException.
                mX = float.Parse(values[0], CultureInfo.InvariantCulture);
                mY = float.Parse(values[1], CultureInfo.InvariantCulture);
                mZ = float.Parse(values[2], CultureInfo.InvariantCulture);
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="T:TranslationTransformation"/> class.
        /// </summary>
        /// <param name="node">The parent node.</param>
        public TranslationTransformation(Node node, float x, float y, float z) {
            mX = x;
            mY = y;
            mZ = z;

            mSid = "translate";
            mXmlElement = node.XmlElement.OwnerDocument.CreateElement("translate", node.XmlElement.NamespaceURI);
            node.XmlElement.PrependChild(mXmlElement);

            // Give the new translation element an 'sid' attribute
            mXmlElement.SetAttribute("sid", mSid);

            // Set the translation values
            mXmlElement.InnerText = String.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x, y, z);
        }
        #endregion
    }
}
