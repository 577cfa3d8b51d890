using DirectX = Microsoft.DirectX;
using D3D = Microsoft.DirectX.Direct3D;
using System.Xml;



namespace Syvoto.VisualStudio.ColladaNet.Images {
    /// <summary>
    /// Image holds the id, name, depth and filename read from an image element. Only the filename
    /// is written back on save.
    /// </summary>
    public class Image {
        #region Members
        private XmlElement mImageElement;
        private string mId;      //  The image id.
        private string mName;    //  The image name.
        private int mDepth;      //  The image depth.
        private string mFilename;//  The image filename.


        /// <summary>
        /// Gets or sets the id of the <see cref="T:Image"/> instance.
        /// </summary>
        /// <value>The id.</value>
        public string Id {
            get { return mId; }
            set { mId = value; }
        }


        /// <summary>
        /// Gets or sets the name of the <see cref="T:Image"/> instance.
        /// </summary>
        /// <value>The name.</value>
        public string Name {
            get { return mName; }
            set { mName = value; }
        }


        /// <summary>
        /// Gets or sets the depth of the <see cref="T:Image"/> instance.
        /// </summary>
        /// <value>The depth.</value>
        public int Depth {
            get { return mDepth; }
            set { mDepth = value; }
        }


        /// <summary>
        /// Gets or sets the filename of the <see cref="T:Image"/> instance.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename {
            get { return mFilename; }
            set { mFilename = value; }
        }
        #endregion


        #region Constructors
        public Image(XmlElement element) {
            if (element.HasAttribute("id")) {
                mId = element.Attributes["id"].Value;
            }

            if (element.HasAttribute("name")) {
                mName = element.Attributes["name"].Value;
            }

            if (element.HasAttribute("depth")) {
                // int.Parse uses the current culture. A depth that is not an integer throws, and
                // the image fails to load.
                mDepth = int.Parse(element.Attributes["depth"].Value);
            }

            // Only direct children are checked, and their names are compared ignoring case. If
            // several init_from children exist, the last one sets the filename.
            foreach (XmlElement child in element.SelectNodes("*")) {
                if (string.Compare(child.Name, "init_from", true) == 0)
                    mFilename = child.InnerText;
            }
            mImageElement = element;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Occurs just before the document is saved to a file.
        /// </summary>
        internal void Presave() {
            // Every init_from child receives the current filename. Changes to Id, Name and Depth
            // are kept in memory only and never reach the element.
            if (mImageElement != null) {
                foreach (XmlElement child in mImageElement.SelectNodes("*")) {
                    if (string.Compare(child.Name, "init_from", true) == 0)
                        child.InnerText = mFilename;
                }
            }
        }
        #endregion
    }
}
