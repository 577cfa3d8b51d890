using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Materials
{
	/// <summary>
	/// Represents a collection of MaterialInstances.
	/// </summary>
	public class MaterialInstanceList : List<MaterialInstance>
	{
		/// <summary>
		/// Finds a MaterialInstance by its symbol.
		/// </summary>
		/// <param name="symbol">The material symbol to search for.</param>
		/// <returns>The MaterialInstance.</returns>
		public MaterialInstance Find( string symbol )
		{
			foreach ( MaterialInstance materialInstance in this )
			{
				if ( String.Compare( materialInstance.Symbol, symbol.TrimStart( "#".ToCharArray() ), true ) == 0 )
					return materialInstance;
			}

			return null;
		}
	}
}
