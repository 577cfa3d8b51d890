/*
 * Builds a sampler from its XML element, taking the optional id and one Input per descendant input
 * element, each bound to the source its "source" attribute names in the owning animation's
 * sources.
 */
namespace Syvoto.VisualStudio.ColladaNet.Animations
{
	using System.Xml;

	public class Sampler
	{
		#region Constructor
		public Sampler( XmlElement element, Animation animation )
		{
			mInputs = new InputList();

			if ( element.HasAttribute( "id" ) )
				mId = element.Attributes[ "id" ].Value;

			foreach ( XmlElement inputElement in element.GetElementsByTagName( "input" ) )
			{
				// Each input element needs a source attribute, or reading .Value throws.
				Input input = new Input( inputElement, animation.Sources.Find( inputElement.Attributes[ "source" ].Value ) );
				mInputs.Add( input );
			}
		}
		#endregion

		#region Public properties

		public string Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
			}
		}

		public InputList Inputs
		{
			get
			{
				return mInputs;
			}
		}
		#endregion

		#region Private instance variables
		private string mId;
		private InputList mInputs;
		#endregion
	}
}
