using Syvoto.VisualStudio.ColladaNet;
using Syvoto.VisualStudio.ColladaNet.Effects;
using System.Xml;



namespace Syvoto.VisualStudio.ColladaNet.Materials {
    /// <summary>
    /// A material read from a COLLADA material element and linked to its effect through an
    /// instance_effect url.
    /// </summary>
    public class Material {
        #region Members
        private string mId;            //  The material id.
        private string mName;          //  The material name.
        private Effect mEffect;        //  The effect instance.


        /// <summary>
        /// Gets or sets the id of the <see cref="T:Material"/> instance.
        /// </summary>
        /// <value>The id.</value>
        public string Id {
            get { return mId; }
            set { mId = value; }
        }


        /// <summary>
        /// Gets or sets the name of the <see cref="T:Material"/> instance.
        /// </summary>
        /// <value>The name.</value>
        public string Name {
            get { return mName; }
            set { mName = value; }
        }


        /// <summary>
        /// Gets or sets the effect link of the <see cref="T:Material"/> 
        /// instance.
        /// </summary>
        /// <value>The effect link.</value>
        public Effect Effect {
            get { return mEffect; }
            set { mEffect = value; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Material"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        public Material(XmlElement element, ColladaDocument document) {
            // Id and Name stay null when the attributes are absent.
            if (element.HasAttribute("id")) {
                mId = element.Attributes["id"].Value;
            }

            if (element.HasAttribute("name")) {
                mName = element.Attributes["name"].Value;
            }

            // GetElementsByTagName searches all descendants, not only direct children. If several
            // instance_effect elements carry a url, the last one wins.
            foreach (XmlElement child in element.GetElementsByTagName("instance_effect")) {
                if (child.HasAttribute("url")) {
                    // The url attribute value is passed to Find exactly as written. The document
                    // must be non-null whenever such an element exists.
                    mEffect = document.Effects.Find(child.Attributes["url"].Value);
                }
            }
        }


        /// <summary>
        /// Occurs just before the document is saved to a file.
        /// </summary>
        public void Presave() {
        }
        #endregion
    }
}
