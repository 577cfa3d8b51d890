/*
 * Reads a skin's vertex_weights element into one WeightedObject per vertex and writes it back. The
 * constructor keeps the input, vcount and v children, then walks vcount: each count takes that
 * many index groups from the flat v list, each group mInputs.Size wide, with the joint and weight
 * indices at their inputs' offsets. Presave goes the other way: it rebuilds the vertex list from
 * the geometry's vertices placed by their position Index, refills the weight source and rewrites
 * v, vcount and count, so positions must be indexed before it runs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	using System.Xml;

	/// <summary>
	/// The vertex_weights of a <see cref="T:Skin"/>: the influences on each vertex of its geometry.
	/// </summary>
	public class VertexWeights
	{
		#region Constructor
		public VertexWeights( XmlElement element, Skin skin )
		{
			mXmlElement = element;

			foreach ( XmlElement child in element.SelectNodes( "*" ) )
			{
				// Names are matched case-sensitively here, unlike the case-insensitive comparisons
				// used elsewhere.
				if ( child.Name == "input" )
					mInputs.Add( new Input( child, skin.Sources.Find( child.Attributes[ "source" ].Value ) ) );
				else if ( child.Name == "vcount" )
					mVCountElement = child;
				else if ( child.Name == "v" )
					mVElement = child;
			}

			Input jointInput = mInputs.Find( InputSemantic.JOINT );
			Input weightInput = mInputs.Find( InputSemantic.WEIGHT );
			List<int> v = ReadIntegers( mVElement );
			int offset = 0;

			// offset runs on across vertices and never restarts. Example: vcount "2 1", JOINT at
			// offset 0, WEIGHT at 1, a stride of 2 and v "0 0 1 1 0 2" give vertex 0 joint 0 with
			// weight 0 and joint 1 with weight 1, then vertex 1 joint 0 with weight 2.
			foreach ( int influenceCount in ReadIntegers( mVCountElement ) )
			{
				WeightedObject vertex = new WeightedObject();

				for ( int i = 0; i < influenceCount; i++, offset += mInputs.Size )
				{
					// The weight cast unboxes, so the weight source must hold boxed float values;
					// a boxed double throws InvalidCastException.
					vertex.Influences.Add( new Influence(
						jointInput[ v[ offset + jointInput.Offset ] ] as string,
						( float )weightInput[ v[ offset + weightInput.Offset ] ],
						skin ) );
				}

				mVertices.Add( vertex );
			}
		}
		#endregion

		#region Public properties
		public InputList Inputs
		{
			get
			{
				return mInputs;
			}
		}

		/// <summary>
		/// Gets the weighted vertices, in the order of the geometry's positions.
		/// </summary>
		public List<WeightedObject> Vertices
		{
			get
			{
				return mVertices;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Writes vcount, v and the weights back from the geometry's vertices, as the mesh's own save indexed their positions.
		/// </summary>
		public void Presave( Skin skin, Geometry.Geometry geometry )
		{
			Input jointInput = mInputs.Find( InputSemantic.JOINT );
			Input weightInput = mInputs.Find( InputSemantic.WEIGHT );

			mVertices.Clear();

			foreach ( Geometry.Vertex vertex in geometry.Vertices )
			{
				int index = vertex.Positions[ 0 ].Index;

				// Gaps before an index are padded with empty WeightedObjects, and a later vertex
				// with the same index replaces an earlier one; an Index of -1 makes the assignment
				// throw.
				while ( mVertices.Count <= index )
					mVertices.Add( new WeightedObject() );

				mVertices[ index ] = vertex;
			}

			weightInput.Source.Clear();
			weightInput.Source.AllowDuplicates = false;

			StringBuilder vcount = new StringBuilder();
			StringBuilder v = new StringBuilder();
			int[] entry = new int[ mInputs.Size ];

			foreach ( WeightedObject vertex in mVertices )
			{
				vcount.Append( vertex.Influences.Count + " " );

				foreach ( Influence influence in vertex.Influences )
				{
					// A joint name missing from the joint source is written as -1.
					entry[ jointInput.Offset ] = IndexOfJoint( jointInput.Source, influence.Joint.Name );
					entry[ weightInput.Offset ] = weightInput.Source.AddRange( new object[] { influence.Weight.Value } );

					foreach ( int value in entry )
						v.Append( value + " " );
				}
			}

			mXmlElement.SetAttribute( "count", mVertices.Count.ToString() );
			mVCountElement.InnerText = vcount.ToString().Trim();
			mVElement.InnerText = v.ToString().Trim();
		}
		#endregion

		#region Private methods
		private static List<int> ReadIntegers( XmlElement element )
		{
			List<int> values = new List<int>();

			if ( null != element )
			{
				foreach ( string value in element.InnerText.Split( ( char[] )null, StringSplitOptions.RemoveEmptyEntries ) )
					values.Add( int.Parse( value ) );
			}

			return values;
		}

		private static int IndexOfJoint( ISource jointSource, string jointName )
		{
			for ( int i = 0; i < jointSource.ItemCount; ++i )
			{
				if ( String.Compare( jointSource[ i ] as string, jointName, true ) == 0 )
					return i;
			}

			return -1;
		}
		#endregion

		#region Private instance variables
		private XmlElement mXmlElement;
		private XmlElement mVCountElement;
		private XmlElement mVElement;
		private InputList mInputs = new InputList();
		private List<WeightedObject> mVertices = new List<WeightedObject>();
		#endregion
	}
}
