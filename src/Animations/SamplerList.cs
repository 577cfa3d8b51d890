/*
 * Finds a sampler by id, ignoring case and a leading '#' on the query, and returns null when none
 * matches.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Animations {
    public class SamplerList : System.Collections.Generic.List<Sampler> {

        public Sampler Find(string id) {
            foreach (Sampler sampler in this) {
                if (String.Compare(sampler.Id, id.TrimStart("#".ToCharArray()), true) == 0) {
                    return sampler;
                }
            }
            return null;
        }
    }

}
