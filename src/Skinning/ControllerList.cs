using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	/// <summary>
	/// Represents a collection of Controllers.
	/// </summary>
	public class ControllerList : List<Controller>
	{
		/// <summary>
		/// Finds a Controller by its Id.
		/// </summary>
		/// <param name="url">The controller id to search for.</param>
		/// <returns>The Controller.</returns>
		public Controller Find( string url )
		{
			foreach ( Controller controller in this )
			{
				if ( String.Compare( controller.Id, url.TrimStart( "#".ToCharArray() ), true ) == 0 )
					return controller;
			}

			return null;
		}

		/// <summary>
		/// Finds the Controller whose skin belongs to a geometry.
		/// </summary>
		/// <param name="geometryName">The geometry id.</param>
		/// <returns>The Controller.</returns>
		public Controller FindByGeometryName( string geometryName )
		{
			foreach ( Controller controller in this )
			{
				if ( null != controller.Skin &&
				     String.Compare( controller.Skin.GeometryName, geometryName.TrimStart( "#".ToCharArray() ), true ) == 0 )
					return controller;
			}

			return null;
		}
	}
}
