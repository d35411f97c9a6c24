using System.Runtime.Serialization;

namespace Jaltavo {

    /// <summary>
    /// Exception thown by DbAccess class when system fails to open the
    /// JaltavoDB.
    /// </summary>
    internal class InternalDBOpeningException : System.Exception {
        /// <summary>
        /// Kept in a private field that nothing reads; the same text is also passed as the
        /// exception message.
        /// </summary>
        private string message;

        public InternalDBOpeningException() {
        }

        public InternalDBOpeningException(string message) : base(message) {
            this.message = message;
        }

        public InternalDBOpeningException(string message,
            System.Exception innerException) : base(message, innerException) {
        }

        protected InternalDBOpeningException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
