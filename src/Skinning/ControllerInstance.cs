/*
 * Wraps a controller instance element, keeping the element itself, its url, the first skeleton
 * descendant and the controller the url resolves to in the document.
 */
namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	using System.Xml;

	public class ControllerInstance
	{
		#region Constructor
		public ControllerInstance( XmlElement element, ColladaDocument document )
		{
			mXmlElement = element;

			if ( element.HasAttribute( "url" ) )
				mUrl = element.Attributes[ "url" ].Value;

			// GetElementsByTagName searches all descendants, not just direct children, and only
			// the first hit is stored.
			foreach ( XmlElement skeletonElement in element.GetElementsByTagName( "skeleton" ) )
			{
				mSkeletonElement = skeletonElement;
				break;
			}

			// An absent or empty url skips the lookup and leaves Controller null.
			if ( !string.IsNullOrEmpty( mUrl ) )
				mController = document.Controllers.Find( mUrl );
		}
		#endregion

		#region Public properties
		public string Url
		{
			get
			{
				return mUrl;
			}
			set
			{
				mUrl = value;
			}
		}

		public Controller Controller
		{
			get
			{
				return mController;
			}
			set
			{
				mController = value;
			}
		}
		#endregion

		#region Public methods
		public void Preremove()
		{
			// Detaches the stored element from its parent in the XML tree, so it no longer appears
			// under that parent.
			mXmlElement.ParentNode.RemoveChild( mXmlElement );
		}
		#endregion

		#region Private instance variables
		private XmlElement mXmlElement = null;
		private XmlElement mSkeletonElement = null;
		private string mUrl = null;
		private Controller mController = null;
		#endregion
	}
}
