using System.Collections.Generic;
using System.Linq;
using Syvoto.VisualStudio.ColladaNet;
using Syvoto.VisualStudio.ColladaNet.Skinning;
using Xunit;

namespace ColladaNet.Tests
{
	public class SkinningTests
	{
		[Fact]
		public void NormalizeWeightsMakesThemSumToOne()
		{
			ColladaDocument document = Dae.Load(
				Dae.Skin( "g", "a b", "0.2 0.6 0.5 0", "2 1 2", "0 0 1 1 0 2 0 3 1 3" ),
				Dae.Geometry( "g", "0 0 0 1 0 0 0 1 0", "0 0 1", Dae.Prim( "triangles", 1, "<p>0 0 1 0 2 0</p>" ) ) );
			List<WeightedObject> vertices = document.Controllers[ 0 ].Skin.VertexWeights.Vertices;

			vertices.ForEach( v => v.NormalizeWeights() );

			Assert.Equal( new[] { 0.25f, 0.75f }, vertices[ 0 ].Influences.Select( i => i.Weight.Value ) );
			Assert.Equal( new[] { 1f }, vertices[ 1 ].Influences.Select( i => i.Weight.Value ) );
			Assert.Equal( new[] { 0f, 0f }, vertices[ 2 ].Influences.Select( i => i.Weight.Value ) );
			Assert.Equal( "(<0, 0, 0> n<0, 0, 1> a=0.25 b=0.75)", Dae.Describe( document.Geometries[ 0 ].Meshes[ 0 ].Primitives[ 0 ].Polygons[ 0 ].Vertices[ 0 ] ) );
		}

		[Fact]
		public void CombinedSkeletonsRenameTheSkinsJoints()
		{
			ColladaDocument document = Dae.Load(
				Dae.Skin( "b", "b_root b_spine b_hand", "1 0.5", "1 2 1", "0 0 1 1 2 1 2 0" ),
				Dae.Geometry( "b", "0 0 0 1 0 0 0 1 0", "0 0 1", Dae.Prim( "triangles", 1, "<p>0 0 1 0 2 0</p>" ) ),
				Dae.Scene( "<node id=\"skelA\"><node id=\"a_root\" name=\"root\" type=\"JOINT\"><node id=\"a_spine\" name=\"spine\" type=\"JOINT\"/></node></node>"
					+ "<node id=\"skelB\"><node id=\"b_root\" name=\"root\" type=\"JOINT\"><node id=\"b_spine\" name=\"spine\" type=\"JOINT\"/>"
					+ "<node id=\"b_hand\" name=\"hand\" type=\"JOINT\"/></node></node>"
					+ "<node id=\"mA\"><instance_controller url=\"#a-skin\"><skeleton>#skelA</skeleton></instance_controller></node>"
					+ "<node id=\"mB\"><instance_controller url=\"#b-skin\"><skeleton>#skelB</skeleton></instance_controller></node>" ) );

			Dictionary<string, string> map = document.VisualScenes[ 0 ].CombineSkeletons();
			document.Controllers[ 0 ].Skin.RenameJoints( map );

			Assert.Equal( new Dictionary<string, string> { { "b_root", "a_root" }, { "b_spine", "a_spine" } }, map );
			Syvoto.VisualStudio.ColladaNet.Scene.NodeList combined = document.VisualScenes[ 0 ].Nodes;
			Assert.True( combined.Find( "b_hand" ).IsSubnodeOf( combined.Find( "a_root" ) ) );
			Assert.Empty( combined.Find( "skelB" ).Nodes );
			ColladaDocument saved = Dae.Reload( document );
			Assert.Equal( Dae.Describe( document ), Dae.Describe( saved ) );
			Assert.Equal( "(<0, 0, 0> n<0, 0, 1> a_root=1) (<1, 0, 0> n<0, 0, 1> a_spine=0.5 b_hand=0.5) (<0, 1, 0> n<0, 0, 1> b_hand=1)", Dae.Describe( saved ) );
			Assert.Equal( new[] { "a_root", "a_spine", "b_hand" }, saved.Controllers[ 0 ].Skin.Joints.JointList.Select( j => j.Name ) );
			Syvoto.VisualStudio.ColladaNet.Scene.NodeList nodes = saved.VisualScenes[ 0 ].Nodes;
			Assert.Equal( new[] { "a_spine", "b_hand" }, nodes.Find( "a_root" ).Nodes.Select( n => n.Id ) );
			Assert.Empty( nodes.Find( "skelB" ).Nodes );
		}

		[Fact]
		public void WeightsFollowTheirPositionsThroughTriangulation()
		{
			ColladaDocument document = Dae.Load( DocumentTests.Full );
			List<Syvoto.VisualStudio.ColladaNet.Geometry.Primitive> primitives = document.Geometries[ 0 ].Meshes[ 0 ].Primitives;
			primitives[ 0 ] = ( ( Syvoto.VisualStudio.ColladaNet.Geometry.PolygonPrimitive )primitives[ 0 ] ).Triangulate();
			primitives[ 0 ].Polygons.RemoveAt( 0 );

			ColladaDocument saved = Dae.Reload( document );

			Assert.Equal( Dae.Describe( document ), Dae.Describe( saved ) );
			Assert.Equal( 3, saved.Controllers[ 0 ].Skin.VertexWeights.Vertices.Count );
		}
	}
}
