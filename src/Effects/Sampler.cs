/*
 * Builds a sampler parameter by passing the text of its first source element to the container's
 * FindParameter and keeping the result as its Surface.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	/// <summary>
	/// A sampler2D <see cref="T:Parameter"/>: it samples the <see cref="T:Surface"/> its source names.
	/// </summary>
	public class Sampler : Parameter
	{
		#region Constructor
		public Sampler( XmlElement element, ParameterContainer container )
			: base( element, container )
		{
			// Only the first match is used, and GetElementsByTagName searches all descendants, not
			// only direct children.
			foreach ( XmlElement sourceElement in element.GetElementsByTagName( "source" ) )
			{
				// The as cast leaves Surface null when the found parameter is not a Surface.
				mSurface = container.FindParameter( sourceElement.InnerText ) as Surface;
				break;
			}
		}
		#endregion

		#region Public properties
		public Surface Surface
		{
			get
			{
				return mSurface;
			}
			set
			{
				mSurface = value;
			}
		}
		#endregion

		#region Private instance variables
		private Surface mSurface;
		#endregion
	}
}
