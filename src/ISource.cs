/*
 * Describes a data source with an id and name that can add, look up, index and clear items, may be
 * set to reject duplicates, and is prepared before saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet
{
    public interface ISource
    {
        IList<Object> Data { get; }
        Hashtable Hash { get; }
        String Id { get; }
        String Name { get; }
        int ItemCount { get; }
        bool AllowDuplicates { get; set; }

        int GetIndex(IList range);

        bool Add(Object item);
        int AddRange(IList range);
        void Clear();
        Object this[int index] { get; set; }
        int IndexOf(Object item);

        void Presave();
    }
}
