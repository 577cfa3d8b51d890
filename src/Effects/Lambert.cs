/*
 * Reads a lambert technique: takes the first child element of the technique element and scans that
 * child's children for ambient, diffuse, transparent and transparency, matching names without
 * regard to case. Ambient becomes a ColorInput, diffuse and transparent go through
 * ChannelInput.Create with this technique as owner, and transparency is parsed as a number.
 */
using System;
using System.Globalization;

namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	public class Lambert : Technique
	{
		#region Constructor
		public Lambert( XmlElement element, Profile profile )
			: base( element, profile )
		{
			if ( element.HasChildNodes )
			{
				// Only the first child element is read, and any later children are ignored.
				XmlElement lambertElement = element.SelectSingleNode( "*" ) as XmlElement;

				if ( null != lambertElement )
				{
					foreach ( XmlElement xmlElement in lambertElement.SelectNodes( "*" ) )
					{
						// Each input takes the first child element of its entry. Transparency is
						// parsed with the invariant culture, so "0.5" reads as 0.5 on any locale,
						// while text that is not a number throws FormatException. Names not listed
						// here are skipped.
						if ( String.Compare( xmlElement.Name, "ambient", true ) == 0 )
							mAmbient = new ColorInput( xmlElement.SelectSingleNode( "*" ) as XmlElement );
						else if ( String.Compare( xmlElement.Name, "diffuse", true ) == 0 )
							mDiffuse = ChannelInput.Create( xmlElement.SelectSingleNode( "*" ) as XmlElement, this );
						else if ( String.Compare( xmlElement.Name, "transparent", true ) == 0 )
							mTransparent = ChannelInput.Create( xmlElement.SelectSingleNode( "*" ) as XmlElement, this );
						else if ( String.Compare( xmlElement.Name, "transparency", true ) == 0 )
							mTransparency = float.Parse( xmlElement.InnerText, CultureInfo.InvariantCulture );
					}
				}
			}
		}
		#endregion

		#region Public properties
		public ColorInput Ambient
		{
			get { return mAmbient; }
			set { mAmbient = value; }
		}

		public ChannelInput Diffuse
		{
			get { return mDiffuse; }
			set { mDiffuse = value; }
		}

		public ChannelInput Transparent
		{
			get { return mTransparent; }
			set { mTransparent = value; }
		}

		public float Transparency
		{
			get { return mTransparency; }
			set { mTransparency = value; }
		}
		#endregion

		#region Private instance variables
		private ColorInput mAmbient;
		private ChannelInput mDiffuse;
		private ChannelInput mTransparent;
		/// <summary>
		/// Stays 0 when the file has no transparency element.
		/// </summary>
		private float mTransparency;
		#endregion
	}
}
