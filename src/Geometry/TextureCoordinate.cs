using System;
using System.Collections.Generic;



namespace Syvoto.VisualStudio.ColladaNet.Geometry {
    /// <summary>
    /// Two or three dimensioned texture-coordinate.
    /// </summary>
    public class TextureCoordinate {
        #region Members
        private int mDimensionCount;
        private float mU;
        private float mV;
        private float mW;
        protected int mIndex;

        /// <summary>
        /// Gets or sets the dimension count of the <see cref="T:TextureCoordinate"/> 
        /// instance.
        /// </summary>
        /// <value>The dimension count.</value>
        public int DimensionCount {
            get { return mDimensionCount; }
            set { mDimensionCount = value; }
        }


        /// <summary>
        /// Gets or sets the U-value of the <see cref="T:TextureCoordinate"/> 
        /// instance.
        /// </summary>
        /// <value>The U-value.</value>
        public float U {
            get { return mU; }
            set { mU = value; }
        }


        /// <summary>
        /// Gets or sets the V-value of the <see cref="T:TextureCoordinate"/> 
        /// instance.
        /// </summary>
        /// <value>The V-value.</value>
        public float V {
            get { return mV; }
            set { mV = value; }
        }


        /// <summary>
        /// Gets or sets the W-value of the <see cref="T:TextureCoordinate"/> 
        /// instance.
        /// </summary>
        /// <value>The W-value.</value>
        public float W {
            get { return mW; }
            set { mW = value; }
        }


        /// <summary>
        /// Gets the elements of the <see cref="T:TextureCoordinate"/> 
        /// instance.
        /// </summary>
        /// <value>The vector elements.</value>
        public float[] Elements {
            get {
                // Any count other than 2 yields three elements, including 0 from a short parameter
                // list.
                if (mDimensionCount == 2) {
                    return new float[2] {
						U,V	};
                } else {
                    return new float[3] {
						U,V,W
					};
                }
            }
        }


        /// <summary>
        /// Gets or sets the index of the <see cref="T:TextureCoordinate"/> 
        /// instance.
        /// </summary>
        /// <value>The index.</value>
        public int Index {
            get { return mIndex; }
            set { mIndex = value; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:TextureCoordinate"/> 
        /// class.
        /// </summary>
        /// <param name="u">The U-value.</param>
        /// <param name="v">The V-value.</param>
        private TextureCoordinate(float u, float v) {
            mU = u; mV = v;
            // W is set to 0 so that Equals and a later change of DimensionCount see a defined
            // value.
            mW = 0;
            mIndex = -1;
            mDimensionCount = 2;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="T:TextureCoordinate"/> 
        /// class.
        /// </summary>
        /// <param name="u">The U-value.</param>
        /// <param name="v">The V-value.</param>
        /// <param name="w">The W-value.</param>
        private TextureCoordinate(float u, float v, float w) {
            mU = u; mV = v; mW = w;
            mIndex = -1;
            mDimensionCount = 3;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="T:TextureCoordinate"/> 
        /// class.
        /// </summary>
        /// <param name="parameters">The constructing parameters.</param>
        public TextureCoordinate(List<object> parameters) {
            mIndex = -1;
            // With a null list or fewer than two values, U, V and W stay 0 and DimensionCount
            // stays 0.
            if (parameters != null && parameters.Count >= 2) {
                mDimensionCount = 2;

                // Entries must be boxed floats. A boxed double or int throws InvalidCastException
                // when unboxed.
                mU = (float)parameters[0];
                mV = (float)parameters[1];

                // Values after the third are ignored.
                if (parameters.Count >= 3) {
                    mDimensionCount = 3;
                    mW = (float)parameters[2];
                }
            }
        }


        /// <summary>
        /// Gets a value indicating whether the specified <see cref="T:TextureCoordinate"/> 
        /// equals another by comparing their values.
        /// </summary>
        /// <param name="t">The TextureCoordinate instance.</param>
        /// <returns>
        /// 	<c>true</c> if this instance equals; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(TextureCoordinate t) {
            // W is compared even for two-dimensional coordinates, and those keep W at 0. So a 2D
            // (u, v) equals a 3D (u, v, 0). DimensionCount and Index are not compared. Floats are
            // compared exactly, so NaN never matches.
            if (t != null && U == t.U && V == t.V && W == t.W)
                return true;
            return false;
        }
        #endregion
    }
}
