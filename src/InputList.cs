using System.Collections.Generic;

namespace Syvoto.VisualStudio.ColladaNet {
    /// <summary>
    /// Represents a collection of Inputs.
    /// </summary>
    public class InputList : System.Collections.Generic.List<Input> {
        /// <summary>
        /// Finds an Input by a specific semantic.
        /// </summary>
        /// <param name="semantic"></param>
        /// <returns></returns>
        public Input Find(InputSemantic semantic) {
            // Returns the first input with this semantic, or null if none has it.
            foreach (Input input in this) {
                if (input.Semantic == semantic) {
                    return input;
                }
            }
            return null;
        }

        /// <summary>
        /// Highest Offset plus one, which is the number of indices per vertex: offsets 0, 1 and 1
        /// give 2. An empty list gives 1.
        /// </summary>
        public int Size {
            get {
                int size = 0;
                foreach (Input input in this) {
                    if (input.Offset > size) {
                        size = input.Offset;
                    }
                }
                return size + 1;
            }
        }
    }
}
