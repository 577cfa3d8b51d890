/*
 * Holds one float keyframe value and makes in-between values by passing this value and the next
 * keyframe's float to Interpolation.Interpolate.
 */
namespace Syvoto.VisualStudio.ColladaNet.Animations
{
	public class KeyframeFloatOutput : KeyframeOutput
	{
		private float mFloat;

		public float Float
		{
			get
			{
				return mFloat;
			}
			set
			{
				mFloat = value;
			}
		}

		public KeyframeFloatOutput(float output)
		{
			mFloat = output;
		}

		protected override KeyframeOutput Interpolate(float frame, float frame0, float frame1, KeyframeOutput output1, InterpolationType type)
		{
			KeyframeFloatOutput floatOutput1 = output1 as KeyframeFloatOutput;
			// This keyframe's value sits at frame0 and output1's at frame1; the result is a new
			// object, so neither keyframe changes.
			float value = Interpolation.Interpolate(frame, frame0, mFloat, frame1, floatOutput1.Float, type);
			return new KeyframeFloatOutput(value);
		}
	}
}
