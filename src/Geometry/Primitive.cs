/*
 * Parses a mesh primitive element into index arrays and writes edited polygons back to it. The
 * constructor records the count and material, wraps each input child with its mesh source, and
 * splits vcount and every p element into integer lists; subclasses then build mPolygons from mP,
 * mInputs and mCount. Create picks the subclass from the element's name. On save, PresavePolygons
 * drops the old p elements, stores every vertex's data into the sources through UpdateSources,
 * rebuilds mP through AddIndices, and appends one new p element per polygon.
 */
using Syvoto.VisualStudio.ColladaNet.Materials;
using Syvoto.VisualStudio.ColladaNet.Skinning;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	public abstract class Primitive
	{
		protected XmlElement mPrimitiveElement;

		/// <summary>
		/// The p child elements in document order; PresavePolygons removes them and fills this list
		/// with the replacements.
		/// </summary>
		protected List<XmlElement> mPElements = new List<XmlElement>();

		protected XmlElement mVCountElement;

		protected int mCount;

		protected InputList mInputs = new InputList();

		/// <summary>
		/// Vertex counts parsed from vcount, one per polygon; empty when there is no vcount child.
		/// </summary>
		protected List<int> mVCount = new List<int>();

		/// <summary>
		/// One integer list per p element, with indices interleaved by input offset;
		/// PresavePolygons clears it and refills it from mPolygons.
		/// </summary>
		protected List<List<int>> mP = new List<List<int>>();

		protected List<Polygon> mPolygons = new List<Polygon>();

		protected Material mMaterial;

		public List<Polygon> Polygons
		{
			get
			{
				return mPolygons;
			}
		}

		public Material Material
		{
			get
			{
				return mMaterial;
			}
			set
			{
				mMaterial = value;
			}
		}

		public Primitive()
		{
		}

		public Primitive(XmlElement element, Mesh mesh)
		{
			mPrimitiveElement = element;
			// Without a count attribute, mCount stays 0.
			if (element.HasAttribute("count"))
			{
				mCount = int.Parse(element.Attributes["count"].Value);
			}
			if (element.HasAttribute("material"))
			{
				// The material attribute names a material instance in the owning document; an
				// unmatched name leaves Material null.
				MaterialInstance materialInstance = mesh.Geometry.Document.MaterialInstances.Find(element.Attributes["material"].Value);
				if (materialInstance != null)
				{
					mMaterial = materialInstance.Target;
				}
			}
			// Only direct child elements are visited, and children with any other name are
			// ignored.
			foreach (XmlElement childNode in element.SelectNodes("*"))
			{
				if (childNode.Name == "input")
				{
					mInputs.Add(new Input(childNode, mesh.Sources.Find(childNode.Attributes["source"].Value)));
				}
				else if (childNode.Name == "vcount")
				{
					mVCountElement = childNode;
				}
				else if (childNode.Name == "p")
				{
					mPElements.Add(childNode);
				}
			}
			if (mVCountElement != null)
			{
				// A null separator array with RemoveEmptyEntries splits on any whitespace, so runs
				// of spaces or line breaks yield no empty items.
				string[] counts = mVCountElement.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				foreach (string count in counts)
				{
					mVCount.Add(int.Parse(count));
				}
			}
			foreach (XmlElement pElement in mPElements)
			{
				List<int> indices = new List<int>();
				string[] items = pElement.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				foreach (string item in items)
				{
					if (!string.IsNullOrEmpty(item))
					{
						// A token that int.Parse rejects is dropped, and the list then holds one
						// item fewer.
						try
						{
							indices.Add(int.Parse(item));
						}
						catch
						{
						}
					}
				}
				mP.Add(indices);
			}
		}

		public static Primitive Create(XmlElement element, Mesh mesh, Skin skin)
		{
			// The element name must match a PrimitiveType member exactly, because Enum.Parse
			// throws on any other name.
			switch ((PrimitiveType)Enum.Parse(typeof(PrimitiveType), element.Name))
			{
			case PrimitiveType.lines:
				return new Lines(element, mesh, skin);
			case PrimitiveType.linestrips:
				return new Linestrips(element, mesh, skin);
			case PrimitiveType.polygons:
				return new Polygons(element, mesh, skin);
			case PrimitiveType.polylist:
				return new Polylist(element, mesh, skin);
			case PrimitiveType.triangles:
				return new Triangles(element, mesh, skin);
			case PrimitiveType.trifans:
				return new Trifans(element, mesh, skin);
			case PrimitiveType.tristrips:
				return new Tristrips(element, mesh, skin);
			default:
				return null;
			}
		}

		/// <summary>
		/// Stores each vertex's data in the input sources. An existing identical entry found by
		/// GetIndex is reused, and AddRange appends the data only when GetIndex returns -1. Only
		/// the first position and the first normal of a vertex are handled, and texture coordinate
		/// i goes to the i-th TEXCOORD input for as long as both exist.
		/// </summary>
		protected void UpdateSources()
		{
			Input positionInput = mInputs.Find(InputSemantic.VERTEX);
			Input normalInput = mInputs.Find(InputSemantic.NORMAL);
			List<Input> texcoordInputs = mInputs.FindAll(delegate(Input input) { return input.Semantic == InputSemantic.TEXCOORD; });
			foreach (Polygon polygon in mPolygons)
			{
				foreach (Vertex vertex in polygon.Vertices)
				{
					if (positionInput != null)
					{
						vertex.Positions[0].Index = positionInput.Source.GetIndex(vertex.Positions[0].Elements);
						if (vertex.Positions[0].Index == -1)
						{
							vertex.Positions[0].Index = positionInput.Source.AddRange(vertex.Positions[0].Elements);
						}
						else
						{
							// Only a reused position marks the vertex as a duplicate; reused
							// normals and texture coordinates never set this flag.
							vertex.IsDuplicate = true;
						}
					}
					if (normalInput != null)
					{
						vertex.Normals[0].Index = normalInput.Source.GetIndex(vertex.Normals[0].Elements);
						if (vertex.Normals[0].Index == -1)
						{
							vertex.Normals[0].Index = normalInput.Source.AddRange(vertex.Normals[0].Elements);
						}
					}
					for (int i = 0; i < texcoordInputs.Count && i < vertex.TextureCoordinates.Count; i++)
					{
						vertex.TextureCoordinates[i].Index = texcoordInputs[i].Source.GetIndex(vertex.TextureCoordinates[i].Elements);
						if (vertex.TextureCoordinates[i].Index == -1)
						{
							vertex.TextureCoordinates[i].Index = texcoordInputs[i].Source.AddRange(vertex.TextureCoordinates[i].Elements);
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends the other primitive's Polygon objects themselves, so both primitives then share
		/// those objects.
		/// </summary>
		public void Combine(Primitive prim)
		{
			mPolygons.AddRange(prim.Polygons);
		}

		/// <summary>
		/// Looks for another polygon that holds an edge equal to edge0. Each candidate's vertices
		/// are walked in pairs with wrap-around, so four vertices give edges 0-1, 1-2, 2-3 and 3-0.
		/// Edges are built from first positions and compared with Edge.Equals, and polygon0 itself
		/// is skipped by reference.
		/// </summary>
		internal Polygon FindAdjacentPolygon(Polygon polygon0, Edge edge0)
		{
			foreach (Polygon candidate in mPolygons)
			{
				if (candidate == null || candidate == polygon0)
				{
					continue;
				}
				for (int i = 0; i < candidate.Vertices.Count; i++)
				{
					Edge other = new Edge(candidate.Vertices[i].Positions[0], candidate.Vertices[(i + 1) % candidate.Vertices.Count].Positions[0]);
					if (edge0.Equals(other))
					{
						return candidate;
					}
				}
			}
			return null;
		}

		public abstract void Presave();

		/// <summary>
		/// Adds the indices of a vertex to a p-array, each at its input's offset; where inputs share an offset, the first one's.
		/// </summary>
		protected void AddIndices(List<int> array, Vertex vertex)
		{
			int[] entry = new int[mInputs.Size];
			bool[] isSet = new bool[mInputs.Size];
			// Normals and texture coordinates are handed out in input order, so the second NORMAL
			// input gets the vertex's second normal.
			int normal = 0, texcoord = 0;
			foreach (Input input in mInputs)
			{
				int index = -1;
				if (input.Semantic == InputSemantic.VERTEX && vertex.Positions.Count > 0)
					index = vertex.Positions[0].Index;
				else if (input.Semantic == InputSemantic.NORMAL && normal < vertex.Normals.Count)
					index = vertex.Normals[normal++].Index;
				else if (input.Semantic == InputSemantic.TEXCOORD && texcoord < vertex.TextureCoordinates.Count)
					index = vertex.TextureCoordinates[texcoord++].Index;
				// An index of -1 means the vertex has no data for this input, and the slot is left
				// at 0.
				if (index != -1 && !isSet[input.Offset])
				{
					entry[input.Offset] = index;
					isSet[input.Offset] = true;
				}
			}
			array.AddRange(entry);
		}

		/// <summary>
		/// Appends one index list per polygon to mP, so mP must be cleared first, as
		/// PresavePolygons does.
		/// </summary>
		private void UpdatePolygonArrays()
		{
			foreach (Polygon polygon in mPolygons)
			{
				List<int> array = new List<int>();
				foreach (Vertex vertex in polygon.Vertices)
				{
					AddIndices(array, vertex);
				}
				mP.Add(array);
			}
		}

		/// <summary>
		/// Writes the polygons back, one p element each.
		/// </summary>
		protected void PresavePolygons()
		{
			// The old p elements are detached first, so the element ends up holding only the
			// rewritten ones.
			foreach (XmlElement element in mPElements)
			{
				element.ParentNode.RemoveChild(element);
			}
			mPElements.Clear();
			mP.Clear();

			// The sources must be updated before the arrays, because AddIndices reads the Index
			// values that UpdateSources assigns.
			UpdateSources();
			UpdatePolygonArrays();

			// The count attribute becomes the number of polygons, which equals the number of p
			// elements written.
			mPrimitiveElement.SetAttribute("count", mP.Count.ToString());
			XmlElement pelement;

			foreach (List<int> values in mP)
			{
				StringBuilder builder = new StringBuilder();

				foreach (int value in values)
				{
					builder.Append(value.ToString() + " ");
				}

				// The new p element is created in the primitive's own namespace so that it matches
				// its parent.
				pelement = mPrimitiveElement.OwnerDocument.CreateElement(
					"p",
					mPrimitiveElement.NamespaceURI);
				// Trim drops the space left after the last index, so indices 3, 0 and 7 become "3
				// 0 7".
				pelement.InnerText = builder.ToString().Trim();
				mPrimitiveElement.AppendChild(pelement);
				mPElements.Add(pelement);
			}
		}
	}
}
