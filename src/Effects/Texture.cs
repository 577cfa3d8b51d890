using System.Xml;
using Syvoto.VisualStudio.ColladaNet.Images;



namespace Syvoto.VisualStudio.ColladaNet.Effects {
    /// <summary>
    /// A type of <see cref="T:Effects.ParameterTexture"/>.
    /// </summary>
    public class Texture : ParameterTexture {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Texture"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        public Texture(XmlElement element, ParameterContainer container) :
         base(element, container) {
            // The id and name attributes are optional and stay null when absent.
            if (element.HasAttribute("id"))
                Id = element.Attributes["id"].Value;

            if (element.HasAttribute("name"))
                Name = element.Attributes["name"].Value;

            // The last init_from wins, and its text is stored as the filename unchanged.
            foreach (XmlElement child in element.SelectNodes("*")) {
                if (string.Compare(child.Name, "init_from", true) == 0)
                    Filename = child.InnerText;
            }

            mTextureElement = element;
        }
        #endregion
    }
}
