/*
 * Wraps an effect element: it reads the optional id, lets the ParameterContainer base read
 * parameters, then builds a Profile for each direct child whose name starts with "profile". It is
 * the top of the parameter chain, so Parent is null and Document is the document passed in.
 */
using System;

namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	public class Effect : ParameterContainer
	{
		#region Constructor
		public Effect( XmlElement element, ColladaDocument document )
			: base( element )
		{
			mProfiles = new ProfileList();
			mDocument = document;

			if ( element.HasAttribute( "id" ) )
				mId = element.Attributes[ "id" ].Value;

			ReadParameters();

			foreach ( XmlElement child in element.SelectNodes( "*" ) )
			{
				// The match ignores case under the current culture, so both "profile_COMMON" and
				// "PROFILE_GLSL" qualify.
				if ( child.Name.StartsWith( "profile", StringComparison.CurrentCultureIgnoreCase ) )
					mProfiles.Add( new Profile( child, this ) );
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

		public override ParameterContainer Parent
		{
			get { return null; }
		}

		public override ColladaDocument Document
		{
			get { return mDocument; }
		}

		public ProfileList Profiles
		{
			get { return mProfiles; }
		}
		#endregion

		#region Private instance variables
		private string mId;
		private ColladaDocument mDocument;
		private ProfileList mProfiles;
		#endregion
	}
}
