/*
 * Holds an edge as two Position endpoints that can be reassigned.
 */
using System;

namespace Syvoto.VisualStudio.ColladaNet.Geometry
{
	public class Edge
	{
		#region Constructor
		public Edge( Position p0, Position p1 )
		{
			mP0 = p0;
			mP1 = p1;
		}

		public bool Equals( Edge e )
		{
			// Direction is ignored: an edge from a to b equals one from b to a, comparing
			// endpoints with Position.Equals.
			if ( ( mP0.Equals( e.P0 ) && mP1.Equals( e.P1 ) ) ||
			     ( mP0.Equals( e.P1 ) && mP1.Equals( e.P0 ) ) )
				return true;

			return false;
		}
		#endregion

		#region Public properties
		public Position P0
		{
			get
			{
				return mP0;
			}
			set
			{
				mP0 = value;
			}
		}

		public Position P1
		{
			get
			{
				return mP1;
			}
			set
			{
				mP1 = value;
			}
		}
		#endregion

		#region Private instance variables
		private Position mP0;
		private Position mP1;
		#endregion
	}
}
