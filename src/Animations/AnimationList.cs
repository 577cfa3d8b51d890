/*
 * Looks up animations in a list, either by id or by the joint name and attribute that one of its
 * channels targets; both lookups ignore case and return the first match or null.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Animations
{
	public class AnimationList : List<Animation>
	{
		public Animation Find( string id )
		{
			foreach ( Animation animation in this )
			{
				// A leading '#' is stripped from the query only, so "#Walk" matches an animation
				// whose id is "walk".
				if ( String.Compare( animation.Id, id.TrimStart( "#".ToCharArray() ), true ) == 0 )
					return animation;
			}

			return null;
		}

        public Animation Find(string jointName, TargetAttribute attribute)
        {
            foreach (Animation animation in this)
            {
                foreach (Channel channel in animation.Channels)
                {
                    if (String.Compare(channel.Target.Name, jointName, true) == 0
                        && channel.Target.TargetType == attribute)
                    {
                        return animation;
                    }
                }
            }

            return null;
        }
	}
}
