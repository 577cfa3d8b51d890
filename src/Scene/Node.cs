/*
 * Holds one scene node read from XML and the tree below it. The constructor records id, name, sid
 * and type, collects translate, rotate, scale and matrix children as transformations in document
 * order, and recurses into node children with itself as their parent. The helpers fold the
 * transformation list into DirectX matrices or vectors, and GetWorldTransformationMatrix chains
 * the result up through the parent nodes. Presave writes the edited id, sid and name back through
 * the subtree, Preremove detaches the element, and SubsumeTree merges another tree into this one
 * by child name, moving both the objects and the XML.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Collections.Generic;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Scene
{
	public class Node
	{
		private XmlElement mXmlElement;

		private string mId;

		private string mName;

		private string mSid;

		private NodeType mType;

		private TransformationList mTransformations;

		/// <summary>
		/// Null for a root node; GetWorldTransformationMatrix and IsSubnodeOf stop walking there.
		/// </summary>
		private Node mParentNode;

		private NodeList mNodes;

		public XmlElement XmlElement
		{
			get
			{
				return mXmlElement;
			}
			set
			{
				mXmlElement = value;
			}
		}

		public string Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}

		public string Sid
		{
			get
			{
				return mSid;
			}
			set
			{
				mSid = value;
			}
		}

		public NodeType Type
		{
			get
			{
				return mType;
			}
			set
			{
				mType = value;
			}
		}

		public bool IsSkeleton
		{
			get
			{
				return mType == NodeType.JOINT;
			}
		}

		public TransformationList Transformations
		{
			get
			{
				return mTransformations;
			}
		}

		public Node ParentNode
		{
			get
			{
				return mParentNode;
			}
			set
			{
				mParentNode = value;
			}
		}

		public NodeList Nodes
		{
			get
			{
				return mNodes;
			}
			set
			{
				mNodes = value;
			}
		}

		public Node(XmlElement element, Node parent)
		{
			mTransformations = new TransformationList();
			mNodes = new NodeList();
			mXmlElement = element;
			mParentNode = parent;
			if (element.HasAttribute("id"))
			{
				mId = element.Attributes["id"].Value;
			}
			if (element.HasAttribute("name"))
			{
				mName = element.Attributes["name"].Value;
			}
			if (element.HasAttribute("sid"))
			{
				mSid = element.Attributes["sid"].Value;
			}
			// The type attribute is compared case-insensitively; any other value, or no type at
			// all, makes a plain NODE.
			if (element.HasAttribute("type") && string.Compare(element.Attributes["type"].Value, "JOINT", true) == 0)
			{
				mType = NodeType.JOINT;
			}
			else
			{
				mType = NodeType.NODE;
			}
			// Child element names are matched case-insensitively, and children with other names
			// are ignored.
			foreach (XmlElement childNode in element.SelectNodes("*"))
			{
				if (string.Compare(childNode.Name, "translate", true) == 0)
				{
					mTransformations.Add(new TranslationTransformation(childNode));
				}
				else if (string.Compare(childNode.Name, "rotate", true) == 0)
				{
					mTransformations.Add(new RotationTransformation(childNode));
				}
				else if (string.Compare(childNode.Name, "scale", true) == 0)
				{
					mTransformations.Add(new ScaleTransformation(childNode));
				}
				else if (string.Compare(childNode.Name, "matrix", true) == 0)
				{
					mTransformations.Add(new MatrixTransformation(childNode));
				}
				else if (string.Compare(childNode.Name, "node", true) == 0)
				{
					mNodes.Add(new Node(childNode, this));
				}
			}
		}

		public void Presave()
		{
			// Only attributes already present on the element are rewritten, so a value set on a
			// node whose element lacked that attribute is not written.
			if (mXmlElement != null)
			{
				if (mXmlElement.HasAttribute("id"))
				{
					mXmlElement.SetAttribute("id", mId);
				}
				if (mXmlElement.HasAttribute("sid"))
				{
					mXmlElement.SetAttribute("sid", mSid);
				}
				if (mXmlElement.HasAttribute("name"))
				{
					mXmlElement.SetAttribute("name", mName);
				}
			}
			// Recursion lets a single call on a root node refresh the whole subtree.
			foreach (Node node in mNodes)
			{
				node.Presave();
			}
		}

		public void Preremove()
		{
			if (mXmlElement != null)
			{
				// Only the XML is detached; the Node object stays in its parent's Nodes list.
				mXmlElement.ParentNode.RemoveChild(mXmlElement);
			}
		}

		/// <summary>
		/// Each transformation's matrix is multiplied on the left of the running product, so
		/// translate T followed by rotate R gives R·T, and with DirectX row vectors this applies R
		/// first and T second. Transformation types not listed here are skipped.
		/// </summary>
		public Microsoft.DirectX.Matrix GetTransformationMatrix()
		{
			Microsoft.DirectX.Matrix matrix = Microsoft.DirectX.Matrix.Identity;
			foreach (Transformation transformation in Transformations)
			{
				if (transformation is TranslationTransformation)
				{
					TranslationTransformation translationTransformation = transformation as TranslationTransformation;
					Microsoft.DirectX.Matrix translation = Microsoft.DirectX.Matrix.Translation(translationTransformation.X, translationTransformation.Y, translationTransformation.Z);
					matrix = Microsoft.DirectX.Matrix.Multiply(translation, matrix);
				}
				else if (transformation is RotationTransformation)
				{
					RotationTransformation rotationTransformation = transformation as RotationTransformation;
					Vector3 axis = new Vector3(rotationTransformation.X, rotationTransformation.Y, rotationTransformation.Z);
					// W is an angle in degrees, converted here to radians, around the axis given
					// by X, Y and Z.
					float angle = Microsoft.DirectX.Direct3D.Geometry.DegreeToRadian(rotationTransformation.W);
					Microsoft.DirectX.Matrix rotation = Microsoft.DirectX.Matrix.RotationAxis(axis, angle);
					matrix = Microsoft.DirectX.Matrix.Multiply(rotation, matrix);
				}
				else if (transformation is ScaleTransformation)
				{
					ScaleTransformation scaleTransformation = transformation as ScaleTransformation;
					Microsoft.DirectX.Matrix scaling = Microsoft.DirectX.Matrix.Scaling(scaleTransformation.X, scaleTransformation.Y, scaleTransformation.Z);
					matrix = Microsoft.DirectX.Matrix.Multiply(scaling, matrix);
				}
				else if (transformation is MatrixTransformation)
				{
					MatrixTransformation matrixTransformation = transformation as MatrixTransformation;
					matrix = Microsoft.DirectX.Matrix.Multiply(matrixTransformation.Matrix.DXMatrix, matrix);
				}
			}
			return matrix;
		}

		public Microsoft.DirectX.Matrix GetWorldTransformationMatrix()
		{
			Microsoft.DirectX.Matrix matrix = GetTransformationMatrix();
			Microsoft.DirectX.Matrix parentMatrix = Microsoft.DirectX.Matrix.Identity;
			if (ParentNode != null)
			{
				parentMatrix = ParentNode.GetWorldTransformationMatrix();
			}
			// Local times parent: with row vectors, the node's own transform applies before every
			// ancestor's. The recursion walks the whole parent chain on every call.
			return matrix * parentMatrix;
		}

		public Vector3 GetTranslation()
		{
			// Adds up the offsets of translate entries and the translation column of each matrix;
			// rotations and scales between them do not affect the sum.
			Vector3 translation = Vector3.Empty;
			foreach (Transformation transformation in Transformations)
			{
				if (transformation is TranslationTransformation)
				{
					TranslationTransformation translationTransformation = transformation as TranslationTransformation;
					translation.Add(new Vector3(translationTransformation.X, translationTransformation.Y, translationTransformation.Z));
					continue;
				}
				if (transformation is MatrixTransformation)
				{
					MatrixTransformation matrixTransformation = transformation as MatrixTransformation;
					translation.Add(matrixTransformation.Matrix.GetTranslation());
				}
			}
			return translation;
		}

		public Vector3 GetRotation()
		{
			// Sums the axis X, Y and Z of each rotate entry, leaving out its angle W, together
			// with the angles that Matrix.GetRotation yields for each matrix.
			Vector3 rotation = Vector3.Empty;
			foreach (Transformation transformation in Transformations)
			{
				if (transformation is RotationTransformation)
				{
					RotationTransformation rotationTransformation = transformation as RotationTransformation;
					rotation.Add(new Vector3(rotationTransformation.X, rotationTransformation.Y, rotationTransformation.Z));
					continue;
				}
				if (transformation is MatrixTransformation)
				{
					MatrixTransformation matrixTransformation = transformation as MatrixTransformation;
					rotation.Add(matrixTransformation.Matrix.GetRotation());
				}
			}
			return rotation;
		}

		public Vector3 GetScale()
		{
			// Starts at 1 and multiplies in each scale entry and each matrix diagonal, so scales
			// of 2 and then 3 on X give 6.
			Vector3 result = new Vector3(1f, 1f, 1f);
			foreach (Transformation transformation in Transformations)
			{
				if (transformation is ScaleTransformation)
				{
					ScaleTransformation scaleTransformation = transformation as ScaleTransformation;
					result.X *= scaleTransformation.X;
					result.Y *= scaleTransformation.Y;
					result.Z *= scaleTransformation.Z;
				}
				else if (transformation is MatrixTransformation)
				{
					MatrixTransformation matrixTransformation = transformation as MatrixTransformation;
					Vector3 scale = matrixTransformation.Matrix.GetScale();
					result.X *= scale.X;
					result.Y *= scale.Y;
					result.Z *= scale.Z;
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the same left-multiplication as GetTransformationMatrix but takes rotate entries
		/// only; matrix entries are skipped here.
		/// </summary>
		public Microsoft.DirectX.Matrix GetRotationMatrix()
		{
			Microsoft.DirectX.Matrix matrix = Microsoft.DirectX.Matrix.Identity;
			foreach (Transformation transformation in Transformations)
			{
				if (transformation is RotationTransformation)
				{
					RotationTransformation rotationTransformation = transformation as RotationTransformation;
					Vector3 axis = new Vector3(rotationTransformation.X, rotationTransformation.Y, rotationTransformation.Z);
					float angle = Microsoft.DirectX.Direct3D.Geometry.DegreeToRadian(rotationTransformation.W);
					Microsoft.DirectX.Matrix rotation = Microsoft.DirectX.Matrix.RotationAxis(axis, angle);
					matrix = Microsoft.DirectX.Matrix.Multiply(rotation, matrix);
				}
			}
			return matrix;
		}

		/// <summary>
		/// Merges secondTree's children into this node. A child for which Nodes.Find(child.Name)
		/// returns a node is merged into that node recursively, and its id is mapped to the match's
		/// id in nameMap. Any other child is reparented here, both as an object and as an XML
		/// element, and secondTree ends with no children.
		/// </summary>
		public void SubsumeTree(Node secondTree, Dictionary<string, string> nameMap)
		{
			foreach (Node child in secondTree.Nodes)
			{
				// Every child leaves secondTree's XML first, so a merged child's element is
				// dropped from the document and only unmatched children are appended here.
				secondTree.XmlElement.RemoveChild(child.XmlElement);
				Node match = mNodes.Find(child.Name);
				if (match != null)
				{
					// For example, a child with id b_hip that matches a_hip adds the entry b_hip →
					// a_hip.
					nameMap[child.Id] = match.Id;
					match.SubsumeTree(child, nameMap);
					continue;
				}
				child.ParentNode = this;
				mNodes.Add(child);
				mXmlElement.AppendChild(child.XmlElement);
			}
			// Clearing only after the loop leaves the iteration over secondTree.Nodes undisturbed.
			secondTree.Nodes.Clear();
		}

		/// <summary>
		/// True when root is this node or any of its ancestors, compared by reference.
		/// </summary>
		public bool IsSubnodeOf(Node root)
		{
			for (Node node = this; node != null; node = node.ParentNode)
			{
				if (node == root)
				{
					return true;
				}
			}
			return false;
		}
	}
}
