/*
 * Holds one float weight in a mutable object; the constructor stores the value as given, with no
 * range check.
 */
namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	/// <summary>
	/// The weight of an <see cref="T:Influence"/>.
	/// </summary>
	public class Weight
	{
		#region Constructor
		public Weight( float value )
		{
			mValue = value;
		}
		#endregion

		#region Public properties
		public float Value
		{
			get
			{
				return mValue;
			}
			set
			{
				mValue = value;
			}
		}
		#endregion

		#region Private instance variables
		private float mValue;
		#endregion
	}
}
