/*
 * Binds a material symbol to a material: the symbol attribute is kept as text, and the target
 * attribute is looked up in the document's materials.
 */
namespace Syvoto.VisualStudio.ColladaNet.Materials
{
	using System.Xml;

	public class MaterialInstance
	{
		#region Constructor
		public MaterialInstance( XmlElement element, ColladaDocument document )
		{
			if ( element.HasAttribute( "symbol" ) )
				mSymbol = element.Attributes[ "symbol" ].Value;

			if ( element.HasAttribute( "target" ) )
				mTarget = document.Materials.Find( element.Attributes[ "target" ].Value );
		}
		#endregion

		#region Public properties
		public string Symbol
		{
			get
			{
				return mSymbol;
			}
			set
			{
				mSymbol = value;
			}
		}

		public Material Target
		{
			get
			{
				return mTarget;
			}
			set
			{
				mTarget = value;
			}
		}
		#endregion

		#region Private instance variables
		private string mSymbol;
		private Material mTarget;
		#endregion
	}
}
