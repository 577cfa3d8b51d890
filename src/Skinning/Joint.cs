/*
 * Holds a joint's name, its inverse bind matrix and an index that starts at -1.
 */
using System;
using Microsoft.DirectX;

namespace Syvoto.VisualStudio.ColladaNet.Skinning {
    /// <summary>
    /// Represents a Joint within a Skeleton.
    /// </summary>
    public class Joint {
        private String mName;
        private int mIndex;
        private Matrix mInverseBindMatrix;

        public String Name {
            get { return mName; }
            set { mName = value; }
        }
        public int Index {
            get { return mIndex; }
            set { mIndex = value; }
        }
        public Matrix InverseBindMatrix {
            get { return mInverseBindMatrix; }
            set { mInverseBindMatrix = value; }
        }

        public Joint(String name, Matrix inverseBind) {
            mName = name;
            mInverseBindMatrix = inverseBind;
            // -1 marks a joint that has not been given an index yet.
            mIndex = -1;
        }
    }
}
