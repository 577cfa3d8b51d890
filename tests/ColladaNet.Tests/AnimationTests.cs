/*
 * xUnit tests that build documents from Dae helper fragments, then check keyframe interpolation,
 * the joining of per-axis animations into vector keyframes by AnimationSet, and that removing a
 * joint's animation group survives a reload.
 */
using System.Linq;
using Syvoto.VisualStudio.ColladaNet;
using Syvoto.VisualStudio.ColladaNet.Animations;
using Xunit;
using DX = Microsoft.DirectX;

namespace ColladaNet.Tests
{
	public class AnimationTests
	{
		static ColladaDocument Load()
		{
			return Dae.Load(
				Dae.Animation( "turn", "j1/rotateZ.ANGLE", "0 1 2", 1, "0 90 0" ),
				Dae.Animation( "move", "j1/translate", "0 2", 3, "0 0 0 2 4 6" ),
				Dae.Animation( "x", "j2/translate.X", "0 2", 1, "0 2" ),
				Dae.Animation( "y", "j2/translate.Y", "0 1 3", 1, "0 1 0" ),
				Dae.Animation( "z", "j2/translate.Z", "0 2", 1, "0 4" ) );
		}

		[Fact]
		public void GetOutputInterpolatesKeyframes()
		{
			AnimationList j1 = Load().AnimationGroups.Find( "j1" ).Animations;
			Animation turn = j1.Find( "#turn" ), move = j1.Find( "j1", TargetAttribute.Translate );

			// turn's keys read as 0, 90 and 0 at frames 0, 1 and 2, so 0.5 and 1.5 both
			// interpolate to 45, and frame 3, past the last key, yields null.
			Assert.Equal( 90f, ( ( KeyframeFloatOutput )turn.GetOutput( 1 ) ).Float );
			Assert.Equal( 45f, ( ( KeyframeFloatOutput )turn.GetOutput( 0.5f ) ).Float );
			Assert.Equal( 45f, ( ( KeyframeFloatOutput )turn.GetOutput( 1.5f ) ).Float );
			Assert.Null( turn.GetOutput( 3 ) );
			Assert.Equal( new DX.Vector3( 2, 4, 6 ), ( ( KeyframeVectorOutput )move.GetOutput( 2 ) ).Vector );
			// move runs from (0,0,0) at frame 0 to (2,4,6) at frame 2, so frame 1 is the halfway
			// point (1,2,3).
			Assert.Equal( new DX.Vector3( 1, 2, 3 ), ( ( KeyframeVectorOutput )move.GetOutput( 1 ) ).Vector );

			// A sampler with no INTERPOLATION input; an animation of two channels, whose keyframes are its first channel's
			AnimationList j3 = Dae.Load(
				Dae.Animation( "plain", "j3/translate.X", "0 2", 1, "0 4" ).Replace( "<input semantic=\"INTERPOLATION\" source=\"#plain-ip\"/>", "" ),
				Dae.Animation( "two", "j3/translate.Y", "0 1", 1, "0 10" ).Replace( "</animation>", Dae.Floats( "two-in2", 1, "0 2" )
					+ Dae.Floats( "two-out2", 1, "0 20" ) + "<sampler id=\"two-s2\"><input semantic=\"INPUT\" source=\"#two-in2\"/>"
					+ "<input semantic=\"OUTPUT\" source=\"#two-out2\"/></sampler><channel source=\"#two-s2\" target=\"j3/translate.Z\"/></animation>" ) )
				.AnimationGroups.Find( "j3" ).Animations;
			Assert.Equal( 2f, ( ( KeyframeFloatOutput )j3.Find( "plain" ).GetOutput( 1 ) ).Float );
			// The second channel's sampler ends at frame 2, yet the frames are 0 and 1, from the
			// first channel only.
			Assert.Equal( new[] { 0f, 1f }, j3.Find( "two" ).KeyFrames.Select( k => k.Frame ) );
		}

		[Fact]
		public void AnimationSetJoinsAxesIntoVectors()
		{
			AnimationList j2 = Load().AnimationGroups.Find( "j2" ).Animations;

			AnimationSet set = new AnimationSet( j2.Find( "x" ), j2.Find( "y" ), j2.Find( "z" ) );

			// y ends at 3, after x and z, which hold their last values there
			Assert.Equal( new[] { 0f, 1f, 2f, 3f }, set.KeyFrames.Select( k => k.Frame ) );
			// At frame 1, x and z are halfway (1 and 2) and y sits on its key 1; at frame 2, y is
			// halfway between 1 at frame 1 and 0 at frame 3, giving 0.5.
			Assert.Equal( new[] { new DX.Vector3( 0, 0, 0 ), new DX.Vector3( 1, 1, 2 ), new DX.Vector3( 2, 0.5f, 4 ), new DX.Vector3( 2, 0, 4 ) },
				set.KeyFrames.Select( k => ( ( KeyframeVectorOutput )k.Output ).Vector ) );
			// Null axes stay 0, and the frames are y's own 0, 1 and 3.
			Assert.Equal( new[] { new DX.Vector3( 0, 0, 0 ), new DX.Vector3( 0, 1, 0 ), new DX.Vector3( 0, 0, 0 ) },
				new AnimationSet( null, j2.Find( "y" ), null ).KeyFrames.Select( k => ( ( KeyframeVectorOutput )k.Output ).Vector ) );
		}

		[Fact]
		public void AnimationGroupListRemoveTakesAJointsAnimationsOut()
		{
			ColladaDocument document = Load();
			Assert.Equal( new[] { "j1", "j2" }, document.AnimationGroups.Select( g => g.JointName ) );

			document.AnimationGroups.Remove( "j1" );

			Assert.Equal( new[] { "j2" }, document.AnimationGroups.Select( g => g.JointName ) );
			// The reloaded document must show the same removal.
			Assert.Equal( new[] { "j2" }, Dae.Reload( document ).AnimationGroups.Select( g => g.JointName ) );
		}
	}
}
