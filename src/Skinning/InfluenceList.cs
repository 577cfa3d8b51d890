/*
 * An influence list whose Find returns the first influence with the given Joint, compared with ==,
 * or null if there is none.
 */
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	public class InfluenceList : List<Influence>
	{
		public Influence Find(Joint joint)
		{
			foreach (Influence item in this)
			{
				if (item.Joint == joint)
				{
					return item;
				}
			}
			return null;
		}
	}
}
