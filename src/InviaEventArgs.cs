using System;

namespace Jaltavo {
    /// <summary>
    /// Classe argomento utilizzata per gestire il raise di un evento inviaEvent
    /// </summary>
    public class InviaEventArgs : EventArgs {
        /// <summary>
        /// Initialised to empty, so Text is never null unless null is passed in.
        /// </summary>
        private string text = "";
        public InviaEventArgs(string text) {
            Text = text;
        }

        public string Text {
            get {
                return text;
            }
            set {
                text = value;
            }
        }
    }
}
