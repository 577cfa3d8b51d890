using System.Collections.Generic;
using System.Xml;



namespace Syvoto.VisualStudio.ColladaNet.Scene {
    /// <summary>
    /// VisualScene holds the top-level nodes of a visual_scene element. It keeps the element so
    /// that skeleton references can be searched later.
    /// </summary>
    public class VisualScene {
        #region Members
        private XmlElement mVisualSceneElement;
        private string mId;
        private NodeList mNodes;

        /// <summary>
        /// Gets or sets the id of the <see cref="T:VisualScene"/> 
        /// instance.
        /// </summary>
        /// <value>The id.</value>
        public string Id {
            get { return mId; }
            set { mId = value; }
        }


        /// <summary>
        /// Gets the node list of the <see cref="T:VisualScene"/> 
        /// instance.
        /// </summary>
        /// <value>The node list.</value>
        public NodeList Nodes {
            get { return mNodes; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:VisualScene"/> 
        /// class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        public VisualScene(XmlElement element) {
            mVisualSceneElement = element;

            mNodes = new NodeList();

            if (element.HasAttribute("id"))
                mId = element.Attributes["id"].Value;

            // Only direct node children are collected. Nested nodes are built by Node itself.
            foreach (XmlElement child in element.SelectNodes("*")) {
                if (string.Compare(child.Name, "node", true) == 0)
                    mNodes.Add(new Node(child, null));
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Occurs just before the document is saved to a file.
        /// </summary>
        public void Presave() {
            foreach (Node node in mNodes)
                node.Presave();
        }
        /// <summary>
        /// Combines multiple skeletons into one tree of nodes.
        /// </summary>
        /// <returns>A dictionary for all nodes that have changed.</returns>
        public Dictionary<string, string> CombineSkeletons() {
            // Find all skeletons in this scene:
            NodeList skeletons = new NodeList();
            // GetElementsByTagName searches all descendants in document order. An id listed twice
            // therefore appears twice in skeletons.
            foreach (XmlNode skeletonElement in
                mVisualSceneElement.GetElementsByTagName("skeleton")) {
                // Skeletons are referenced by id.
                Node skeleton = Nodes.Find(skeletonElement.InnerText);

                if (skeleton != null)
                    skeletons.Add(skeleton);
            }

            // Hash of changed node sids.
            Dictionary<string, string> changedNodes = new Dictionary<string, string>();

            // Combine all skeletons into the first skeleton:
            if (skeletons.Count > 0) {
                // Each later skeleton is folded into the first. RemoveAt(1) then shifts the next
                // one into position 1, so the loop ends with one skeleton.
                while (skeletons.Count > 1) {
                    skeletons[0].SubsumeTree(skeletons[1], changedNodes);
                    skeletons.RemoveAt(1);
                }
            }

            // Keys are the ids of merged-away nodes and values are the ids that replaced them. The
            // dictionary is empty when fewer than two skeletons are found.
            return changedNodes;
        }
        #endregion
    }
}
