/*
 * Holds controller instances: Find matches URLs without case or a leading '#', and both removal
 * methods call Preremove on each instance before it leaves the list.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet.Skinning {
    public class ControllerInstanceList : System.Collections.Generic.List<ControllerInstance> {
        public ControllerInstance Find(string url) {
            foreach (ControllerInstance controllerInstance in this) {
                // Both sides drop their leading '#', so "#a" matches "a".
                if (String.Compare(controllerInstance.Url.TrimStart("#".ToCharArray()),
                    url.TrimStart("#".ToCharArray()), true) == 0) {
                    return controllerInstance;
                }
            }
            return null;
        }

        public void Remove(Controller controller) {
            foreach (ControllerInstance controllerInstance in this) {
                if (controllerInstance.Controller == controller) {
                    controllerInstance.Preremove();
                    base.Remove(controllerInstance);
                    // Stops after the first match, since removing during a foreach and then
                    // continuing would throw.
                    break;
                }
            }
        }

        /// <summary>
        /// Declared with new, so it runs only when called through this type, not through a
        /// List&lt;ControllerInstance&gt; reference.
        /// </summary>
        public new void RemoveRange(int start, int count) {
            for (int i = start; i < (start + count); i++) {
                this[i].Preremove();
            }
            base.RemoveRange(start, count);
        }
    }
}
