/*
 * Reads an animation channel element: it looks up its sampler in the animation by the source
 * attribute and builds a Target from the target attribute, and either stays null when its
 * attribute is absent.
 */
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Animations
{
	public class Channel
	{
		private Sampler mSampler;

		private Target mTarget;

		public Sampler Sampler
		{
			get
			{
				return mSampler;
			}
		}

		public Target Target
		{
			get
			{
				return mTarget;
			}
		}

		public Channel(XmlElement element, Animation animation)
		{
			if (element.HasAttribute("source"))
			{
				mSampler = animation.Samplers.Find(element.Attributes["source"].Value);
			}
			if (element.HasAttribute("target"))
			{
				mTarget = new Target(element.Attributes["target"].Value);
			}
		}
	}
}
