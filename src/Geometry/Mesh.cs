/*
 * Parses a mesh element into sources, a vertices block and primitives, and offers whole-mesh
 * edits: averaging normals at shared positions, building polygon adjacency and removing polygons
 * by an occlusion test. Occlusion removal first buckets the occluding geometries' polygons by bone
 * name, then merges the buckets for each bone-name set among this mesh's polygons, and finally
 * casts a ray from each polygon. Presave must run before the XML is written, so sources are
 * rebuilt from the edited polygons.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Syvoto.VisualStudio.ColladaNet.Skinning;

namespace Syvoto.VisualStudio.ColladaNet.Geometry {
    public class Mesh {
        private XmlElement mMeshElement;
        private Geometry mGeometry;
        private SourceList mSources;
        private Vertices mVertices;
        private System.Collections.Generic.List<Primitive> mPrimitives;

        public Geometry Geometry {
            get { return mGeometry; }
            set { mGeometry = value; }
        }
        public SourceList Sources {
            get { return mSources; }
        }
        public Vertices Vertices {
            get { return mVertices; }
        }
        public System.Collections.Generic.List<Primitive> Primitives {
            get { return mPrimitives; }
        }

        /// <summary>
        /// Recounted on every read from the primitives' current lists, so it reflects removals.
        /// </summary>
        public int PolygonCount {
            get {
                int count = 0;
                foreach (Primitive primitive in mPrimitives) {
                    count += primitive.Polygons.Count;
                }
                return count;
            }
        }

        public Mesh(XmlElement element, Geometry geometry) {
            mMeshElement = element;
            mGeometry = geometry;

            mSources = new SourceList();
            mPrimitives = new System.Collections.Generic.List<Primitive>();

            foreach (XmlElement childElement in element.SelectNodes("*")) {
                if (String.Compare(childElement.Name, "source", true) == 0) {
                    mSources.Add(new Source(childElement));
                } else if (String.Compare(childElement.Name, "vertices", true) == 0) {
                    // Vertices also goes into the source list, so Find and Presave treat it like
                    // any other source.
                    mVertices = new Vertices(childElement, this);
                    mSources.Add(mVertices);
                } else if (Enum.IsDefined(typeof(PrimitiveType), childElement.Name)) {
                    // The controller is looked up for every primitive; an unskinned geometry gives
                    // a null skin and no influences in its vertices.
                    Controller controller = geometry.Document.Controllers.FindByGeometryName(geometry.Id);
                    Skin skin = (controller != null ? controller.Skin : null);
                    mPrimitives.Add(Primitive.Create(childElement, this, skin));
                }
            }
        }

        public void Presave() {
            // Sources are emptied first so the primitive Presave calls that follow start from
            // empty sources; the sources' own Presave runs last, on what the primitives left in
            // them.
            foreach (ISource source in mSources) {
                source.Clear();
                source.AllowDuplicates = false;
            }
            foreach (Primitive primitive in mPrimitives) {
                primitive.Presave();
            }
            foreach (ISource source in mSources) {
                source.Presave();
            }
        }

        /// <summary>
        /// Only each vertex's first position and first normal are used.
        /// </summary>
        public void MergeCoincidentNormals() {
            Dictionary<string, HashSet<Normal>> normalsByPosition = new Dictionary<string, HashSet<Normal>>();
            foreach (Primitive primitive in mPrimitives) {
                foreach (Polygon polygon in primitive.Polygons) {
                    foreach (Vertex vertex in polygon.Vertices) {
                        // Positions count as shared only when all three coordinates format to the
                        // same text.
                        String key = vertex.Positions[0].X.ToString() + ":" + vertex.Positions[0].Y.ToString() + ":" + vertex.Positions[0].Z.ToString();
                        HashSet<Normal> normals = null;
                        if (!normalsByPosition.ContainsKey(key)) {
                            normalsByPosition.Add(key, new HashSet<Normal>());
                        }
                        normals = normalsByPosition[key];
                        normals.Add(vertex.Normals[0]);
                    }
                }
            }
            foreach (String key in normalsByPosition.Keys) {
                HashSet<Normal> normals = normalsByPosition[key];
                Normal avgNormal = new Normal(0, 0, 0);
                foreach (Normal normal in normals) {
                    avgNormal.X += normal.X;
                    avgNormal.Y += normal.Y;
                    avgNormal.Z += normal.Z;
                }
                // Example: normals (1,0,0) and (0,1,0) at one position sum to (1,1,0) and
                // normalize to about (0.707,0.707,0).
                avgNormal.Normalize();
                foreach (Normal normal in normals) {
                    // Every normal in the bucket gets the averaged direction, so all vertices at
                    // that position shade alike.
                    normal.Vector = avgNormal.Vector;
                }
            }
        }

        public void GenerateAdjacency() {
            foreach (Primitive primitive in this.Primitives) {
                foreach (Polygon polygon in primitive.Polygons) {
                    // Each polygon calls back into FindAdjacentPolygon on this mesh to search all
                    // primitives.
                    polygon.GenerateAdjacency(this);
                }
            }
        }

        internal Polygon FindAdjacentPolygon(Polygon polygon, Edge edge) {
            foreach (Primitive primitive in mPrimitives) {
                // The first primitive that finds a neighbour wins; later ones are not searched.
                Polygon adjacentPolygon = primitive.FindAdjacentPolygon(polygon, edge);
                if (adjacentPolygon != null) {
                    return adjacentPolygon;
                }
            }
            return null;
        }

        /// <summary>
        /// Same as RemoveNonOccludedPolygons but removes polygons the test reports as occluded.
        /// </summary>
        public int RemoveOccludedPolygons(System.Collections.Generic.List<Geometry> occludingGeometries, bool bUseFaceNormals, bool bUseVertexNormals, UIUpdate.UIUpdateEvent UIupdate) {
            return RemovePolygons(occludingGeometries, bUseFaceNormals, bUseVertexNormals, UIupdate, true);
        }

        public int RemoveNonOccludedPolygons(System.Collections.Generic.List<Geometry> occludingGeometries, bool bUseFaceNormals, bool bUseVertexNormals, UIUpdate.UIUpdateEvent UIupdate) {
            return RemovePolygons(occludingGeometries, bUseFaceNormals, bUseVertexNormals, UIupdate, false);
        }

        /// <summary>
        /// Removes the polygons that the occluding geometries' polygons of the same bones occlude, or those they don't.
        /// </summary>
        private int RemovePolygons(System.Collections.Generic.List<Geometry> occludingGeometries, bool bUseFaceNormals, bool bUseVertexNormals, UIUpdate.UIUpdateEvent UIupdate, bool bOccluded) {
            // If PolygonCount is 0, none of the loops that divide by totalNum run.
            int num = 0;
            int totalNum = this.PolygonCount;
            int removed = 0;

            Dictionary<string, HashSet<Polygon>> polygonsByBoneName = new Dictionary<string, HashSet<Polygon>>();
            Dictionary<string, HashSet<Polygon>> polygonsByBoneNames = new Dictionary<string, HashSet<Polygon>>();

            if (UIupdate != null) {
                // Section headings pass false and percentage updates pass true.
                UIupdate("    Building culling cache...", false);
            }
            foreach (Geometry geometry in occludingGeometries) {
                foreach (Mesh mesh in geometry.Meshes) {
                    foreach (Primitive primitive in mesh.Primitives) {
                        foreach (Polygon polygon in primitive.Polygons) {
                            // A polygon with several bones lands in several buckets.
                            foreach (string boneName in polygon.BoneNames) {
                                if (!polygonsByBoneName.ContainsKey(boneName)) {
                                    polygonsByBoneName.Add(boneName, new HashSet<Polygon>());
                                }
                                polygonsByBoneName[boneName].Add(polygon);
                            }
                        }
                    }
                }
            }

            if (UIupdate != null) {
                UIupdate("\n    Merging cache buckets: ", false);
            }
            num = 0;
            foreach (Primitive primitive in mPrimitives) {
                foreach (Polygon polygon in primitive.Polygons) {
                    num++;
                    // Polygons with the same bone-name string share one merged set, so each union
                    // is built once per distinct set.
                    String key = polygon.BoneNamesString;
                    if (!polygonsByBoneNames.ContainsKey(key)) {
                        HashSet<Polygon> polygons = new HashSet<Polygon>();
                        foreach (string boneName in polygon.BoneNames) {
                            if (polygonsByBoneName.ContainsKey(boneName)) {
                                polygons.UnionWith(polygonsByBoneName[boneName]);
                            }
                        }
                        polygonsByBoneNames.Add(key, polygons);
                    }
                    if (UIupdate != null) {
                        UIupdate(String.Format("{0}%", num * 100 / totalNum), true);
                    }
                }
            }

            if (UIupdate != null) {
                UIupdate("\n    Removing occluded polygons: ", false);
            }
            num = 0;
            foreach (Primitive primitive in mPrimitives) {
                // i advances only when nothing is removed, because RemoveAt shifts the next
                // polygon into slot i.
                for (int i = 0; i < primitive.Polygons.Count; ) {
                    num++;
                    Polygon polygon = primitive.Polygons[i];
                    // The key is always present, as the merge pass visited every polygon of these
                    // same primitives.
                    HashSet<Polygon> potentialOccluders = polygonsByBoneNames[polygon.BoneNamesString];
                    if (UIupdate != null) {
                        UIupdate(String.Format("{0} : {1}% - {2} polygons removed...", primitive, num * 100 / totalNum, removed), true);
                    }
                    // The bOccluded flag decides which outcome removes the polygon.
                    if (this.IsOccluded(polygon, potentialOccluders, bUseFaceNormals, bUseVertexNormals) == bOccluded) {
                        primitive.Polygons.RemoveAt(i);
                        removed++;
                    } else {
                        i++;
                    }
                }
            }
            return removed;
        }

        private bool IsOccluded(Polygon polygon, HashSet<Polygon> potentialOccluders, bool bUseFaceNormals, bool bUseVertexNormals) {

            // The ray starts at the polygon's centre and points along its normal.
            Ray ray = new Ray(polygon.GetCenterPoint(), polygon.Normal);

            Polygon closestIntersectedPolygon = null;
            float closestDistance = 0;
            foreach (Polygon occluderPolygon in potentialOccluders) {
                // Skips the polygon itself, which is a candidate when this mesh is among the
                // occluding geometries.
                if (occluderPolygon == polygon) {
                    continue;
                }

                float dot = Microsoft.DirectX.Vector3.Dot(ray.Direction, occluderPolygon.Normal);
                // Only occluders whose normal points at least partly along the ray count; a NaN
                // dot is rejected as well.
                if (!(dot > 0)) {
                    continue;
                }

                Microsoft.DirectX.Vector3 point = Microsoft.DirectX.Vector3.Empty;
                if (ray.Intersects(occluderPolygon, ref point)) {
                    float distance = Microsoft.DirectX.Vector3.Length(point - ray.Position);
                    if ((closestIntersectedPolygon == null) || (distance < closestDistance)) {
                        closestIntersectedPolygon = occluderPolygon;
                        closestDistance = distance;
                    }
                }
            }
            // Any qualifying hit marks the polygon occluded.
            if (closestIntersectedPolygon != null) {
                return true;
            }

            return false;
        }

        private bool PolygonsShareBone(Polygon p0, Polygon p1) {
            System.Collections.Generic.List<string> a = p0.BoneNames;
            System.Collections.Generic.List<string> b = p1.BoneNames;
            foreach (string name in a) {
                if (b.Contains(name)) {
                    return true;
                }
            }
            return false;
        }
    }
}
