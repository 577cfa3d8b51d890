/*
 * Parses a channel target of the form "name/attribute" into a name and a TargetAttribute, keeping
 * both as settable properties.
 */
using System;

namespace Syvoto.VisualStudio.ColladaNet.Animations
{
	public class Target
	{
		#region Constructor
		public Target( string text )
		{
			string[] parts = text.Split( "/".ToCharArray() );

			// Text without exactly one slash, such as "a/b/c" or "a", leaves the name null and the
			// type at the enum's default value.
			if ( parts.Length == 2 )
			{
				mName = parts[ 0 ];

				// Matching is exact and case-sensitive; "joint1/translate.X" gives name "joint1"
				// and TranslateX, while an unlisted suffix such as "rotateX.AXIS" keeps the name
				// but leaves the type at its default.
				switch ( parts[ 1 ] )
				{
					case "rotate":
						mTargetType = TargetAttribute.Rotate;
						break;

					case "rotateX.ANGLE":
						mTargetType = TargetAttribute.RotateX;
						break;

					case "rotateY.ANGLE":
						mTargetType = TargetAttribute.RotateY;
						break;

					case "rotateZ.ANGLE":
						mTargetType = TargetAttribute.RotateZ;
						break;

					case "translate":
						mTargetType = TargetAttribute.Translate;
						break;

					case "translate.X":
						mTargetType = TargetAttribute.TranslateX;
						break;

					case "translate.Y":
						mTargetType = TargetAttribute.TranslateY;
						break;

					case "translate.Z":
						mTargetType = TargetAttribute.TranslateZ;
						break;

					case "scale":
						mTargetType = TargetAttribute.Scale;
						break;

					case "scale.X":
						mTargetType = TargetAttribute.ScaleX;
						break;

					case "scale.Y":
						mTargetType = TargetAttribute.ScaleY;
						break;

					case "scale.Z":
						mTargetType = TargetAttribute.ScaleZ;
						break;

					default:
						break;
				}
			}
		}
		#endregion

		#region Public properties
		public TargetAttribute TargetType
		{
			get
			{
				return mTargetType;
			}
			set
			{
				mTargetType = value;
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
		#endregion

		#region Private instance variables
		private TargetAttribute mTargetType;
		private string mName;
		#endregion
	}
}
