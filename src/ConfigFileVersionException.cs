/*
 * Exception for a configuration file whose version is not the supported one. It has the standard
 * constructors plus one that takes the file name, its version and the supported version.
 */
using System;
using System.Runtime.Serialization;

namespace Jaltavo {
    [Serializable]
    internal class ConfigFileVersionException : Exception {
        private string cfgFile;
        private string supportedVersion;
        private string cfgVersion;

        public ConfigFileVersionException() {
        }

        public ConfigFileVersionException(string message) : base(message) {
        }

        public ConfigFileVersionException(string message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// The three values go only into private fields and nothing is passed to the base
        /// constructor. Message therefore shows the default text, and callers cannot read the
        /// values back.
        /// </summary>
        public ConfigFileVersionException(string cfgFile, string cfgVersion, string supportedVersion) {
            this.cfgFile = cfgFile;
            this.cfgVersion = cfgVersion;
            this.supportedVersion = supportedVersion;
        }

        protected ConfigFileVersionException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
