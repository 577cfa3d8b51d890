/*
 * Finds a source by id, ignoring case and a leading '#' on the query, and returns null when none
 * matches.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet {
    /// <summary>
    /// A collection of ISources.
    /// </summary>
    public class SourceList : System.Collections.Generic.List<ISource> {
        public ISource Find(string id) {
            foreach (ISource source in this) {
                // The first matching source wins.
                if (String.Compare(source.Id, id.TrimStart("#".ToCharArray()), true) == 0) {
                    return source;
                }
            }
            return null;
        }
    }
}
