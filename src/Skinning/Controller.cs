/*
 * Reads a controller element: its id, and a Skin built from the first skin element under it.
 * Presave passes the document on to that skin and does nothing when there is none.
 */
namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	using System.Xml;

	/// <summary>
	/// A controller of the library_controllers: the skin that binds a geometry to joints.
	/// </summary>
	public class Controller
	{
		#region Constructor
		public Controller( XmlElement element, ColladaDocument document )
		{
			if ( element.HasAttribute( "id" ) )
				mId = element.Attributes[ "id" ].Value;

			// Only the first skin is used, and GetElementsByTagName also finds nested descendants.
			foreach ( XmlElement skinElement in element.GetElementsByTagName( "skin" ) )
			{
				mSkin = new Skin( skinElement, document );
				break;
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

		public Skin Skin
		{
			get
			{
				return mSkin;
			}
		}
		#endregion

		#region Public methods
		public void Presave( ColladaDocument document )
		{
			if ( null != mSkin )
				mSkin.Presave( document );
		}
		#endregion

		#region Private instance variables
		/// <summary>
		/// Both stay null when the element lacks an id attribute or a skin element.
		/// </summary>
		private string mId = null;
		private Skin mSkin = null;
		#endregion
	}
}
