/*
 * Merges three single-axis animations into one list of vector keyframes. Missing axes are filled
 * with placeholder animations spanning the frame range of the axes that are present, so all three
 * can be sampled. A merge walks the three keyframe lists in step, emitting one keyframe per
 * distinct frame with each axis sampled at that frame and combined into a Vector3.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Animations {
    public class AnimationSet {
        private List<Keyframe> mKeyFrames;
        private Animation mAnimationX;
        private Animation mAnimationY;
        private Animation mAnimationZ;

        public List<Keyframe> KeyFrames {
            get { return mKeyFrames; }
        }
        public Animation AnimationX {
            get { return mAnimationX; }
            set { mAnimationX = value; }
        }
        public Animation AnimationY {
            get { return mAnimationY; }
            set { mAnimationY = value; }
        }
        public Animation AnimationZ {
            get { return mAnimationZ; }
            set { mAnimationZ = value; }
        }

        public AnimationSet(Animation animx, Animation animy, Animation animz) {
            mKeyFrames = new List<Keyframe>();

            mAnimationX = animx;
            mAnimationY = animy;
            mAnimationZ = animz;

            List<float> minFrames = new List<float>();
            List<float> maxFrames = new List<float>();
            
            // NaN means no value yet; if all three axes are null both stay NaN, no placeholders
            // are made and KeyFrames stays empty.
            float min = float.NaN;
            float max = float.NaN;
            if (animx != null) {
                minFrames.Add(animx.MinFrame);
                maxFrames.Add(animx.MaxFrame);
            }
            if (animy != null) {
                minFrames.Add(animy.MinFrame);
                maxFrames.Add(animy.MaxFrame);
            }
            if (animz != null) {
                minFrames.Add(animz.MinFrame);
                maxFrames.Add(animz.MaxFrame);
            }
            foreach (float value in minFrames) {
                if (float.IsNaN(min) || (value < min)) {
                    min = value;
                }
            }
            foreach (float value in maxFrames) {
                if (float.IsNaN(max) || (value > max)) {
                    max = value;
                }
            }
            // Placeholders span the combined range, so with X over 0–10 and Z over 5–20 a missing
            // Y becomes Animation(0, 20).
            if ((float.IsNaN(min) == false) && (float.IsNaN(max) == false)) {
                if (mAnimationX == null) {
                    mAnimationX = new Animation(min, max);
                }
                if (mAnimationY == null) {
                    mAnimationY = new Animation(min, max);
                }
                if (mAnimationZ == null) {
                    mAnimationZ = new Animation(min, max);
                }
            }
            if ((mAnimationX != null) && (mAnimationY != null) && (mAnimationZ != null)) {
                int xi = 0;
                int yi = 0;
                int zi = 0;

                // Until every axis has ended; an axis holds its first or last value outside its frames
                float minX = mAnimationX.MinFrame, maxX = mAnimationX.MaxFrame;
                float minY = mAnimationY.MinFrame, maxY = mAnimationY.MaxFrame;
                float minZ = mAnimationZ.MinFrame, maxZ = mAnimationZ.MaxFrame;
                // Output frames come out ascending only if each axis's keyframes are already
                // sorted by frame.
                while ((xi < mAnimationX.KeyFrames.Count) || (yi < mAnimationY.KeyFrames.Count) || (zi < mAnimationZ.KeyFrames.Count)) {
                    float frame = float.NaN;
                    // Takes the smallest frame among the three axes' next unread keyframes; an
                    // axis with nothing left is ignored.
                    if ((xi < mAnimationX.KeyFrames.Count) && (float.IsNaN(frame) || (mAnimationX.KeyFrames[xi].Frame < frame))) {
                        frame = mAnimationX.KeyFrames[xi].Frame;
                    }
                    if ((yi < mAnimationY.KeyFrames.Count) && (float.IsNaN(frame) || (mAnimationY.KeyFrames[yi].Frame < frame))) {
                        frame = mAnimationY.KeyFrames[yi].Frame;
                    }
                    if ((zi < mAnimationZ.KeyFrames.Count) && (float.IsNaN(frame) || (mAnimationZ.KeyFrames[zi].Frame < frame))) {
                        frame = mAnimationZ.KeyFrames[zi].Frame;
                    }

                    // Clamping keeps each sample inside its own axis's range: if Y spans 5–20 and
                    // the frame is 0, Y is sampled at 5.
                    KeyframeFloatOutput x = mAnimationX.GetOutput(Math.Min(Math.Max(frame, minX), maxX)) as KeyframeFloatOutput;
                    KeyframeFloatOutput y = mAnimationY.GetOutput(Math.Min(Math.Max(frame, minY), maxY)) as KeyframeFloatOutput;
                    KeyframeFloatOutput z = mAnimationZ.GetOutput(Math.Min(Math.Max(frame, minZ), maxZ)) as KeyframeFloatOutput;
                    Microsoft.DirectX.Vector3 v = new Microsoft.DirectX.Vector3(x.Float, y.Float, z.Float);
                    Keyframe keyframe = new Keyframe(frame, KeyframeOutput.Create(v));
                    mKeyFrames.Add(keyframe);

                    // Every axis whose next key sits exactly at this frame advances, so X keys at
                    // 0 and 10 with Y at 0 and 5 give frames 0, 5 and 10, with no duplicate at 0.
                    if ((xi < mAnimationX.KeyFrames.Count) && (mAnimationX.KeyFrames[xi].Frame == frame)) {
                        xi++;
                    }
                    if ((yi < mAnimationY.KeyFrames.Count) && (mAnimationY.KeyFrames[yi].Frame == frame)) {
                        yi++;
                    }
                    if ((zi < mAnimationZ.KeyFrames.Count) && (mAnimationZ.KeyFrames[zi].Frame == frame)) {
                        zi++;
                    }
                }
            }
        }
    }
}
