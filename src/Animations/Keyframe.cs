namespace Syvoto.VisualStudio.ColladaNet.Animations
{
	/// <summary>
	/// A keyframe of an <see cref="T:Animation"/>: its frame, its output there and how it blends on to the next.
	/// </summary>
	public class Keyframe
	{
		#region Constructor
		public Keyframe( float frame, KeyframeOutput output, InterpolationType interpolation )
		{
			mFrame = frame;
			mOutput = output;
			mInterpolation = interpolation;
		}

		public Keyframe( float frame, KeyframeOutput output )
			: this( frame, output, InterpolationType.LINEAR )
		{
		}
		#endregion

		#region Public properties
		public float Frame
		{
			get
			{
				return mFrame;
			}
			set
			{
				mFrame = value;
			}
		}

		public KeyframeOutput Output
		{
			get
			{
				return mOutput;
			}
			set
			{
				mOutput = value;
			}
		}

		public InterpolationType Interpolation
		{
			get
			{
				return mInterpolation;
			}
			set
			{
				mInterpolation = value;
			}
		}
		#endregion

		#region Private instance variables
		private float mFrame;
		private KeyframeOutput mOutput;
		private InterpolationType mInterpolation;
		#endregion
	}
}
