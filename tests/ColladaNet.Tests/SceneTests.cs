using System.Linq;
using Syvoto.VisualStudio.ColladaNet;
using Syvoto.VisualStudio.ColladaNet.Scene;
using Xunit;
using DX = Microsoft.DirectX;

namespace ColladaNet.Tests
{
	public class SceneTests
	{
		/// <summary>
		/// A point, as a row vector, times a matrix.
		/// </summary>
		static DX.Vector3 Transform( float x, float y, float z, DX.Matrix m )
		{
			return new DX.Vector3(
				x * m.M11 + y * m.M21 + z * m.M31 + m.M41,
				x * m.M12 + y * m.M22 + z * m.M32 + m.M42,
				x * m.M13 + y * m.M23 + z * m.M33 + m.M43 );
		}

		static void Near( DX.Vector3 expected, DX.Vector3 actual )
		{
			Assert.True( DX.Vector3.Length( expected - actual ) < 1e-5f, expected + " != " + actual );
		}

		[Fact]
		public void NodesComposeTheirTransformations()
		{
			NodeList nodes = Dae.Load( DocumentTests.Full ).VisualScenes[ 0 ].Nodes;
			Node root = nodes.Find( "root" ), arm = nodes.Find( "#arm" );

			Near( new DX.Vector3( 1, 2, 3 ), Transform( 0, 0, 0, root.GetTransformationMatrix() ) );
			Near( new DX.Vector3( 0, 1, 0 ), Transform( 1, 0, 0, arm.GetRotationMatrix() ) );
			// arm: (1,0,0) moved by its matrix to (5,5,6), scaled to (10,10,12), turned to (-10,10,12), then moved by root
			Near( new DX.Vector3( -10, 10, 12 ), Transform( 1, 0, 0, arm.GetTransformationMatrix() ) );
			Near( new DX.Vector3( -9, 12, 15 ), Transform( 1, 0, 0, arm.GetWorldTransformationMatrix() ) );

			Assert.Equal( new DX.Vector3( 1, 2, 3 ), root.GetTranslation() );
			Assert.Equal( new DX.Vector3( 4, 5, 6 ), arm.GetTranslation() );
			Assert.Equal( new DX.Vector3( 0, 0, 1 ), arm.GetRotation() );
			Assert.Equal( new DX.Vector3( 2, 2, 2 ), arm.GetScale() );
			Assert.True( arm.IsSubnodeOf( root ) );
			Assert.False( root.IsSubnodeOf( arm ) );

			// Decimals under a comma culture, values apart by several spaces, tabs or line breaks
			Node node = null;
			Transformation[] written = null;
			Dae.InCommaCulture( () =>
			{
				node = Dae.Load( Dae.Scene( "<node id=\"n\"><translate>0.5  1.5\n2.5</translate><rotate>0 0\t1 22.5</rotate><scale> 0.5 0.25\n2</scale>"
					+ "<matrix>1 0 0 0.5\n0 1 0 0\n0 0 1 0\n0 0 0 1</matrix></node>" ) ).VisualScenes[ 0 ].Nodes[ 0 ];
				written = new Transformation[] { new TranslationTransformation( node, 0.5f, 1, 2 ), new RotationTransformation( node, 0, 0, 1, 22.5f ),
					new MatrixTransformation( node, new Matrix( new float[] { 1, 0, 0, 0.5f, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 } ) ) };
			} );
			Assert.Equal( new DX.Vector3( 1, 1.5f, 2.5f ), node.GetTranslation() );
			Assert.Equal( 22.5f, ( ( RotationTransformation )node.Transformations[ 1 ] ).W );
			Assert.Equal( new DX.Vector3( 0.5f, 0.25f, 2 ), node.GetScale() );
			Assert.Equal( new[] { "0.5 1 2", "0 0 1 22.5", "1 0 0 0.5 0 1 0 0 0 0 1 0 0 0 0 1" }, written.Select( t => t.XmlElement.InnerText ) );
		}

		[Fact]
		public void MatrixConvertsToAndFromDirectX()
		{
			Matrix matrix = new Matrix( new float[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 0, 0, 0, 1 } );
			DX.Matrix dx = matrix.DXMatrix;

			Near( new DX.Vector3( 4, 8, 12 ), Transform( 0, 0, 0, dx ) );
			Assert.Equal( new DX.Vector3( 4, 8, 12 ), matrix.GetTranslation() );
			Assert.Equal( matrix.ToString(), new Matrix( dx ).ToString() );
			Assert.Equal( "1 2 3 4 5 6 7 8 9 10 11 12 0 0 0 1", new Matrix( dx ).ToString() );

			// A quarter turn about z, as <rotate> gives it
			Near( new DX.Vector3( 0, 1, 0 ), Transform( 1, 0, 0, new Matrix( new float[] { 0, -1, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 } ).DXMatrix ) );
		}
	}
}
