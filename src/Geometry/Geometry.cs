/*
 * Wraps a geometry element and keeps the element itself, its optional id and name, and a Mesh for
 * every mesh element beneath it. Vertices flattens meshes, their primitives, those primitives'
 * polygons and the polygons' vertices into one list, leaving out vertices flagged IsDuplicate.
 * Presave forwards to each mesh, and Preremove detaches the element from the XML tree.
 */
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	using System.Xml;

	public class Geometry
	{
		#region Constructor
		public Geometry( XmlElement element, ColladaDocument document )
		{
			mDocument = document;
			mXmlElement = element;
			mMeshes = new List<Mesh>();

			if ( element.HasAttribute( "id" ) )
				mId = element.Attributes[ "id" ].Value;

			if ( element.HasAttribute( "name" ) )
				mName = element.Attributes[ "name" ].Value;

			// The tag search is recursive, so mesh elements below direct children are found as
			// well.
			foreach ( XmlElement meshElement in element.GetElementsByTagName( "mesh" ) )
			{
				mMeshes.Add( new Mesh( meshElement, this ) );
			}
		}
		#endregion

		#region Public properties
		/// <summary>
		/// A new list is built on every get, so changing it leaves the meshes untouched, though the
		/// vertex objects are shared. Two triangles with two vertices flagged duplicate yield 4
		/// entries.
		/// </summary>
		public List<Vertex> Vertices
		{
			get
			{
				List<Vertex> vertices = new List<Vertex>();

				foreach ( Mesh mesh in mMeshes )
				{
					foreach ( Primitive primitve in mesh.Primitives )
					{
						foreach ( Polygon polygon in primitve.Polygons )
						{
							foreach ( Vertex vertex in polygon.Vertices )
							{
								if ( !vertex.IsDuplicate )
									vertices.Add( vertex );
							}
						}
					}
				}

				return vertices;
			}
		}

		public XmlElement XmlElement
		{
			get
			{
				return mXmlElement;
			}
		}

		public List<Mesh> Meshes
		{
			get
			{
				return mMeshes;
			}
			set
			{
				mMeshes = value;
			}
		}

		public ColladaDocument Document
		{
			get
			{
				return mDocument;
			}
			set
			{
				mDocument = value;
			}
		}

		public string Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}
		#endregion

		#region Public methods
		public void Presave()
		{
			foreach ( Mesh mesh in mMeshes )
			{
				mesh.Presave();
			}
		}

		/// <summary>
		/// The element must still be attached, because a removed element has a null ParentNode.
		/// </summary>
		public void Preremove()
		{
			if ( mXmlElement != null )
				mXmlElement.ParentNode.RemoveChild( mXmlElement );
		}
		#endregion

		#region Private instance variables
		private XmlElement mXmlElement = null;
		private List<Mesh> mMeshes = null;
		private ColladaDocument mDocument = null;
		private string mId = null;
		private string mName = null;
		#endregion
	}
}
