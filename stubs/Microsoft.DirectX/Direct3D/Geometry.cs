// Stands in for Managed DirectX 1.1 (Microsoft.DirectX.Direct3D.Geometry): only the members ColladaNet calls.
namespace Microsoft.DirectX.Direct3D
{
	using System;

	public static class Geometry
	{
		public static float DegreeToRadian( float degree )
		{
			return degree * ( float )Math.PI / 180f;
		}
	}
}
