/*
 * Exception for a configuration file that cannot be opened. It has the standard constructors plus
 * one that records the file name and a message.
 */
using System;
using System.Runtime.Serialization;

namespace Jaltavo {
    [Serializable]
    internal class ConfigFileOpeningException : Exception {
        private string cfgFile;
        private string message;

        public ConfigFileOpeningException() {
        }

        public ConfigFileOpeningException(string message) : base(message) {
        }

        public ConfigFileOpeningException(string message, Exception innerException)
            : base(message, innerException) {
        }

        /// <summary>
        /// Both values go only into private fields and the base constructor gets no message, so the
        /// inherited Message property shows the default text.
        /// </summary>
        public ConfigFileOpeningException(string cfgFile, string message) {
            this.cfgFile = cfgFile;
            this.message = message;
        }

        protected ConfigFileOpeningException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
