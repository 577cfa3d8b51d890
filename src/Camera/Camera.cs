/*
 * Wraps a camera element, reading its optional id and name and building a Lens from any
 * perspective or orthographic descendant; the setters change only this object, not the XML
 * element.
 */
namespace Syvoto.VisualStudio.ColladaNet.Camera
{
	using System.Xml;

	public class Camera
	{
		#region Constructor
		public Camera( XmlElement element )
		{
			mCameraElement = element;

			if ( element.HasAttribute( "id" ) )
				mId = element.Attributes[ "id" ].Value;

			if ( element.HasAttribute( "name" ) )
				mName = element.Attributes[ "name" ].Value;

            // Each matching element replaces the previous lens, and orthographic elements are read
            // second, so when both kinds exist the last orthographic one wins; with neither, Lens
            // stays null.
            foreach (XmlElement lens in element.GetElementsByTagName("perspective"))
                mLens = new Lens(lens);
            foreach (XmlElement lens in element.GetElementsByTagName("orthographic"))
                mLens = new Lens(lens);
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

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}

        public Lens Lens
        {
            get
            {
                return mLens;
            }
            set
            {
                mLens = value;
            }
        }
		#endregion

		#region Public methods
		public void Presave()
		{
		}
		#endregion

		#region Private instance variables
		private XmlElement mCameraElement = null;
		private string mId = null;
		private string mName = null;
        private Lens mLens;
		#endregion
	}
}
