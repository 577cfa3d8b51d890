/*
 * A Parameter that carries an image's id, name and file name as plain settable strings; the
 * constructor hands the element and container to the base and sets none of them, so each stays
 * null until a caller assigns it.
 */
namespace Syvoto.VisualStudio.ColladaNet.Effects
{
	using System.Xml;

	/// <summary>
	/// A <see cref="T:Parameter"/> that names an image file.
	/// </summary>
	public class ParameterTexture : Parameter
	{
		#region Constructor
		public ParameterTexture( XmlElement element, ParameterContainer container )
			: base( element, container )
		{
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

		public string Filename
		{
			get
			{
				return mFilename;
			}
			set
			{
				mFilename = value;
			}
		}
		#endregion

		#region Protected instance variables
		protected XmlElement mTextureElement;
		#endregion

		#region Private instance variables
		private string mId;
		private string mName;
		private string mFilename;
		#endregion
	}
}
