using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Collections;
using System.Globalization;



namespace Syvoto.VisualStudio.ColladaNet {
    /// <summary>
    /// Stores data used by the <see cref="ISource"/> and
    /// <see cref="Accessor"/> implementations.
    /// </summary>
    public class Source : ISource {
        /// <summary>
        /// Member names must match the array element names exactly, because ReadItems parses the
        /// element name with Enum.Parse.
        /// </summary>
        public enum SourceType {
            float_array,
            int_array,
            bool_array,
            IDREF_array,
            Name_array,
        }


        #region Members
        private XmlElement mSourceElement;
        private XmlElement mArrayElement;
        private Accessor mAccessor;
        private SourceType mSourceType;
        private List<object> mData;
        /// <summary>
        /// Maps a single item to its index in Data, and a range key such as "1;2;3;" to its item
        /// index. Only the first occurrence is recorded. Both Data and Hash stay null when the
        /// element has no *_array child.
        /// </summary>
        private Hashtable mHash;

        private string mId;
        private string mName;

        /// <summary>
        /// Gets the array data of the <see cref="T:Source"/> 
        /// instance.
        /// </summary>
        /// <value>The array data.</value>
        public IList<object> Data {
            get { return mData; }
        }


        /// <summary>
        /// Gets the hash table of the <see cref="T:Source"/> 
        /// instance.
        /// </summary>
        /// <value>The hash table.</value>
        public Hashtable Hash {
            get { return mHash; }
        }


        /// <summary>
        /// Gets the id of the <see cref="T:Source"/> instance.
        /// </summary>
        /// <value>The id.</value>
        public string Id {
            get { return mId; }
        }


        /// <summary>
        /// Gets the name of the <see cref="T:Source"/> instance.
        /// </summary>
        /// <value>The name.</value>
        public string Name {
            get { return mName; }
        }


        /// <summary>
        /// Gets the number of items in the <see cref="T:Source"/>
        /// instance.
        /// </summary>
        /// <value>The number of items.</value>
        public int ItemCount {
            // Counts accessor items, not Data entries: six floats with stride 3 give 2.
            get { return mAccessor.Count; }
        }


        /// <summary>
        /// This is true before the constructor body runs, so ReadItems keeps every value it reads,
        /// duplicates included.
        /// </summary>
        private bool mAllowDuplicates = true;
        /// <summary>
        /// Gets or sets whether to allow duplicates in the 
        /// <see cref="T:Source"/> instance.
        /// </summary>
        public bool AllowDuplicates {
            get { return mAllowDuplicates; }
            set { mAllowDuplicates = value; }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Adds an object to the <see cref="T:Source"/> instance.
        /// </summary>
        /// <param name="item">The item to add.</param>
        /// <returns>A value indicating the success of the addition.</returns>
        public bool Add(object item) {
            bool alreadyContained = mHash.Contains(item);

            // Only the first occurrence is indexed; later copies leave the stored index alone.
            if (!alreadyContained)
                mHash.Add(item, mData.Count);

            // Returns false only when the item is already present and duplicates are disallowed;
            // nothing is added then.
            if (!alreadyContained || mAllowDuplicates) {
                mData.Add(item);

                return true;
            }
            return false;
        }


        /// <summary>
        /// Retrieves the first index of a range of objects in 
        /// the <see cref="T:Source"/> instance.
        /// </summary>
        /// <param name="range">The range of objects.</param>
        /// <returns>The index or -1.</returns>
        public int GetIndex(IList range) {
            // The key joins each element's ToString with a trailing ";", so {4, 5, 6} looks up
            // "4;5;6;". It matches only keys stored by AddRange, never single items stored by Add.
            StringBuilder id = new StringBuilder();
            foreach (object o in range)
                id.Append(o.ToString() + ";");

            string key = id.ToString();

            if (mHash.Contains(key))
                return (int)mHash[key];
            else
                return -1;
        }


        /// <summary>
        /// Adds a list of objects to the <see cref="T:Source"/>
        /// instance.
        /// </summary>
        /// <param name="range">The range of objects to add.</param>
        /// <returns>The index of their first element.</returns>
        public int AddRange(IList range) {
            StringBuilder o = new StringBuilder();
            foreach (object item in range)
                o.Append(item.ToString() + ";");
            string id = o.ToString();

            bool alreadyContained = mHash.Contains(id);
            // The returned index counts accessor items, not Data entries: with stride 3, adding
            // {1,2,3} and then {4,5,6} returns 0 and then 1.
            int first = ItemCount;

            // A repeated range returns the index of its first copy. With duplicates allowed the
            // values are still appended, but that new copy is not indexed.
            if (alreadyContained)
                first = (int)mHash[id];
            else {
                first = ItemCount;
                mHash.Add(id, first);
            }

            if (!alreadyContained || mAllowDuplicates)
                foreach (object item in range)
                    mData.Add(item);
            return first;
        }


        /// <summary>
        /// Clears the <see cref="T:Source"/> instance of all data.
        /// </summary>
        public void Clear() {
            // Hash and Data are cleared together so that no stored index points past the end of
            // Data.
            mHash.Clear();
            mData.Clear();
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Source"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        public Source(XmlElement element) {
            mSourceElement = element;

            if (element.HasAttribute("id"))
                mId = element.Attributes["id"].Value;

            if (element.HasAttribute("name"))
                mName = element.Attributes["name"].Value;

            // Only the first accessor of the first technique_common and the first *_array child
            // are read; later ones are ignored. technique_common is matched case-insensitively,
            // but the _array suffix is not.
            foreach (XmlElement child in element.SelectNodes("*")) {
                if (string.Compare(child.Name, "technique_common", true) == 0) {
                    // If the accessor has already been found, do nothing
                    if (mAccessor == null) {
                        foreach (XmlElement accessorElement in child.GetElementsByTagName("accessor")) {
                            mAccessor = new Accessor(accessorElement, this);
                            break;
                        }
                    }
                } else if (child.Name.EndsWith("_array") && mData == null)
                    ReadItems(child);
            }
        }


        /// <summary>
        /// Parses the data in the XmlElement instance and stores it.
        /// </summary>
        /// <param name="arrayElement">The XmlElement instance.</param>
        private void ReadItems(XmlElement arrayElement) {
            mArrayElement = arrayElement;
            // An element name outside SourceType makes Enum.Parse throw ArgumentException.
            mSourceType =
             (SourceType)Enum.Parse(typeof(SourceType), arrayElement.Name);


            // A null separator splits on any whitespace, and RemoveEmptyEntries drops the empty
            // entries from runs of it.
            string[] items = arrayElement.InnerText.Split(
             (char[])null, StringSplitOptions.RemoveEmptyEntries);

            mData = new List<object>(items.Length);
            // Pre-hash data for fast lookup
            mHash = new Hashtable(items.Length);

            foreach (string item in items) {
                if (!string.IsNullOrEmpty(item)) {
                    // Parse type and add
                    switch (mSourceType) {
                        case SourceType.float_array:
                            // "nan" in any casing is stored as 0, not as float.NaN. Other values
                            // are parsed with the invariant culture, so the current culture does
                            // not change them.
                            if (string.Compare(item, "nan", true) == 0)
                                Add(0f);
                            else
                                Add(float.Parse(item, CultureInfo.InvariantCulture));
                            break;
                        case SourceType.int_array:
                            Add(int.Parse(item));
                            break;
                        case SourceType.bool_array:
                            // bool.Parse takes only "true" or "false" in any casing; other text
                            // throws FormatException.
                            Add(bool.Parse(item));
                            break;
                        case SourceType.IDREF_array:
                            Add(item);
                            break;
                        case SourceType.Name_array:
                            Add(item);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Gets or sets the <see cref="System.Object"/> at the specified index from
        /// the Source instance.
        /// </summary>
        public object this[int index] {
            // The index counts accessor items, so with stride 3, index 1 covers Data entries 3 to
            // 5.
            get { return mAccessor[index]; }
            set { mAccessor[index] = value; }
        }


        /// <summary>
        /// Retrieves the index of an item in the <see cref="T:Source"/> 
        /// instance.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The index.</returns>
        public int IndexOf(object item) {
            return mAccessor.IndexOf(item);
        }


        /// <summary>
        /// Occurs just before the document is saved to a file.
        /// </summary>
        public void Presave() {
            // A source read without an array element writes no values of its own.
            if (mArrayElement != null) {
                StringBuilder temp = new StringBuilder();
                foreach (object o in mData) {
                    temp.Append(Convert.ToString(o, CultureInfo.InvariantCulture) + " ");
                }
                // Values are written space-separated with the invariant culture; Trim drops the
                // trailing space.
                mArrayElement.InnerText = temp.ToString().Trim();
                // count is the number of Data entries, not items. The attribute must already exist
                // on the element, or this line throws.
                mArrayElement.Attributes["count"].Value = mData.Count.ToString();
            }

            if (mAccessor != null) {
                mAccessor.Presave();
            }
        }
        #endregion
    }
}
