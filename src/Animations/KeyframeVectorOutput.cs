using Syvoto.VisualStudio.ColladaNet.Geometry;
using DirectX = Microsoft.DirectX;



namespace Syvoto.VisualStudio.ColladaNet.Animations {
    /// <summary>
    /// A <see cref="T:KeyframeOutput"/> implementation for 
    /// <see cref="T:DirectX.Vector3"/>.
    /// </summary>
    public class KeyframeVectorOutput : KeyframeOutput {
        #region Members
        private DirectX.Vector3 mVector;

        /// <summary>
        /// Gets or sets the vector of the <see cref="T:KeyframeVectorOutput"/> 
        /// instance.
        /// </summary>
        /// <value>The vector.</value>
        public DirectX.Vector3 Vector {
            // Vector3 is a struct, so this returns a copy. To change one axis, assign a whole new
            // vector.
            get { return mVector; }
            set { mVector = value; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:KeyframeVectorOutput"/>
        /// class.
        /// </summary>
        /// <param name="x">The value on the X-axis.</param>
        /// <param name="y">The value on the Y-axis.</param>
        /// <param name="z">The value on the Z-axis.</param>
        public KeyframeVectorOutput(float x, float y, float z) {
            mVector = new DirectX.Vector3(x, y, z);
        }
        #endregion


        #region Methods
        /// <summary>
        /// Interpolates the instance and return a interpolated value.
        /// </summary>
        /// <param name="frame">The intermediary frame.</param>
        /// <param name="frame0">The first keyframe.</param>
        /// <param name="frame1">The second keyframe.</param>
        /// <param name="output1">The intermediary output to compare to this.</param>
        /// <param name="type">The <see cref="T:InterpolationType"/> to use.</param>
        /// <returns>A new KeyframeOutput instance.</returns>
        protected override KeyframeOutput Interpolate(
         float frame, float frame0, float frame1, KeyframeOutput output1,
         InterpolationType type) {
            // Both keyframes must be KeyframeVectorOutput instances. If output1 is any other type,
            // the 'as' cast yields null and reading kfv2.Vector below throws.
            KeyframeVectorOutput kfv1 = this, kfv2 = output1 as KeyframeVectorOutput;
            // Each axis is interpolated on its own against the same frame span, so the result is a
            // component-wise blend of the two vectors.
            float x = Interpolation.Interpolate(frame, frame0, kfv1.Vector.X, frame1, kfv2.Vector.X, type);
            float y = Interpolation.Interpolate(frame, frame0, kfv1.Vector.Y, frame1, kfv2.Vector.Y, type);
            float z = Interpolation.Interpolate(frame, frame0, kfv1.Vector.Z, frame1, kfv2.Vector.Z, type);

            // A new instance is returned, so neither keyframe is modified.
            return new KeyframeVectorOutput(x, y, z);
        }
        #endregion
    }
}
