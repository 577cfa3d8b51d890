using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Syvoto.VisualStudio.ColladaNet.Skinning;



namespace Syvoto.VisualStudio.ColladaNet.Geometry {
    /// <summary>
    /// An entry in a <see cref="T:Polygon"/> instance.
    /// </summary>
    public class Vertex : WeightedObject {
        #region Members
        private List<Position> mPositions = new List<Position>();
        private List<Normal> mNormals = new List<Normal>();
        private List<TextureCoordinate> mTextureCoordinates =
         new List<TextureCoordinate>();

        /// <summary>
        /// Set by UpdateSources when the position was already in its source.
        /// </summary>
        private bool mIsDuplicate;

        /// <summary>
        /// Gets the position list of the <see cref="T:Vertex"/> instance.
        /// </summary>
        /// <value>The position list.</value>
        public List<Position> Positions {
            get { return mPositions; }
        }


        /// <summary>
        /// Gets the normal list of the <see cref="T:Vertex"/> instance.
        /// </summary>
        /// <value>The normal list.</value>
        public List<Normal> Normals {
            get { return mNormals; }
        }


        /// <summary>
        /// Gets or sets the texture-coordinate list of the <see cref="T:Vertex"/> instance.
        /// </summary>
        /// <value>The texture-coordinate list.</value>
        public List<TextureCoordinate> TextureCoordinates {
            get { return mTextureCoordinates; }
            set { mTextureCoordinates = value; }
        }

        public bool IsDuplicate {
            get { return mIsDuplicate; }
            set { mIsDuplicate = value; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Intitializes a duplicate <see cref="T:Vertex"/> instance.
        /// </summary>
        /// <param name="other">The other <see cref="T:Vertex"/> instance.</param>
        public Vertex(Vertex other) :
            base(other) {
            // The lists are new but the elements are the same objects, so a change to a normal
            // through one vertex shows in the other.
            foreach (Position position in other.Positions)
                mPositions.Add(position);

            foreach (Normal normal in other.Normals)
                mNormals.Add(normal);

            foreach (TextureCoordinate tc in other.TextureCoordinates)
                mTextureCoordinates.Add(tc);
        }


        /// <summary>
        /// Initializes a vertex from mixed parameters.
        /// </summary>
        /// <param name="args">The list of mixed parameters.</param>
        public Vertex(List<object> args) :
            base(args) {
            // Other kinds of argument, such as influences, are left to the base class. The order
            // within each kind is kept, so the first Position becomes Positions[0].
            foreach (object o in args) {
                if (o is Normal)
                    mNormals.Add(o as Normal);
                else if (o is Position)
                    mPositions.Add(o as Position);
                else if (o is TextureCoordinate)
                    mTextureCoordinates.Add(o as TextureCoordinate);
            }
        }


        /// <summary>
        /// Gets a value indicating whether to the specified <see cref="T:Vertex"/> equals <see cref="T:Vertex"/> instance by comparing all positions and their indexes.
        /// </summary>
        /// <param name="vertex">The <see cref="T:Vertex"/> instance.</param>
        /// <returns>
        /// 	<c>true</c> if this instance equals; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Vertex vertex) {
            // vertex must not be null. The lists are compared element by element in order, after
            // their counts.
            if (mPositions.Count != vertex.Positions.Count
                || mNormals.Count != vertex.Normals.Count
                || mTextureCoordinates.Count != vertex.TextureCoordinates.Count)
                return false;

            for (int i = 0; i < mPositions.Count; i++)
                if (!mPositions[i].Equals(vertex.Positions[i]))
                    return false;

            for (int i = 0; i < mNormals.Count; i++)
                if (!mNormals[i].Equals(vertex.Normals[i]))
                    return false;

            for (int i = 0; i < mTextureCoordinates.Count; i++)
                if (!mTextureCoordinates[i].Equals(vertex.TextureCoordinates[i]))
                    return false;
            return true;
        }
        #endregion
    }



    /// <summary>
    /// A <see cref="PolygonPrimitive"/> implementation for polygon lists.
    /// </summary>
    public class Polylist : PolygonPrimitive {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Polylist"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        /// <param name="mesh">The Mesh instance.</param>
        public Polylist(XmlElement element, Mesh mesh, Skin skin) :
         base(element, mesh) {
            // vcount, not the count attribute, decides how many polygons are built.
            mPolygons = new List<Polygon>();
            // Running start of the current polygon in the single p array. For example, vcount "3
            // 4" gives vertices 0–2 and then 3–6, and the index of vertex v for input j is at
            // Size*v + Offset.
            int curVertCount = 0;

            // Loop through each polygon
            foreach (int vertCount in mVCount) {
                Polygon polygon = new Polygon();

                // Add each vertex in the polygon
                for (int i = 0; i < vertCount; i++) {
                    List<object> vertexParams = new List<object>();

                    for (int j = 0; j < mInputs.Count; j++) {
                        int index = mP[0][mInputs.Size *
                         (curVertCount + i) + mInputs[j].Offset];

                        if (mInputs[j].Source.ItemCount > index) {
                            vertexParams.Add(mInputs[j][index]);

                            // Pipe data from a weighted-element (joint) to the skeleton
                            if (skin != null &&
                             mInputs[j].Semantic == InputSemantic.VERTEX)
                                vertexParams.AddRange(skin.VertexWeights.Vertices[index].Influences.ToArray());
                        }
                    }
                    polygon.Vertices.Add(new Vertex(vertexParams));
                }
                mPolygons.Add(polygon);

                // Add to the current vertex
                curVertCount += vertCount;
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Updates the primitive arrays in this instance.
        /// </summary>
        private void UpdateArrays() {
            // Both arrays are rebuilt from the polygons, so vcount matches them after polygons are
            // removed or changed.
            mVCount.Clear();
            mP[0].Clear();
            foreach (Polygon polygon in mPolygons) {
                mVCount.Add(polygon.Vertices.Count);
                foreach (Vertex vertex in polygon.Vertices) {
                    // Each index goes at the offset of its input.
                    AddIndices(mP[0], vertex);
                }
            }
        }


        /// <summary>
        /// Occurs just before the document is saved to a file.
        /// </summary>
        public override void Presave() {
            // Update sources
            UpdateSources();

            // Update arrays
            UpdateArrays();

            // Update primitive element
            mPrimitiveElement.Attributes["count"].Value =
             mVCount.Count.ToString();

            // Update vcount
            System.Text.StringBuilder temp = new System.Text.StringBuilder();
            foreach (int vc in mVCount)
                temp.Append(vc.ToString() + " ");
            // Requires that the element was read with a vcount child.
            mVCountElement.InnerText = temp.ToString().Trim();

            // Update p-array
            temp.Remove(0, temp.Length);
            foreach (int p in mP[0])
                temp.Append(p.ToString() + " ");
            mPElements[0].InnerText = temp.ToString().Trim();
        }
        #endregion
    }
}
