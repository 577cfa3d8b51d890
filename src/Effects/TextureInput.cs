/*
 * Reads a texture channel input: when the element is named "texture" (ignoring case), its texture
 * attribute is resolved first to a Sampler parameter in the container, else to a matching document
 * image copied into a new ParameterTexture, and texcoord is kept as text.
 */
using System;

namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	public class TextureInput : ChannelInput
	{
		public TextureInput( XmlElement element, ParameterContainer container )
			: base( element )
		{
			if ( String.Compare( element.Name, "texture", true ) == 0 )
			{
				if ( element.HasAttribute( "texture" ) )
				{
					// Could be a Texture or a Sampler2D
					mSampler = container.FindParameter( element.Attributes[ "texture" ].Value ) as Sampler;

					if ( null == mSampler )
					{
						foreach ( Images.Image image in container.Document.Images )
						{
							// Image ids are compared ignoring case; if several images match, each
							// builds a new texture and the last one is kept, and with no match
							// both Sampler and Texture stay null.
							if ( String.Compare( image.Id, element.Attributes[ "texture" ].Value, true ) == 0 )
							{
								mTexture = new ParameterTexture( element, container );
								mTexture.Filename = image.Filename;
								mTexture.Id = image.Id;
								mTexture.Name = image.Name;
							}
						}
					}
				}

				if ( element.HasAttribute( "texcoord" ) )
					mTexCoord = element.Attributes[ "texcoord" ].Value;
			}
		}

		#region Public properties
		public Sampler Sampler
		{
			get
			{
				return mSampler;
			}
			set
			{
				mSampler = value;
			}
		}

		public ParameterTexture Texture
		{
			get
			{
				return mTexture;
			}
			set
			{
				mTexture = value;
			}
		}

		public string TexCoord
		{
			get
			{
				return mTexCoord;
			}
			set
			{
				mTexCoord = value;
			}
		}
		#endregion

		#region Private instance variables
		private Sampler mSampler;
		private ParameterTexture mTexture;
		private string mTexCoord;
		#endregion
	}
}
