/*
 * Base for keyframe values. Create wraps a raw float, an object list or a Vector3 as a float or
 * vector output, and the static Interpolate hands each pair of keyframes to the first output's
 * type-specific override.
 */
using Microsoft.DirectX;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Animations
{
	public abstract class KeyframeOutput
	{
		protected abstract KeyframeOutput Interpolate(float frame, float frame0, float frame1, KeyframeOutput output1, InterpolationType interpolation);

		public static KeyframeOutput Create(object output)
		{
			if (output is float)
			{
				return new KeyframeFloatOutput((float)output);
			}
			if (output is List<object>)
			{
				List<object> list = output as List<object>;
				// Only the first three items are read, and each is unboxed as float.
				return new KeyframeVectorOutput((float)list[0], (float)list[1], (float)list[2]);
			}
			if (output is Vector3)
			{
				Vector3 vector = (Vector3)output;
				return new KeyframeVectorOutput(vector.X, vector.Y, vector.Z);
			}
			// Any other value type yields null.
			return null;
		}

		public static KeyframeOutput Interpolate(float frame, float frame0, KeyframeOutput output0, float frame1, KeyframeOutput output1, InterpolationType type)
		{
			return output0.Interpolate(frame, frame0, frame1, output1, type);
		}
	}
}
