using System;
using System.Collections.Generic;



namespace Syvoto.VisualStudio.ColladaNet.Scene {
    /// <summary>
    /// Represents a collection of Nodes.
    /// </summary>
    public class NodeList : List<Node> {
        /// <summary>
        /// Finds a Node by its Id or Name, among these nodes first, then among their children.
        /// </summary>
        /// <param name="name">The id or name to search for, with or without a leading '#'.</param>
        /// <returns>The Node.</returns>
        public Node Find(string name) {
            string key = name.TrimStart("#".ToCharArray());

            foreach (Node node in this) {
                if (String.Compare(node.Id, key, true) == 0 || String.Compare(node.Name, key, true) == 0)
                    return node;
            }

            foreach (Node node in this) {
                Node child = node.Nodes.Find(key);

                if (child != null)
                    return child;
            }
            return null;
        }
    }
}
