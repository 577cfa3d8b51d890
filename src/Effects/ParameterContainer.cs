using System;

namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	/// <summary>
	/// An element of an effect that holds newparam parameters: the effect, its profiles and their techniques.
	/// </summary>
	public abstract class ParameterContainer
	{
		#region Constructor
		/// <summary>
		/// Parameters are not read here. A subclass calls ReadParameters when it needs them.
		/// </summary>
		protected ParameterContainer( XmlElement element )
		{
			mXmlElement = element;
			mParameters = new ParameterList();
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets the container whose parameters this one sees: a technique's profile, a profile's effect.
		/// </summary>
		public abstract ParameterContainer Parent
		{
			get;
		}

		public virtual ColladaDocument Document
		{
			// The top container must override this, since the default always asks the parent.
			get { return Parent.Document; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Finds a parameter by its sid in this container, then up through its parents.
		/// </summary>
		public Parameter FindParameter( string sid )
		{
			// Looking locally first lets a nearer sid hide the same sid further up.
			Parameter parameter = mParameters.Find( sid );

			// A null Parent ends the search, returning null when nothing matched.
			if ( null == parameter && null != Parent )
				parameter = Parent.FindParameter( sid );

			return parameter;
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Reads the newparam children: a surface or a sampler2D each.
		/// </summary>
		protected void ReadParameters()
		{
			foreach ( XmlElement child in mXmlElement.SelectNodes( "*" ) )
			{
				// The parameter's type is its first child element. A newparam with none is
				// skipped.
				XmlNode value = child.SelectSingleNode( "*" );

				if ( String.Compare( child.Name, "newparam", true ) != 0 || null == value )
					continue;

				string type = value.Name;

				// Any other type is ignored.
				if ( String.Compare( type, "surface", true ) == 0 )
					mParameters.Add( new Surface( child, this ) );
				else if ( String.Compare( type, "sampler2D", true ) == 0 )
					mParameters.Add( new Sampler( child, this ) );
			}
		}
		#endregion

		#region Private instance variables
		private XmlElement mXmlElement;
		private ParameterList mParameters;
		#endregion
	}
}
