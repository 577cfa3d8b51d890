using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	/// <summary>
	/// Represents a collection of Effects.
	/// </summary>
	public class EffectList : List<Effect>
	{
		/// <summary>
		/// Finds an Effect by its Id.
		/// </summary>
		/// <param name="id">The effect id to search for.</param>
		/// <returns>The Effect.</returns>
		public Effect Find( string id )
		{
			foreach ( Effect effect in this )
			{
				if ( String.Compare( effect.Id, id.TrimStart( "#".ToCharArray() ), true ) == 0 )
					return effect;
			}

			return null;
		}
	}
}
