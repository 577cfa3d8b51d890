/*
 * Collects the animations that target one joint name so they can be found and removed together,
 * and passes Preremove on to each animation before the group itself is removed.
 */
using System;
using Syvoto.VisualStudio.ColladaNet.Scene;

namespace Syvoto.VisualStudio.ColladaNet.Animations {
    public class AnimationGroup {
        private String mJointName;
        private AnimationList mAnimations;

        public String JointName {
            get { return mJointName; }
            set { mJointName = value; }
        }
        public AnimationList Animations {
            get { return mAnimations; }
            set { mAnimations = value; }
        }

        /// <summary>
        /// Starts with an empty animation list, which AnimationGroupList.AddAnimation fills.
        /// </summary>
        public AnimationGroup(String jointName) {
            mJointName = jointName;
            mAnimations = new AnimationList();
        }

        public void Preremove() {
            foreach (Animation animation in mAnimations) {
                animation.Preremove();
            }
        }
    }
}
