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
			KeyframeFloatOutput output2 = this;
			KeyframeFloatOutput keyframeFloatOutput = output1 as KeyframeFloatOutput;
			float num = Interpolation.Interpolate(frame, frame0, output2.Float, frame1, keyframeFloatOutput.Float, type);
			return new KeyframeFloatOutput(num);
		}
	}
}
