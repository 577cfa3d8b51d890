using System;

namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	/// <summary>
	/// The value of a technique's channel (diffuse, transparent...): a colour or a texture.
	/// </summary>
	public abstract class ChannelInput
	{
		#region Constructor
		protected ChannelInput( XmlElement element )
		{
			mXmlElement = element;
		}
		#endregion

		#region Public properties
		public XmlElement XmlElement
		{
			get
			{
				return mXmlElement;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Creates a <see cref="T:ColorInput"/> for a color element, a <see cref="T:TextureInput"/> for a texture element.
		/// </summary>
		public static ChannelInput Create( XmlElement element, ParameterContainer container )
		{
			if ( String.Compare( element.Name, "color", true ) == 0 )
				return new ColorInput( element );

			if ( String.Compare( element.Name, "texture", true ) == 0 )
				return new TextureInput( element, container );

			return null;
		}
		#endregion

		#region Private instance variables
		private XmlElement mXmlElement;
		#endregion
	}
}
