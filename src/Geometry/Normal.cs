using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Geometry {
    /// <summary>
    /// A sub-type of <see cref="T:Geometry.Position"/>.
    /// </summary>
    public class Normal : Position {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Normal"/> class.
        /// </summary>
        /// <param name="x">The value for the X-axis.</param>
        /// <param name="y">The value for the Y-axis.</param>
        /// <param name="z">The value for the Z-axis.</param>
        public Normal(float x, float y, float z) : base(x, y, z) {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="T:Normal"/> class.
        /// </summary>
        /// <param name="parameters">The constructing parameters.</param>
        public Normal(List<object> parameters) : base(parameters) {
        }


        /// <summary>
        /// Normalizes the <see cref="T:Normal"/> instance.
        /// </summary>
        public void Normalize() {
            // This changes the stored vector of this instance in place. Nothing is returned.
            mVector.Normalize();
        }
    }
}
