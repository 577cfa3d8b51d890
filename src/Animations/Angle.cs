namespace Syvoto.VisualStudio.ColladaNet.Animations
{
	/// <summary>
	/// An angle, the value of an OUTPUT input.
	/// </summary>
	public class Angle
	{
		#region Constructor
		public Angle( float value )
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
