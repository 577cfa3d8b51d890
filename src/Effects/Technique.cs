using System;

namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	/// <summary>
	/// A technique of a <see cref="T:Profile"/>.
	/// </summary>
	public class Technique : ParameterContainer
	{
		#region Constructor
		/// <summary>
		/// Does not read parameters.
		/// </summary>
		public Technique( XmlElement element, Profile profile )
			: base( element )
		{
			mProfile = profile;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// The profile is the parent, so FindParameter climbs from technique to profile.
		/// </summary>
		public override ParameterContainer Parent
		{
			get { return mProfile; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Creates a <see cref="T:Lambert"/> where the technique holds a lambert, phong or blinn element, else a plain technique.
		/// </summary>
		public static Technique Create( XmlElement element, Profile profile )
		{
			XmlNode first = element.SelectSingleNode( "*" );

			if ( null != first )
			{
				// Only the first child element decides the type, compared without case.
				switch ( first.Name.ToLower() )
				{
					case "lambert":
					case "phong":
					case "blinn":
						return new Lambert( element, profile );
				}
			}

			return new Technique( element, profile );
		}
		#endregion

		#region Private instance variables
		private Profile mProfile;
		#endregion
	}
}
