/*
 * Base for a newparam: it keeps the element's sid and the container it was created in.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	/// <summary>
	/// A newparam of a <see cref="T:ParameterContainer"/>.
	/// </summary>
	public class Parameter
	{
		#region Constructor
		public Parameter( XmlElement element, ParameterContainer container )
		{
			mContainer = container;

			// Without a sid attribute, Sid stays null.
			if ( element.HasAttribute( "sid" ) )
				mSid = element.Attributes[ "sid" ].Value;
		}
		#endregion

		#region Public properties
		public string Sid
		{
			get
			{
				return mSid;
			}
			set
			{
				mSid = value;
			}
		}
		#endregion

		#region Protected instance variables
		/// <summary>
		/// Protected so derived parameters can reach their container.
		/// </summary>
		protected ParameterContainer mContainer;
		#endregion

		#region Private instance variables
		private string mSid;
		#endregion
	}
}
