using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	/// <summary>
	/// Represents a collection of Profiles.
	/// </summary>
	public class ProfileList : List<Profile>
	{
	}
}
