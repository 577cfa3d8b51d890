/*
 * Holds the joint influences on one skinned item and can scale their weights to sum to one.
 */
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	public class WeightedObject
	{
		#region Constructor
		public WeightedObject()
		{
		}

		public WeightedObject( WeightedObject other )
		{
			// Copies references, so the copy shares Influence and Weight objects with the original
			// and normalizing one changes both.
			foreach ( Influence influence in other.Influences )
				mInfluences.Add( influence );
		}
		#endregion

		#region Public properties
		public InfluenceList Influences
		{
			get
			{
				return mInfluences;
			}
		}
		#endregion

		#region Constructor
		public WeightedObject( List<object> args )
		{
			foreach ( object arg in args )
			{
				if ( arg is Influence )
					mInfluences.Add( arg as Influence );
			}
		}
		#endregion

		#region Public methods
		public void NormalizeWeights()
		{
			// A lone influence gets weight 1 even if it was 0.
			if ( mInfluences.Count == 1 )
			{
				mInfluences[ 0 ].Weight.Value = 1.0f;
				return;
			}

			float sum = 0.0f;

			foreach ( Influence influence in mInfluences )
				sum += influence.Weight.Value;

			foreach ( Influence influence in mInfluences )
			{
				// Weights 1 and 3 sum to 4 and become 0.25 and 0.75; if every weight is 0 the sum
				// is 0, 0/0 is NaN, and the weights are reset to 0.
				influence.Weight.Value /= sum;

				if ( float.IsNaN( influence.Weight.Value ) )
					influence.Weight.Value = 0.0f;
			}
		}
		#endregion

		#region Protected instance variables
		protected InfluenceList mInfluences = new InfluenceList();
		#endregion
	}
}
