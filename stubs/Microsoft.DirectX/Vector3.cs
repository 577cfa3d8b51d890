// Stands in for Managed DirectX 1.1 (Microsoft.DirectX.Vector3): only the members ColladaNet calls,
// handing the math on to System.Numerics.
namespace Microsoft.DirectX
{
	using Numerics = System.Numerics;

	/// <summary>
	/// A three component vector.
	/// </summary>
	public struct Vector3
	{
		#region Public fields
		public float X;
		public float Y;
		public float Z;
		#endregion

		#region Constructor
		public Vector3( float x, float y, float z )
		{
			X = x;
			Y = y;
			Z = z;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets the vector whose components are all zero.
		/// </summary>
		public static Vector3 Empty
		{
			get { return new Vector3( 0f, 0f, 0f ); }
		}
		#endregion

		#region Public methods
		public static float Dot( Vector3 left, Vector3 right )
		{
			return Numerics.Vector3.Dot( left.ToNumerics(), right.ToNumerics() );
		}

		public static Vector3 Cross( Vector3 left, Vector3 right )
		{
			return FromNumerics( Numerics.Vector3.Cross( left.ToNumerics(), right.ToNumerics() ) );
		}

		public static float Length( Vector3 source )
		{
			return source.ToNumerics().Length();
		}

		/// <summary>
		/// Adds another vector to this one.
		/// </summary>
		public void Add( Vector3 source )
		{
			this = this + source;
		}

		/// <summary>
		/// Scales this vector to unit length.
		/// </summary>
		public void Normalize()
		{
			this = FromNumerics( Numerics.Vector3.Normalize( ToNumerics() ) );
		}

		public static Vector3 operator +( Vector3 left, Vector3 right )
		{
			return new Vector3( left.X + right.X, left.Y + right.Y, left.Z + right.Z );
		}

		public static Vector3 operator -( Vector3 left, Vector3 right )
		{
			return new Vector3( left.X - right.X, left.Y - right.Y, left.Z - right.Z );
		}

		public override bool Equals( object obj )
		{
			return obj is Vector3 && ToNumerics().Equals( ( ( Vector3 )obj ).ToNumerics() );
		}

		public override int GetHashCode()
		{
			return ToNumerics().GetHashCode();
		}

		public override string ToString()
		{
			return ToNumerics().ToString();
		}
		#endregion

		#region Internal methods
		internal Numerics.Vector3 ToNumerics()
		{
			return new Numerics.Vector3( X, Y, Z );
		}

		internal static Vector3 FromNumerics( Numerics.Vector3 v )
		{
			return new Vector3( v.X, v.Y, v.Z );
		}
		#endregion
	}
}
