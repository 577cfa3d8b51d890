/*
 * Reads a skin's joints element: each input is bound to a source of the skin, then the JOINT and
 * INV_BIND_MATRIX inputs are walked in step to build one Joint per entry, pairing a name with its
 * inverse bind matrix.
 */
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	using System.Xml;

	public class Joints
	{
		#region Constructor
		public Joints( XmlElement element, Skin skin )
		{
			mJointsElement = element;

			foreach ( XmlElement inputElement in element.GetElementsByTagName( "input" ) )
			{
				Input input = new Input( inputElement, skin.Sources.Find( inputElement.Attributes[ "source" ].Value ) );
				mInputs.Add( input );
			}

			// Both inputs are required here, and the bind source must have at least as many items
			// as the joint source, since item i of each forms joint i.
			Input jointInput = mInputs.Find( InputSemantic.JOINT );
			Input bindInput = mInputs.Find( InputSemantic.INV_BIND_MATRIX );

			for ( int i = 0; i < jointInput.Source.ItemCount; ++i )
			{
				mJointList.Add(
					new Joint(
						jointInput[ i ] as string,
						new Matrix( bindInput[ i ] as List<object> ) ) );
			}
		}
		#endregion

		#region Public properties
		public InputList Inputs
		{
			get
			{
				return mInputs;
			}
			set
			{
				mInputs = value;
			}
		}

		public JointList JointList
		{
			get
			{
				return mJointList;
			}
		}
		#endregion

		public Joint Find( string name )
		{
			return mJointList.Find( name );
		}

		#region Public methods
		public void Presave( Skin skin )
		{
		}
		#endregion

		#region Private instance variables
		XmlElement mJointsElement = null;
		private InputList mInputs = new InputList();
		JointList mJointList = new JointList();
		#endregion
	}
}
