using System;
using System.Drawing;
using System.Globalization;
using DirectX = Microsoft.DirectX;
using System.Xml;



namespace Syvoto.VisualStudio.ColladaNet.Effects {
    public class ColorInput : ChannelInput {
        
        #region Members
        private float mRed;
        private float mGreen;
        private float mBlue;
        private float mAlpha;

        /// <summary>
        /// Gets or sets the red value of the <see cref="T:ColorInput"/> instance.
        /// </summary>
        /// <value>The red value.</value>
        public float Red {
            get { return mRed; }
            set { mRed = value; }
        }


        /// <summary>
        /// Gets or sets the green value of the <see cref="T:ColorInput"/> instance.
        /// </summary>
        /// <value>The green value.</value>
        public float Green {
            get { return mGreen; }
            set { mGreen = value; }
        }


        /// <summary>
        /// Gets or sets the blue value of the <see cref="T:ColorInput"/> instance.
        /// </summary>
        /// <value>The blue value.</value>
        public float Blue {
            get { return mBlue; }
            set { mBlue = value; }
        }


        /// <summary>
        /// Gets or sets the alpha value of the <see cref="T:ColorInput"/> instance.
        /// </summary>
        /// <value>The alpha value.</value>
        public float Alpha {
            get { return mAlpha; }
            set { mAlpha = value; }
        }


        /// <summary>
        /// Gets the color of the <see cref="T:ColorInput"/> instance.
        /// </summary>
        /// <value>The color.</value>
        public Color Color {
            // Components are expected in 0..1. They are scaled by 255 and truncated, so 0.5 gives
            // 127. Color.FromArgb throws ArgumentException outside 0..255, so a component of 1.01
            // (257) or below 0 throws.
            get {
                return Color.FromArgb(
                    (int)(mAlpha * 255),
                    (int)(mRed * 255),
                    (int)(mGreen * 255),
                    (int)(mBlue * 255));
            }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ColorInput"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        public ColorInput(XmlElement element) : base(element) {
            // Only an element named "color", ignoring case, is parsed. Any other leaves all four
            // components at 0, which is a fully transparent black.
            if (string.Compare(element.Name, "color", true) == 0) {
                // Values are separated by spaces only.
                string[] values = element.InnerText.Split(" ".ToCharArray(),
                 StringSplitOptions.RemoveEmptyEntries);

                // With fewer than four values, all four components stay 0. Values past the fourth
                // are ignored.
                if (values.Length >= 4) {
                    mRed = float.Parse(values[0], CultureInfo.InvariantCulture);
                    mGreen = float.Parse(values[1], CultureInfo.InvariantCulture);
                    mBlue = float.Parse(values[2], CultureInfo.InvariantCulture);
                    mAlpha = float.Parse(values[3], CultureInfo.InvariantCulture);
                }
            }
        }
        #endregion
    }
}
