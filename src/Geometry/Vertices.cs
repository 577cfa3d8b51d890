/*
 * Exposes a vertices element as an ISource by forwarding data, lookups and additions to the source
 * of its first input child. The constructor reads the id, the optional name and that single input,
 * and Presave does nothing, so the element itself is never rewritten.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	public class Vertices : ISource
	{
		private XmlElement mVerticesElement;

		private Input mInput;

		private string mId;

		private string mName;

		public IList<object> Data
		{
			get
			{
				return mInput.Source.Data;
			}
		}

		public Hashtable Hash
		{
			get
			{
				return mInput.Source.Hash;
			}
		}

		public string Id
		{
			get
			{
				return mId;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
		}

		public int ItemCount
		{
			get
			{
				return mInput.Source.ItemCount;
			}
		}

		public bool AllowDuplicates
		{
			get
			{
				return mInput.Source.AllowDuplicates;
			}
			set
			{
				mInput.Source.AllowDuplicates = value;
			}
		}

		public object this[int index]
		{
			get
			{
				// Reads go through the Input, so values come back converted for its semantic,
				// while writes are stored in the source unchanged.
				return mInput[index];
			}
			set
			{
				mInput[index] = value;
			}
		}

		public Vertices(XmlElement element, Mesh mesh)
		{
			mVerticesElement = element;
			// The id attribute is read without a presence check, unlike name.
			mId = element.Attributes["id"].Value;
			if (element.HasAttribute("name"))
			{
				mName = element.Attributes["name"].Value;
			}
			foreach (XmlElement inputElement in element.GetElementsByTagName("input"))
			{
				mInput = new Input(inputElement, mesh.Sources.Find(inputElement.Attributes["source"].Value));
				break;
			}
		}

		public int GetIndex(IList range)
		{
			return mInput.Source.GetIndex(range);
		}

		public bool Add(object item)
		{
			return mInput.Source.Add(item);
		}

		public int AddRange(IList range)
		{
			return mInput.Source.AddRange(range);
		}

		public void Clear()
		{
			mInput.Source.Clear();
		}

		public int IndexOf(object item)
		{
			return mInput.Source.IndexOf(item);
		}

		public void Presave()
		{
		}
	}
}
