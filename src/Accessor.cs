/*
 * Wraps an accessor element over a source's flat data list and lets callers read, write and search
 * that list in groups of a fixed stride, so one logical item spans several consecutive entries.
 * The constructor reads the stride, and Count, the indexer and IndexOf all divide or multiply by
 * it. Presave writes the current item count back into the element.
 */
using System.Xml;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet {
    /// <summary>
    /// Represents an Accessor element within a source.
    /// </summary>
    public class Accessor {
        private XmlElement mAccessorElement;
        private ISource mSource;
        /// <summary>
        /// Entries per item, read from the stride attribute and taken as 1 when the attribute is
        /// absent.
        /// </summary>
        private int mStride;

        public int Stride {
            get { return mStride; }
        }
        /// <summary>
        /// Integer division, so 12 entries at stride 3 give 4 items; a partial trailing group is
        /// not counted.
        /// </summary>
        public int Count {
            get { return mSource.Data.Count / mStride; }
        }

        public Accessor(XmlElement element, ISource source) {
            mAccessorElement = element;
            mSource = source;
            if (element.HasAttribute("stride")) {
                mStride = int.Parse(element.Attributes["stride"].Value);
            } else {
                mStride = 1;
            }
        }

        /// <summary>
        /// With stride 3, index 2 returns a new list of entries 6, 7 and 8; with stride 1 the entry
        /// itself is returned, not a list.
        /// </summary>
        public object this[int index] {
            get {
                if (mStride == 1) {
                    return mSource.Data[index];
                }
                List<object> list = new List<object>();
                for (int i = 0; i < mStride; i++) {
                    list.Add(mSource.Data[mStride * index + i]);
                }
                return list;
            }
            set {
                if (mStride == 1) {
                    mSource.Data[index] = value;
                } else {
                    // For stride above 1 only a List<object> is written, its first stride elements
                    // going to consecutive entries; a value of any other type changes nothing.
                    if (value is List<object>) {
                        List<object> values = value as List<object>;
                        for (int i = 0; i < mStride; i++) {
                            mSource.Data[mStride * index + i] = values[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hash gives an item's flat position, so position 7 at stride 3 yields item 2.
        /// </summary>
        public int IndexOf(object item) {
            return ((int)mSource.Hash[item] / mStride);
        }

        public void Presave() {
            // An accessor built without an element has nothing to update.
            if (mAccessorElement != null) {
                mAccessorElement.Attributes["count"].Value = this.Count.ToString();
            }
        }
    }
}
