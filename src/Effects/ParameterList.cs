/*
 * Finds a parameter by sid, ignoring case and a leading '#' on the query, and returns null when
 * none matches.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Effects {
    public class ParameterList : System.Collections.Generic.List<Parameter> {
        public Parameter Find(string sid) {
            foreach (Parameter parameter in this) {
                if (String.Compare(parameter.Sid, sid.TrimStart("#".ToCharArray()), true) == 0) {
                    return parameter;
                }
            }
            return null;
        }
    }
}
