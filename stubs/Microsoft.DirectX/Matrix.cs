// Stands in for Managed DirectX 1.1 (Microsoft.DirectX.Matrix): only the members ColladaNet calls,
// handing the math on to System.Numerics, which shares DirectX's row-vector convention
// (a point is a row vector times the matrix, translation sits in M41..M43).
namespace Microsoft.DirectX
{
	using System.Runtime.CompilerServices;
	using Numerics = System.Numerics;

	/// <summary>
	/// A 4x4 matrix, laid out as System.Numerics.Matrix4x4.
	/// </summary>
	public struct Matrix
	{
		#region Public fields
		public float M11, M12, M13, M14;
		public float M21, M22, M23, M24;
		public float M31, M32, M33, M34;
		public float M41, M42, M43, M44;
		#endregion

		#region Public properties
		public static Matrix Identity
		{
			get { return FromNumerics( Numerics.Matrix4x4.Identity ); }
		}
		#endregion

		#region Public methods
		public static Matrix Translation( float x, float y, float z )
		{
			return FromNumerics( Numerics.Matrix4x4.CreateTranslation( x, y, z ) );
		}

		public static Matrix Scaling( float x, float y, float z )
		{
			return FromNumerics( Numerics.Matrix4x4.CreateScale( x, y, z ) );
		}

		/// <summary>
		/// Rotates by angle radians about axis.
		/// </summary>
		public static Matrix RotationAxis( Vector3 axis, float angle )
		{
			return FromNumerics( Numerics.Matrix4x4.CreateFromAxisAngle( Numerics.Vector3.Normalize( axis.ToNumerics() ), angle ) );
		}

		/// <summary>
		/// The product of left and right: a point transformed by it is transformed by left, then by right.
		/// </summary>
		public static Matrix Multiply( Matrix left, Matrix right )
		{
			return FromNumerics( Numerics.Matrix4x4.Multiply( ToNumerics( left ), ToNumerics( right ) ) );
		}

		public static Matrix operator *( Matrix left, Matrix right )
		{
			return Multiply( left, right );
		}
		#endregion

		#region Private methods
		private static Numerics.Matrix4x4 ToNumerics( Matrix m )
		{
			return Unsafe.As<Matrix, Numerics.Matrix4x4>( ref m );
		}

		private static Matrix FromNumerics( Numerics.Matrix4x4 m )
		{
			return Unsafe.As<Numerics.Matrix4x4, Matrix>( ref m );
		}
		#endregion
	}
}
