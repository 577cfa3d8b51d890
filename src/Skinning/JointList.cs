/*
 * A joint list that ignores joints it already contains when adding, and finds or removes by name
 * case-insensitively, acting on the first match only.
 */
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	public class JointList : List<Joint>
	{
		/// <summary>
		/// Hides List.Add rather than overriding it, so calls made through a List&lt;Joint&gt;
		/// reference skip the check.
		/// </summary>
		public new void Add(Joint joint)
		{
			if (!Contains(joint))
			{
				base.Add(joint);
			}
		}

		public Joint Find(string name)
		{
			foreach (Joint item in this)
			{
				if (string.Compare(item.Name, name, true) == 0)
				{
					return item;
				}
			}
			return null;
		}

		public void Remove(string name)
		{
			Joint item = Find(name);
			if (item != null)
			{
				base.Remove(item);
			}
		}
	}
}
