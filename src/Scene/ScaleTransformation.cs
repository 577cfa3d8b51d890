using System;
using System.Globalization;
using System.Xml;



namespace Syvoto.VisualStudio.ColladaNet.Scene {
    /// <summary>
    /// A <see cref="T:Transformation"/> implementation for scaling.
    /// </summary>
    public class ScaleTransformation : Transformation {
        #region Members
        protected float mX; //  The x-scale.
        protected float mY; //  The y-scale.
        protected float mZ; //  The z-scale.


        /// <summary>
        /// Gets or sets the x-scale.
        /// </summary>
        /// <value>The x-scale.</value>
        public float X {
            get { return mX; }
            set { mX = value; }
        }


        /// <summary>
        /// Gets or sets the y-scale.
        /// </summary>
        /// <value>The y-scale.</value>
        public float Y {
            get { return mY; }
            set { mY = value; }
        }


        /// <summary>
        /// Gets or sets the z-scale.
        /// </summary>
        /// <value>The z-scale.</value>
        public float Z {
            get { return mZ; }
            set { mZ = value; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ScaleTransformation"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        public ScaleTransformation(XmlElement element) : base(element) {
            // A null separator splits on any whitespace. RemoveEmptyEntries absorbs newlines and
            // repeated spaces.
            string[] values = element.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

            // Any count other than three leaves all factors at 0, not 1. Such an element then
            // collapses the node's matrix and zeroes GetScale.
            if (values.Length == 3) {
                // Parsing uses the invariant culture. A value that is not a number throws
                // FormatException.
                mX = float.Parse(values[0], CultureInfo.InvariantCulture);
                mY = float.Parse(values[1], CultureInfo.InvariantCulture);
                mZ = float.Parse(values[2], CultureInfo.InvariantCulture);
            }
        }
        #endregion
    }
}
