using System;
using System.Collections.Generic;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	/// <summary>
	/// Represents a collection of Geometries.
	/// </summary>
	public class GeometryList : List<Geometry>
	{
		#region Constructor
		/// <param name="element">The library_geometries element, or null.</param>
		public GeometryList( XmlElement element )
		{
			mXmlElement = element;
		}
		#endregion

		#region Public properties
		public XmlElement XmlElement
		{
			get
			{
				return mXmlElement;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Finds a Geometry by its Id.
		/// </summary>
		/// <param name="id">The geometry id to search for.</param>
		/// <returns>The Geometry.</returns>
		public Geometry Find( string id )
		{
			foreach ( Geometry geometry in this )
			{
				if ( String.Compare( geometry.Id, id.TrimStart( "#".ToCharArray() ), true ) == 0 )
					return geometry;
			}

			return null;
		}
		#endregion

		#region Private instance variables
		private XmlElement mXmlElement = null;
		#endregion
	}
}
