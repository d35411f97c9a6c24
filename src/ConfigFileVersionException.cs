using System;
using System.Runtime.Serialization;

namespace Jaltavo {
    [Serializable]
    internal class ConfigFileVersionException : Exception {
        private string cfgFile;
        private string CONFIG_VER_SUPP;
        private string _cfgVersion;

        public ConfigFileVersionException() {
        }

        public ConfigFileVersionException(string message) : base(message) {
        }

        public ConfigFileVersionException(string message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// None of these values reach the base class, so Exception.Message shows the default text.
        /// </summary>
        public ConfigFileVersionException(string cfgFile, string _cfgVersion, string CONFIG_VER_SUPP) {
            this.cfgFile = cfgFile;
            this._cfgVersion = _cfgVersion;
            this.CONFIG_VER_SUPP = CONFIG_VER_SUPP;
        }

        protected ConfigFileVersionException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
