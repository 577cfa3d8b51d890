/*
 * Abstract base for a document that subclasses must make savable in place or to a new file, and
 * that reports and accepts a dirty flag.
 */
namespace Syvoto.VisualStudio.ColladaNet
{
	public abstract class ColladaDocumentRoot
	{
		#region Constructor
		protected ColladaDocumentRoot()
		{
		}
		#endregion

		#region Public methods
		public abstract void Save();

		public abstract void SaveAs( string filename );
		#endregion

		#region Public properties
		public abstract bool IsDirty
		{
			get;
			set;
		}
		#endregion
	}
}
