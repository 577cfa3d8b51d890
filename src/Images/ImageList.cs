using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Images {
    /// <summary>
    /// Represents a collection of Images.
    /// </summary>
    public class ImageList : List<Image> {
        /// <summary>
        /// Finds an Image by its Id.
        /// </summary>
        /// <param name="id">The image id to search for.</param>
        /// <returns>The Image.</returns>
        public Image Find(string id) {
            foreach (Image image in this) {
                if (String.Compare(image.Id, id.TrimStart("#".ToCharArray()), true) == 0) {
                    return image;
                }
            }
            return null;
        }
    }
}
