/*
 * Pairs a joint of a skin with a weight, built either from a mixed argument list or from a joint
 * name and a float.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	public class Influence
	{
		#region Constructor
		public Influence( List<object> args, Skin skin )
		{
			foreach ( object arg in args )
			{
				// Strings are looked up as joint names and floats become the weight; other types
				// are ignored, a later string or float replaces an earlier one, and both
				// constructors throw when the skin has no joint of that name.
				if ( arg is string )
				{
					mJoint = skin.Joints.Find( arg as string );

					if ( mJoint == null )
						throw new Exception( "Couldn't find joint {" + arg + "}" );
				}
				else if ( arg is float )
				{
					mWeight = new Weight( ( float )arg );
				}
			}
		}

		public Influence( string jointName, float weight, Skin skin )
		{
			mJoint = skin.Joints.Find( jointName );

			if ( mJoint == null )
				throw new Exception( "A joint named " + jointName + " could not be found in " + skin.GeometryName + "." );

			mWeight = new Weight( weight );
		}
		#endregion

		#region Public properties
		public Joint Joint
		{
			get
			{
				return mJoint;
			}
			set
			{
				mJoint = value;
			}
		}

		public Weight Weight
		{
			get
			{
				return mWeight;
			}
			set
			{
				mWeight = value;
			}
		}
		#endregion

		#region Private instance variables
		private Joint mJoint;
		private Weight mWeight;
		#endregion
	}
}
