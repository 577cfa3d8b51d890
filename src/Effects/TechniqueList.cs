using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	/// <summary>
	/// Represents a collection of Techniques.
	/// </summary>
	public class TechniqueList : List<Technique>
	{
	}
}
