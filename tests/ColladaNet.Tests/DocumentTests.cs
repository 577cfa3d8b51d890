using System.Linq;
using Syvoto.VisualStudio.ColladaNet;
using Syvoto.VisualStudio.ColladaNet.Effects;
using Syvoto.VisualStudio.ColladaNet.Geometry;
using Xunit;

namespace ColladaNet.Tests
{
	public class DocumentTests
	{
		/// <summary>
		/// A skinned, textured quad with a camera, a coloured second effect, a joint tree and an animation.
		/// </summary>
		public static readonly string[] Full =
		{
			"<library_cameras><camera id=\"cam\"><optics><technique_common><perspective><yfov>45</yfov><aspect_ratio>1.5</aspect_ratio>"
				+ "<znear>0.1</znear><zfar>100</zfar></perspective></technique_common></optics></camera></library_cameras>",
			"<library_images><image id=\"img\" name=\"img\"><init_from>file:///tex/skin.png</init_from></image></library_images>",
			"<library_effects><effect id=\"fx-tex\"><profile_COMMON>"
				+ "<newparam sid=\"surf\"><surface type=\"2D\"><init_from>img</init_from></surface></newparam>"
				+ "<newparam sid=\"samp\"><sampler2D><source>surf</source></sampler2D></newparam>"
				+ "<technique sid=\"t\"><phong><diffuse><texture texture=\"samp\" texcoord=\"uv\"/></diffuse></phong>"
				+ "<extra><technique profile=\"other\"><bump/></technique></extra></technique></profile_COMMON></effect>"
				+ "<effect id=\"fx-col\"><profile_COMMON><technique sid=\"t\"><lambert><diffuse><color>0.8 0.4 0.2 1</color></diffuse>"
				+ "<transparency><float>0.5</float></transparency></lambert></technique>"
				+ "</profile_COMMON></effect></library_effects>",
			"<library_materials><material id=\"mat-tex\"><instance_effect url=\"#fx-tex\"/></material>"
				+ "<material id=\"mat-col\"><instance_effect url=\"#fx-col\"/></material></library_materials>",
			Dae.Skin( "box", "root arm", "1 0.5", "1 2 2 1", "0 0 0 1 1 1 0 1 1 1 1 0" ),
			Dae.Geometry( "box", "0 0 0 1 0 0 1 1 0 0 1 0", "0 0 1",
				Dae.Floats( "box-uv", 2, "0 0 1 0 1 1 0 1" ), Dae.Floats( "box-uv2", 2, "0.5 0.5 1 0.5 1 1 0.5 1" ),
				"<polylist material=\"m\" count=\"2\"><input semantic=\"VERTEX\" source=\"#box-vtx\" offset=\"0\"/><input semantic=\"NORMAL\" source=\"#box-nrm\" offset=\"1\"/>"
				+ "<input semantic=\"TEXCOORD\" source=\"#box-uv\" offset=\"2\"/><input semantic=\"TEXCOORD\" source=\"#box-uv2\" offset=\"3\" set=\"1\"/>"
				+ "<vcount>3 3</vcount><p>0 0 0 3 1 0 1 2 2 0 2 1 0 0 0 3 2 0 2 1 3 0 3 0</p></polylist>" ),
			Dae.Animation( "arm-rot", "arm/rotateZ.ANGLE", "0 1", 1, "0 90" ),
			Dae.Scene( "<node id=\"skel\" name=\"skel\"><node id=\"root\" name=\"root\" type=\"JOINT\"><translate>1 2 3</translate>"
				+ "<node id=\"arm\" name=\"arm\" type=\"JOINT\"><rotate>0 0 1 90</rotate><scale>2 2 2</scale><matrix>1 0 0 4 0 1 0 5 0 0 1 6 0 0 0 1</matrix></node></node></node>"
				+ "<node id=\"box-node\"><instance_controller url=\"#box-skin\"><skeleton>#skel</skeleton><bind_material><technique_common>"
				+ "<instance_material symbol=\"m\" target=\"#mat-tex\"/></technique_common></bind_material></instance_controller></node>" ),
		};

		/// <summary>
		/// The image file of the textured material, reached through effect, profile, technique, sampler and surface.
		/// </summary>
		static string TextureFile( ColladaDocument document )
		{
			// Single holds because the technique under extra names another profile and is not read
			// as a profile of its own.
			Profile profile = document.Materials.Find( "mat-tex" ).Effect.Profiles.Single();
			Assert.Equal( ProfileType.COMMON, profile.ProfileType );
			// The phong technique must cast to Lambert, and the texture is reached through
			// sampler, then surface, then image.
			return ( ( TextureInput )( ( Lambert )profile.Techniques.Single() ).Diffuse ).Sampler.Surface.Image.Filename;
		}

		[Fact]
		public void LoadJoinsEveryPart()
		{
			ColladaDocument document = null;
			// Comments before first children and a comma decimal culture must leave every asserted
			// value unchanged.
			Dae.InCommaCulture( () => document = Dae.Load( Dae.Commented( Full ) ) );
			// A document with an unclosed element fails to load with XmlException.
			Assert.Throws<System.Xml.XmlException>( () => new ColladaDocument( Dae.Write( "<library_geometries>" ) ) );

			Assert.Equal( 45f, document.Cameras.Single().Lens.YFov );
			Assert.Equal( 1.5f, document.Cameras.Single().Lens.AspectRatio );

			// Filename keeps the COLLADA file URI as written.
			Assert.Equal( "file:///tex/skin.png", TextureFile( document ) );
			// Find takes the id with its leading "#".
			Lambert lambert = ( Lambert )document.Effects.Find( "#fx-col" ).Profiles[ 0 ].Techniques[ 0 ];
			ColorInput colour = ( ColorInput )lambert.Diffuse;
			Assert.Equal( 0.5f, lambert.Transparency );
			Assert.Equal( new[] { 0.8f, 0.4f, 0.2f, 1f }, new[] { colour.Red, colour.Green, colour.Blue, colour.Alpha } );

			Assert.Same( document.Controllers.Single(), document.ControllerInstances.Single().Controller );
			Primitive polylist = document.Geometries.Find( "box" ).Meshes.Single().Primitives.Single();
			Assert.Same( document.Materials.Find( "mat-tex" ), polylist.Material );
			Assert.Same( polylist.Material, document.MaterialInstances.Find( "m" ).Target );
			// Each vertex in p takes four indices: VERTEX, NORMAL, TEXCOORD, and TEXCOORD set 1.
			// So "0 0 0 3" gives position 0, normal 0, uv (0, 0) and uv2 entry 3, which is (0.5,
			// 1). Weights follow vcount "1 2 2 1": vertex 0 has root at weight 1, and vertices 1
			// and 2 have root and arm at 0.5 each.
			Assert.Equal( "(<0, 0, 0> n<0, 0, 1> uv<0, 0> uv<0.5, 1> root=1) (<1, 0, 0> n<0, 0, 1> uv<1, 0> uv<1, 1> root=0.5 arm=0.5) "
				+ "(<1, 1, 0> n<0, 0, 1> uv<1, 1> uv<1, 0.5> root=0.5 arm=0.5)",
				string.Join( " ", polylist.Polygons[ 0 ].Vertices.Select( Dae.Describe ) ) );

			Syvoto.VisualStudio.ColladaNet.Scene.Node arm = document.VisualScenes.Single().Nodes.Find( "arm" );
			Assert.Equal( "root", arm.ParentNode.Id );
			// Transformations keep document order; the translate belongs to root, not to arm.
			Assert.Equal( new[] { "RotationTransformation", "ScaleTransformation", "MatrixTransformation" }, arm.Transformations.Select( t => t.GetType().Name ) );
			// Only arm is animated, so there is one group.
			Assert.Equal( "arm", document.AnimationGroups.Single().JointName );
		}

		[Fact]
		public void SaveWritesEditsBackAndClearsIsDirty()
		{
			ColladaDocument document = Dae.Load( Full );
			document.Images[ 0 ].Filename = "file:///tex/other.png";
			document.VisualScenes[ 0 ].Nodes.Find( "box-node" ).Id = "quad-node";
			document.Geometries[ 0 ].Meshes[ 0 ].Primitives[ 0 ].Polygons[ 0 ].Vertices[ 0 ].Positions[ 0 ].X = 9;
			document.IsDirty = true;

			ColladaDocument saved = null;
			// Saving under a comma culture must still write numbers that the reload reads back
			// identically.
			Dae.InCommaCulture( () =>
			{
				document.Save();
				saved = new ColladaDocument( document.Filename );
			} );

			Assert.False( document.IsDirty );
			Assert.Equal( Dae.Describe( document ), Dae.Describe( saved ) );
			Assert.Equal( "file:///tex/other.png", TextureFile( saved ) );
			Assert.NotNull( saved.VisualScenes[ 0 ].Nodes.Find( "quad-node" ) );
			// The box has four positions. After vertex 0 is moved, the saved source holds five,
			// and the skin weighs five vertices.
			Assert.Equal( 5, saved.Geometries[ 0 ].Meshes[ 0 ].Sources.Find( "box-pos" ).ItemCount );
			Assert.Equal( 5, saved.Controllers[ 0 ].Skin.VertexWeights.Vertices.Count );
			// A second save and load changes nothing further.
			Assert.Equal( Dae.Describe( saved ), Dae.Describe( Dae.Reload( saved ) ) );
		}

		[Fact]
		public void RemovedPartsLeaveTheDocument()
		{
			ColladaDocument document = Dae.Load( Full );
			// Removing by controller takes its instance out.
			document.ControllerInstances.Remove( document.Controllers[ 0 ] );
			document.Geometries[ 0 ].Preremove();
			document.VisualScenes[ 0 ].Nodes.Find( "arm" ).Preremove();
			document.AnimationGroups[ 0 ].Animations[ 0 ].Preremove();

			ColladaDocument saved = Dae.Reload( document );

			Assert.Empty( document.ControllerInstances );
			Assert.Empty( saved.ControllerInstances );
			Assert.Empty( saved.Geometries );
			Assert.Null( saved.VisualScenes[ 0 ].Nodes.Find( "arm" ) );
			// Removing arm leaves its parent, root, in place.
			Assert.NotNull( saved.VisualScenes[ 0 ].Nodes.Find( "root" ) );
			// arm-rot was the only animation, so no group is left.
			Assert.Empty( saved.AnimationGroups );

			document = Dae.Load( Full );
			// RemoveRange takes instances out of the saved file as well.
			document.ControllerInstances.RemoveRange( 0, 1 );
			Assert.Empty( Dae.Reload( document ).ControllerInstances );
		}
	}
}
