/*
 * Reads an input element's offset and semantic and pairs them with a data source, and its indexer
 * turns raw source items into typed values chosen by the semantic.
 */
using Syvoto.VisualStudio.ColladaNet.Animations;
using Syvoto.VisualStudio.ColladaNet.Geometry;
using System.Collections.Generic;
using System.Xml;

namespace Syvoto.VisualStudio.ColladaNet
{
	public class Input
	{
		private XmlElement mInputElement;

		private int mOffset;

		private InputSemantic mSemantic;

		private ISource mSource;

		public XmlElement InputElement
		{
			get
			{
				return mInputElement;
			}
			set
			{
				mInputElement = value;
			}
		}

		public int Offset
		{
			get
			{
				return mOffset;
			}
			set
			{
				mOffset = value;
			}
		}

		public InputSemantic Semantic
		{
			get
			{
				return mSemantic;
			}
			set
			{
				mSemantic = value;
			}
		}

		public ISource Source
		{
			get
			{
				return mSource;
			}
			set
			{
				mSource = value;
			}
		}

		/// <summary>
		/// Reads convert by semantic: list items become Position, Normal or TextureCoordinate,
		/// INPUT items unbox to float, OUTPUT floats are wrapped in Angle, and INTERPOLATION
		/// strings are parsed. Any other semantic returns the raw item, and writes store the value
		/// unconverted.
		/// </summary>
		public object this[int index]
		{
			get
			{
				switch (mSemantic)
				{
				case InputSemantic.POSITION:
					return new Position(mSource[index] as List<object>);
				case InputSemantic.NORMAL:
					return new Normal(mSource[index] as List<object>);
				case InputSemantic.TEXCOORD:
					return new TextureCoordinate(mSource[index] as List<object>);
				case InputSemantic.INPUT:
					return (float)mSource[index];
				case InputSemantic.OUTPUT:
					return new Angle((float)mSource[index]);
				case InputSemantic.INTERPOLATION:
					return Interpolation.Parse(mSource[index] as string);
				default:
					return mSource[index];
				}
			}
			set
			{
				mSource[index] = value;
			}
		}

		public Input(XmlElement element, ISource source)
		{
			mInputElement = element;
			// A missing offset leaves 0 and a missing semantic leaves the enum's default value; an
			// unknown semantic name makes Enum.Parse throw.
			if (element.HasAttribute("offset"))
			{
				mOffset = int.Parse(element.Attributes["offset"].Value);
			}
			if (element.HasAttribute("semantic"))
			{
				mSemantic = (InputSemantic)System.Enum.Parse(typeof(InputSemantic), element.Attributes["semantic"].Value);
			}
			mSource = source;
		}
	}
}
