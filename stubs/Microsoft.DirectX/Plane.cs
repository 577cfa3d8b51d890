// Stands in for Managed DirectX 1.1 (Microsoft.DirectX.Plane): only the members ColladaNet calls.
namespace Microsoft.DirectX
{
	using Numerics = System.Numerics;

	/// <summary>
	/// A plane: the points p with Dot(Normal, p) + D = 0.
	/// </summary>
	public struct Plane
	{
		#region Public fields
		public float A;
		public float B;
		public float C;
		public float D;
		#endregion

		#region Public methods
		/// <summary>
		/// The plane through three points, its normal turned by their winding.
		/// </summary>
		public static Plane FromPoints( Vector3 point1, Vector3 point2, Vector3 point3 )
		{
			Numerics.Plane p = Numerics.Plane.CreateFromVertices( point1.ToNumerics(), point2.ToNumerics(), point3.ToNumerics() );
			Plane plane;
			plane.A = p.Normal.X;
			plane.B = p.Normal.Y;
			plane.C = p.Normal.Z;
			plane.D = p.D;
			return plane;
		}

		/// <summary>
		/// The point where the line through point1 and point2 meets the plane,
		/// or Vector3.Empty where the line is parallel to it.
		/// </summary>
		public static Vector3 IntersectLine( Plane plane, Vector3 point1, Vector3 point2 )
		{
			Numerics.Vector3 normal = new Numerics.Vector3( plane.A, plane.B, plane.C );
			Numerics.Vector3 p1 = point1.ToNumerics();
			Numerics.Vector3 direction = point2.ToNumerics() - p1;
			float denominator = Numerics.Vector3.Dot( normal, direction );

			if ( denominator == 0f )
				return Vector3.Empty;

			float t = -( Numerics.Vector3.Dot( normal, p1 ) + plane.D ) / denominator;
			return Vector3.FromNumerics( p1 + t * direction );
		}
		#endregion
	}
}
