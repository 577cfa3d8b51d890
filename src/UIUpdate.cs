using System;

namespace Syvoto.VisualStudio.ColladaNet {
    /// <summary>
    /// Holds no state; it only scopes the UIUpdateEvent delegate type.
    /// </summary>
    public class UIUpdate {
        // Defines a delegate for updating the UI status
        public delegate void UIUpdateEvent(String message, bool option);
    }
}
