using Syvoto.VisualStudio.ColladaNet.Images;
using System.Xml;



namespace Syvoto.VisualStudio.ColladaNet.Effects {
    /// <summary>
    /// A sub-type of <see cref="T:Effects.Parameter"/>.
    /// </summary>
    public class Surface : Parameter {
        #region Members
        private string mSurfaceType;
        private Image mImage;
        private string mFormat;

        /// <summary>
        /// Gets or sets the surface type of the <see cref="T:Surface"/> 
        /// instance.
        /// </summary>
        /// <value>The type.</value>
        public string SurfaceType {
            get { return mSurfaceType; }
            set { mSurfaceType = value; }
        }


        /// <summary>
        /// Gets or sets the image of the <see cref="T:Surface"/> 
        /// instance.
        /// </summary>
        /// <value>The image.</value>
        public Image Image {
            get { return mImage; }
            set { mImage = value; }
        }


        /// <summary>
        /// Gets or sets the format of the <see cref="T:Surface"/> 
        /// instance.
        /// </summary>
        /// <value>The format.</value>
        public string Format {
            get { return mFormat; }
            set { mFormat = value; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Surface"/> 
        /// class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        public Surface(XmlElement element, ParameterContainer container) :
         base(element, container) {
            // Expects a newparam whose first child element is a surface. Otherwise every field
            // stays null.
            if (element.HasChildNodes) {
                XmlElement surfaceElement = element.SelectSingleNode("*") as XmlElement;

                if (surfaceElement != null &&
                 string.Compare(surfaceElement.Name, "surface", true) == 0) {
                    // The type attribute is optional.
                    if (surfaceElement.HasAttribute("type"))
                        mSurfaceType = surfaceElement.Attributes["type"].Value;

                    foreach (XmlElement child in surfaceElement.SelectNodes("*")) {
                        // The init_from text is looked up among the document's images, so the
                        // container must reach a Document. A later init_from or format overwrites
                        // an earlier one.
                        if (string.Compare(child.Name, "init_from", true) == 0)
                            mImage = mContainer.Document.Images.Find(child.InnerText);
                        else if (string.Compare(child.Name, "format", true) == 0)
                            mFormat = child.InnerText;
                    }
                }
            }
        }
        #endregion
    }
}
