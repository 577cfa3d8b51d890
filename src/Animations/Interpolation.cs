/*
 * Computes a value between two keyframes: Parse turns a name into an InterpolationType ignoring
 * case, and Interpolate dispatches on that type to one per-type method taking the same five
 * arguments.
 */
using System;

namespace Syvoto.VisualStudio.ColladaNet.Animations
{
	public class Interpolation
	{
		public static InterpolationType Parse( string interpolation )
		{
			// Enum.Parse throws when the text names no member, so an unknown interpolation name
			// fails here rather than falling back.
			InterpolationType type = ( InterpolationType )Enum.Parse( typeof( InterpolationType ), interpolation, true );
			return type;
		}

		/**
		 * Performs interpolation between points frame0 and frame1,
		 * evaluating the value in between these points at frame.
		 * The value mof the curve is evaluated at the point where
		 * 'frame' lies in between 'frame0' and 'frame1'. 
		 */
		public static float Interpolate( float frame, float frame0, float output0,
			float frame1, float output1, InterpolationType type )
		{
			switch ( type )
			{
				case InterpolationType.STEP:
					return InterpolateStep( frame, frame0, output0, frame1, output1 );

				case InterpolationType.LINEAR:
					return InterpolateLinear( frame, frame0, output0, frame1, output1 );

				case InterpolationType.BEZIER:
					return InterpolateBezier( frame, frame0, output0, frame1, output1 );

				case InterpolationType.HERMITE:
					return InterpolateHermite( frame, frame0, output0, frame1, output1 );

				case InterpolationType.CARDINAL:
					return InterpolateCardinal( frame, frame0, output0, frame1, output1 );

				case InterpolationType.BSPLINE:
					return InterpolateBSpline( frame, frame0, output0, frame1, output1 );
			}

			// Reached only for a type with no case above; such types yield 0 instead of a keyframe
			// value.
			return 0;
		}

		public static float InterpolateStep( float frame, float frame0, float output0, float frame1, float output1 )
		{
			// Holds the first key's value for the whole span; frame and frame1 are not used.
			return output0;
		}

		public static float InterpolateLinear( float frame, float frame0, float output0, float frame1, float output1 )
		{
			float delta = frame1 - frame0;
			float relativeTime = frame - frame0;
			// For frame 5 between frame0 0 and frame1 10, nt is 0.5; frames outside the span give
			// nt below 0 or above 1 and extrapolate.
			float nt = relativeTime / delta; // normalized between 0.0 and 1.0

			float deltaY = output1 - output0;
			// With output0 10 and output1 30, 0.5 * 20 + 10 gives 20.
			float result = ( nt * deltaY ) + output0;
			return result;
		}

		public static float InterpolateBezier( float frame, float frame0, float output0, float frame1, float output1 )
		{
			return output0;
		}

		public static float InterpolateHermite( float frame, float frame0, float output0, float frame1, float output1 )
		{
			return output0;
		}

		public static float InterpolateCardinal( float frame, float frame0, float output0, float frame1, float output1 )
		{
			return output0;
		}

		public static float InterpolateBSpline( float frame, float frame0, float output0, float frame1, float output1 )
		{
			return output0;
		}
	}
}
