/*
 * Wraps one profile element of an effect: maps the element name to a ProfileType, reads the
 * optional platform attribute, reads parameters through the base class, and builds a technique via
 * Technique.Create for each direct child named "technique". Parent returns the owning effect,
 * which links the profile into the parameter chain.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	public class Profile : ParameterContainer
	{
		#region Constructor
		public Profile( XmlElement element, Effect effect )
			: base( element )
		{
			mTechniques = new TechniqueList();
			mEffect = effect;

			// Names are compared exactly and with case, unlike the prefix check in Effect. A name
			// such as "profile_common" matches no case, leaving the enum's default value.
			// "profile_GLES2" maps to GLES_20.
			switch ( element.Name )
			{
				case "profile_COMMON":
					mProfileType = ProfileType.COMMON;
					break;

				case "profile_CG":
					mProfileType = ProfileType.CG;
					break;

				case "profile_GLSL":
					mProfileType = ProfileType.GLSL;
					break;

				case "profile_GLES":
					mProfileType = ProfileType.GLES;
					break;

				case "profile_HLSL":
					mProfileType = ProfileType.HLSL;
					break;

				case "profile_GLES2":
					mProfileType = ProfileType.GLES_20;
					break;
			}

			if ( element.HasAttribute( "platform" ) )
				mPlatform = element.Attributes[ "platform" ].Value;

			ReadParameters();

			foreach ( XmlElement techniqueElement in element.SelectNodes( "*" ) )
			{
				// Only children named exactly "technique" are used; siblings such as parameter
				// elements are skipped here.
				if ( techniqueElement.Name == "technique" )
					mTechniques.Add( Technique.Create( techniqueElement, this ) );
			}
		}
		#endregion

		#region Public properties
		public Effect Effect
		{
			get
			{
				return mEffect;
			}
			set
			{
				mEffect = value;
			}
		}

		public ProfileType ProfileType
		{
			get
			{
				return mProfileType;
			}
			set
			{
				mProfileType = value;
			}
		}

		public string Platform
		{
			get
			{
				return mPlatform;
			}
			set
			{
				mPlatform = value;
			}
		}

		public TechniqueList Techniques
		{
			get { return mTechniques; }
		}

		public override ParameterContainer Parent
		{
			get { return mEffect; }
		}
		#endregion

		#region Private instance variables
		private Effect mEffect;
		private ProfileType mProfileType;
		private string mPlatform;
		private TechniqueList mTechniques;
		#endregion
	}
}
