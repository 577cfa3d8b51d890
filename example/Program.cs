/*
 * Loads the .dae named by the first argument, prints its geometries, controllers, visual scene
 * node trees and animation groups, then saves the document to the second path; it returns 1 on
 * wrong arguments and 0 otherwise.
 */
using System;
using Syvoto.VisualStudio.ColladaNet;
using Syvoto.VisualStudio.ColladaNet.Animations;
using Syvoto.VisualStudio.ColladaNet.Geometry;
using Syvoto.VisualStudio.ColladaNet.Scene;
using Syvoto.VisualStudio.ColladaNet.Skinning;

namespace Syvoto.VisualStudio.ColladaNet.Example
{
	/// <summary>
	/// Loads a .dae, prints what it holds and saves it: dotnet run --project example -- IN.dae OUT.dae
	/// </summary>
	public static class Program
	{
		public static int Main( string[] args )
		{
			// Any argument count other than two prints the usage line before any file is opened.
			if ( args.Length != 2 )
			{
				Console.WriteLine( "usage: dotnet run --project example -- IN.dae OUT.dae" );
				return 1;
			}

			ColladaDocument document = new ColladaDocument( args[ 0 ] );

			foreach ( Geometry.Geometry geometry in document.Geometries )
			{
				// Polygons are totalled over all meshes of the geometry, so meshes of 4 and 6
				// polygons print 10.
				int polygons = 0;

				foreach ( Mesh mesh in geometry.Meshes )
					polygons += mesh.PolygonCount;

				Console.WriteLine( "geometry {0}: {1} polygons", geometry.Id, polygons );
			}

			foreach ( Controller controller in document.Controllers )
				Console.WriteLine( "controller {0}: skins {1}", controller.Id, controller.Skin.GeometryName );

			foreach ( VisualScene scene in document.VisualScenes )
			{
				Console.WriteLine( "visual scene {0}", scene.Id );
				PrintNodes( scene.Nodes, "  " );
			}

			foreach ( AnimationGroup group in document.AnimationGroups )
				Console.WriteLine( "animation group {0}: {1} animations", group.JointName, group.Animations.Count );

			document.SaveAs( args[ 1 ] );
			return 0;
		}

		/// <summary>
		/// Recurses depth first and adds two spaces per level, so scene roots print at two spaces
		/// and their children at four.
		/// </summary>
		private static void PrintNodes( NodeList nodes, string indent )
		{
			foreach ( Node node in nodes )
			{
				Console.WriteLine( "{0}node {1} ({2})", indent, node.Id, node.Type );
				PrintNodes( node.Nodes, indent + "  " );
			}
		}
	}
}
