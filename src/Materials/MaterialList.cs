using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Materials {
    /// <summary>
    /// Represents a collection of Materials.
    /// </summary>
    public class MaterialList : System.Collections.Generic.List<Material> {
        /// <summary>
        /// Finds a Material by its Id.
        /// </summary>
        /// <param name="id">The material id to search for.</param>
        /// <returns>The Material.</returns>
        public Material Find(string id) {
            // Case-insensitive, with a leading '#' stripped, so both "name" and "#name" match.
            // Returns null when no material matches.
            foreach (Material material in this) {
                if (String.Compare(material.Id, id.TrimStart("#".ToCharArray()), true) == 0) {
                    return material;
                }
            }
            return null;
        }
    }
}
