using System;
using System.Collections.Generic;
using Syvoto.VisualStudio.ColladaNet.Skinning;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	/// <summary>
	/// A polygon, line or strip of a <see cref="T:Primitive"/>: its vertices in order.
	/// </summary>
	public class Polygon
	{
		#region Constructor
		public Polygon()
		{
			mVertices = new List<Vertex>();
			mAdjacentPolygons = new List<Polygon>();
		}
		#endregion

		#region Public properties
		public List<Vertex> Vertices
		{
			get
			{
				return mVertices;
			}
		}

		/// <summary>
		/// Gets the polygons that share an edge with this one, as the last <see cref="M:GenerateAdjacency"/> found them.
		/// </summary>
		public List<Polygon> AdjacentPolygons
		{
			get
			{
				return mAdjacentPolygons;
			}
		}

		/// <summary>
		/// Gets the unit face normal of the first three positions.
		/// </summary>
		public Microsoft.DirectX.Vector3 Normal
		{
			get
			{
				Microsoft.DirectX.Vector3 p0 = mVertices[ 0 ].Positions[ 0 ].Vector;
				Microsoft.DirectX.Vector3 normal = Microsoft.DirectX.Vector3.Cross(
					mVertices[ 1 ].Positions[ 0 ].Vector - p0,
					mVertices[ 2 ].Positions[ 0 ].Vector - p0 );
				normal.Normalize();
				return normal;
			}
		}

		/// <summary>
		/// Gets the distinct names of the joints that influence the vertices.
		/// </summary>
		public List<string> BoneNames
		{
			get
			{
				List<string> names = new List<string>();

				foreach ( Vertex vertex in mVertices )
				{
					foreach ( Influence influence in vertex.Influences )
					{
						if ( !names.Contains( influence.Joint.Name ) )
							names.Add( influence.Joint.Name );
					}
				}

				return names;
			}
		}

		/// <summary>
		/// Gets a key that is equal for polygons with the same bone set.
		/// </summary>
		public string BoneNamesString
		{
			get
			{
				List<string> names = BoneNames;
				names.Sort( StringComparer.Ordinal );
				return String.Join( ";", names.ToArray() );
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Gets the mean of the vertex positions.
		/// </summary>
		public Microsoft.DirectX.Vector3 GetCenterPoint()
		{
			Microsoft.DirectX.Vector3 sum = Microsoft.DirectX.Vector3.Empty;

			foreach ( Vertex vertex in mVertices )
				sum.Add( vertex.Positions[ 0 ].Vector );

			return new Microsoft.DirectX.Vector3( sum.X / mVertices.Count, sum.Y / mVertices.Count, sum.Z / mVertices.Count );
		}

		/// <summary>
		/// Finds, for each edge between consecutive vertices, the polygon of the mesh that shares it.
		/// </summary>
		/// <param name="mesh">The mesh holding this polygon.</param>
		public void GenerateAdjacency( Mesh mesh )
		{
			mAdjacentPolygons.Clear();

			for ( int i = 0; i < mVertices.Count; i++ )
			{
				Edge edge = new Edge( mVertices[ i ].Positions[ 0 ], mVertices[ ( i + 1 ) % mVertices.Count ].Positions[ 0 ] );
				Polygon adjacentPolygon = mesh.FindAdjacentPolygon( this, edge );

				if ( adjacentPolygon != null && !mAdjacentPolygons.Contains( adjacentPolygon ) )
					mAdjacentPolygons.Add( adjacentPolygon );
			}
		}
		#endregion

		#region Private instance variables
		private List<Vertex> mVertices;
		private List<Polygon> mAdjacentPolygons;
		#endregion
	}
}
