using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Syvoto.VisualStudio.ColladaNet;
using Syvoto.VisualStudio.ColladaNet.Geometry;
using Syvoto.VisualStudio.ColladaNet.Skinning;

namespace ColladaNet.Tests
{
	/// <summary>
	/// Writes the small .dae documents the tests load, and describes what a document holds.
	/// </summary>
	static class Dae
	{
		/// <summary>
		/// Each call writes a new, uniquely named file under the temp folder, wrapped in a COLLADA
		/// 1.4.1 root with the schema namespace.
		/// </summary>
		public static string Write( params string[] libraries )
		{
			string path = Path.Combine( Path.GetTempPath(), "colladanet-" + Guid.NewGuid().ToString( "N" ) + ".dae" );
			File.WriteAllText( path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><COLLADA xmlns=\"http://www.collada.org/2005/11/COLLADASchema\" version=\"1.4.1\">"
				+ string.Concat( libraries ) + "</COLLADA>" );
			return path;
		}

		public static ColladaDocument Load( params string[] libraries )
		{
			return new ColladaDocument( Write( libraries ) );
		}

		public static ColladaDocument Reload( ColladaDocument document )
		{
			// The empty document only supplies a fresh path; SaveAs overwrites it before it is
			// read back.
			string path = Write();
			document.SaveAs( path );
			return new ColladaDocument( path );
		}

		/// <summary>
		/// The libraries with a comment before the first child of every element that holds elements.
		/// </summary>
		public static string[] Commented( string[] libraries )
		{
			// The comment goes only after an opening tag that is not a closing, declaration or
			// self-closing tag and is followed directly by another tag, so "<a><b/></a>" becomes
			// "<a><!-- c --><b/></a>". Tags followed by text are left alone.
			return libraries.Select( l => Regex.Replace( l, "(<[^/!][^>]*[^/]>)(?=<)", "$1<!-- c -->" ) ).ToArray();
		}

		/// <summary>
		/// Runs an action under a culture that writes decimals with a comma and groups digits with a point.
		/// </summary>
		public static void InCommaCulture( Action action )
		{
			// Cloning the invariant culture keeps everything else fixed, so only the two
			// separators differ from what the files use.
			CultureInfo culture = CultureInfo.CurrentCulture, comma = ( CultureInfo )CultureInfo.InvariantCulture.Clone();
			comma.NumberFormat.NumberDecimalSeparator = ",";
			comma.NumberFormat.NumberGroupSeparator = ".";
			// The culture is restored in finally, so a failing action does not leave it changed
			// for later tests.
			CultureInfo.CurrentCulture = comma;
			try
			{
				action();
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		public static string Floats( string id, int stride, string values )
		{
			// Values must be single-spaced, since every space counts as a separator. The accessor
			// count is count / stride, so "1 2 3 4 5 6" with stride 3 gives 6 and 2.
			int count = values.Split( ' ' ).Length;
			return $"<source id=\"{id}\"><float_array id=\"{id}-a\" count=\"{count}\">{values}</float_array><technique_common>"
				+ $"<accessor source=\"#{id}-a\" count=\"{count / stride}\" stride=\"{stride}\"/></technique_common></source>";
		}

		public static string Names( string id, string values )
		{
			int count = values.Split( ' ' ).Length;
			// The accessor has no stride attribute, so there is one name per item.
			return $"<source id=\"{id}\"><Name_array id=\"{id}-a\" count=\"{count}\">{values}</Name_array><technique_common>"
				+ $"<accessor source=\"#{id}-a\" count=\"{count}\"/></technique_common></source>";
		}

		/// <summary>
		/// A geometry whose primitives take VERTEX at offset 0 and NORMAL at offset 1 (see <see cref="Prim"/>).
		/// </summary>
		public static string Geometry( string id, string positions, string normals, params string[] primitives )
		{
			// GEOMETRY in each primitive becomes the id, so Prim's #GEOMETRY-vtx and #GEOMETRY-nrm
			// point at this mesh's vertices and normals.
			return $"<library_geometries><geometry id=\"{id}\" name=\"{id}\"><mesh>{Floats( id + "-pos", 3, positions )}{Floats( id + "-nrm", 3, normals )}"
				+ $"<vertices id=\"{id}-vtx\"><input semantic=\"POSITION\" source=\"#{id}-pos\"/></vertices>"
				+ string.Concat( primitives ).Replace( "GEOMETRY", id ) + "</mesh></geometry></library_geometries>";
		}

		public static string Prim( string kind, int count, string content )
		{
			return $"<{kind} material=\"m\" count=\"{count}\"><input semantic=\"VERTEX\" source=\"#GEOMETRY-vtx\" offset=\"0\"/>"
				+ $"<input semantic=\"NORMAL\" source=\"#GEOMETRY-nrm\" offset=\"1\"/>{content}</{kind}>";
		}

		/// <summary>
		/// A skin of a geometry, joints bound with identity matrices, weights indexed by v as JOINT, WEIGHT pairs.
		/// </summary>
		public static string Skin( string geometry, string joints, string weights, string vcount, string v )
		{
			string g = geometry;
			// There is one identity bind matrix of 16 floats for each space-separated joint name.
			string bind = string.Join( " ", Enumerable.Repeat( "1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1", joints.Split( ' ' ).Length ) );
			return $"<library_controllers><controller id=\"{g}-skin\"><skin source=\"#{g}\">{Names( g + "-j", joints )}{Floats( g + "-b", 16, bind )}{Floats( g + "-w", 1, weights )}"
				+ $"<joints><input semantic=\"JOINT\" source=\"#{g}-j\"/><input semantic=\"INV_BIND_MATRIX\" source=\"#{g}-b\"/></joints>"
				+ $"<vertex_weights count=\"{vcount.Split( ' ' ).Length}\"><input semantic=\"JOINT\" source=\"#{g}-j\" offset=\"0\"/>"
				+ $"<input semantic=\"WEIGHT\" source=\"#{g}-w\" offset=\"1\"/><vcount>{vcount}</vcount><v>{v}</v></vertex_weights></skin></controller></library_controllers>";
		}

		public static string Animation( string id, string target, string frames, int stride, string outputs )
		{
			// There is one LINEAR per frame, so the interpolation source has as many entries as
			// the input source.
			string interpolations = string.Join( " ", Enumerable.Repeat( "LINEAR", frames.Split( ' ' ).Length ) );
			return $"<library_animations><animation id=\"{id}\">{Floats( id + "-in", 1, frames )}{Floats( id + "-out", stride, outputs )}{Names( id + "-ip", interpolations )}"
				+ $"<sampler id=\"{id}-s\"><input semantic=\"INPUT\" source=\"#{id}-in\"/><input semantic=\"OUTPUT\" source=\"#{id}-out\"/>"
				+ $"<input semantic=\"INTERPOLATION\" source=\"#{id}-ip\"/></sampler><channel source=\"#{id}-s\" target=\"{target}\"/></animation></library_animations>";
		}

		public static string Scene( string nodes )
		{
			return $"<library_visual_scenes><visual_scene id=\"scene\">{nodes}</visual_scene></library_visual_scenes>";
		}

		/// <summary>
		/// The x,y of each vertex of a polygon.
		/// </summary>
		public static string Points( Polygon polygon )
		{
			// Only the first position's X and Y are listed.
			return string.Join( " ", polygon.Vertices.Select( v => v.Positions[ 0 ].X + "," + v.Positions[ 0 ].Y ) );
		}

		public static string Points( IEnumerable<Polygon> polygons )
		{
			return string.Join( " | ", polygons.Select( Points ) );
		}

		/// <summary>
		/// Every vertex of every polygon of a document: position, normal, texture coordinate and influences.
		/// </summary>
		public static string Describe( ColladaDocument document )
		{
			return string.Join( "\n", document.Geometries.SelectMany( g => g.Meshes ).SelectMany( m => m.Primitives ).SelectMany( p => p.Polygons )
				.Select( polygon => string.Join( " ", polygon.Vertices.Select( Describe ) ) ) );
		}

		public static string Describe( Vertex v )
		{
			// The result reads "(<x, y, z> n<...> uv<u, v> joint=weight)", with one n, uv or joint
			// entry per normal, texture coordinate and influence.
			return $"({v.Positions[ 0 ].Vector}" + string.Concat( v.Normals.Select( n => " n" + n.Vector ) )
				+ string.Concat( v.TextureCoordinates.Select( t => $" uv<{t.U}, {t.V}>" ) )
				+ string.Concat( v.Influences.Select( i => $" {i.Joint.Name}={i.Weight.Value}" ) ) + ")";
		}
	}
}
