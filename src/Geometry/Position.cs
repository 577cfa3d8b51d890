using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	/// <summary>
	/// A three dimensioned position, the value of a POSITION input.
	/// </summary>
	public class Position
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Position"/> class.
		/// </summary>
		/// <param name="x">The value for the X-axis.</param>
		/// <param name="y">The value for the Y-axis.</param>
		/// <param name="z">The value for the Z-axis.</param>
		public Position( float x, float y, float z )
		{
			mVector = new Microsoft.DirectX.Vector3( x, y, z );
			mIndex = -1;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Position"/> class.
		/// </summary>
		/// <param name="parameters">The accessor's three floats.</param>
		public Position( List<object> parameters )
		{
			mIndex = -1;

			if ( parameters != null && parameters.Count >= 3 )
				mVector = new Microsoft.DirectX.Vector3( ( float )parameters[ 0 ], ( float )parameters[ 1 ], ( float )parameters[ 2 ] );
		}
		#endregion

		#region Public properties
		public float X
		{
			get
			{
				return mVector.X;
			}
			set
			{
				mVector.X = value;
			}
		}

		public float Y
		{
			get
			{
				return mVector.Y;
			}
			set
			{
				mVector.Y = value;
			}
		}

		public float Z
		{
			get
			{
				return mVector.Z;
			}
			set
			{
				mVector.Z = value;
			}
		}

		public Microsoft.DirectX.Vector3 Vector
		{
			get
			{
				return mVector;
			}
			set
			{
				mVector = value;
			}
		}

		/// <summary>
		/// Gets or sets the index of the <see cref="T:Position"/> in its source, -1 until a save gives it one.
		/// </summary>
		public int Index
		{
			get
			{
				return mIndex;
			}
			set
			{
				mIndex = value;
			}
		}

		/// <summary>
		/// Gets the three floats of the <see cref="T:Position"/>.
		/// </summary>
		public float[] Elements
		{
			get
			{
				return new float[ 3 ] { X, Y, Z };
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Gets a value indicating whether the <see cref="T:Position"/> equals another by comparing their values.
		/// </summary>
		public bool Equals( Position p )
		{
			return p != null && mVector.Equals( p.Vector );
		}
		#endregion

		#region Protected instance variables
		protected Microsoft.DirectX.Vector3 mVector;
		protected int mIndex;
		#endregion
	}
}
