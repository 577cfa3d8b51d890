/*
 * Keeps animation groups keyed by joint name: lookups ignore case and a leading '#' in the query,
 * adding files an animation under its first channel's target, and removal tears down each matching
 * group.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Animations {
    public class AnimationGroupList : System.Collections.Generic.List<AnimationGroup> {

        public AnimationGroup Find(string jointName) {
            foreach (AnimationGroup animationGroup in this) {
                // Only the query loses its leading '#'; a stored name that keeps one will not
                // match.
                if (String.Compare(animationGroup.JointName, jointName.TrimStart("#".ToCharArray()), true) == 0) {
                    return animationGroup;
                }
            }
            return null;
        }

        public void Remove(string jointName) {
            AnimationGroup animationGroup = null;
            // Loops until no match remains, because more than one group can carry the same name.
            while ((animationGroup = this.Find(jointName)) != null) {
                animationGroup.Preremove();
                this.Remove(animationGroup);
            }
        }

        public void AddAnimation(Animation anim) {
            // Only the first channel's target decides the group, so an animation whose later
            // channels target other joints is still filed here.
            AnimationGroup animGroup = this.Find(anim.Channels[0].Target.Name);
            if (animGroup == null) {
                animGroup = new AnimationGroup(anim.Channels[0].Target.Name);
                this.Add(animGroup);
            }
            animGroup.Animations.Add(anim);
        }
    }
}
