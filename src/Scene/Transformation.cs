using System;
using System.Xml;



namespace Syvoto.VisualStudio.ColladaNet.Scene {
    /// <summary>
    /// The base of the transformations of a <see cref="T:Node"/>.
    /// </summary>
    public abstract class Transformation {
        #region Members
        protected string mSid;              //  The transformation sid.
        protected XmlElement mXmlElement;   //  The xml element.


        /// <summary>
        /// Gets or sets the sid of the <see cref="T:Transformation"/> instance.
        /// </summary>
        /// <value>The sid.</value>
        public string Sid {
            get { return mSid; }
            set { mSid = value; }
        }


        /// <summary>
        /// Gets the xml element of the <see cref="T:Transformation"/> instance.
        /// </summary>
        /// <value>The xml element.</value>
        public XmlElement XmlElement {
            get { return mXmlElement; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Transformation"/> class.
        /// </summary>
        protected Transformation() {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="T:Transformation"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        protected Transformation(XmlElement element) {
            mXmlElement = element;

            if (element.HasAttribute("sid"))
                mSid = element.Attributes["sid"].Value;
        }
        #endregion
    }
}
