/*
 * Holds one serial port's settings as strings, as returned by Jaltavo.ac.getCOM and read by
 * SerialPorts. No property checks or converts its value. SerialPorts parses Unsupported and Active
 * with Convert.ToBoolean, and Speed, Bit, StopBit, Parity and FlowControl with Convert.ToInt32, so
 * those values must be text that these conversions accept.
 */
namespace Jaltavo {
    /// <summary>
    /// Classe contenente i parametri dell'oggetto SerialPort per
    /// una determinata porta.
    /// </summary>
    public class ComPort {
        /// <summary>
        /// Fields start as "" rather than null. Convert.ToBoolean and Convert.ToInt32 throw
        /// FormatException on "", so SerialPorts.setPort cannot apply a ComPort whose values were
        /// never set.
        /// </summary>
        private string _name = "";
        private string _active = "";
        private string _unsupported = "";
        private string _balanceType = "";
        private string _speed = "";
        private string _bit = "";
        private string _stopBit = "";
        private string _parity = "";
        private string _flowControl = "";
        public ComPort() {
        }

        /// <summary>
        /// Holds "True" or "False". setPort opens the port only when this parses true, and
        /// checkComSupport sets it to "False" for a port that fails to open.
        /// </summary>
        public string Active {
            get {
                return _active;
            }
            set {
                _active = value;
            }
        }

        /// <summary>
        /// checkComSupport writes "True" or "False" here after trying to open the port. When it is
        /// true, setPort leaves the port untouched.
        /// </summary>
        public string Unsupported {
            get {
                return _unsupported;
            }
            set {
                _unsupported = value;
            }
        }

        public string Speed {
            get {
                return _speed;
            }
            set {
                _speed = value;
            }
        }

        public string Bit {
            get {
                return _bit;
            }
            set {
                _bit = value;
            }
        }

        /// <summary>
        /// Numeric text that setPort casts to StopBits, e.g. "1" becomes StopBits.One.
        /// </summary>
        public string StopBit {
            get {
                return _stopBit;
            }
            set {
                _stopBit = value;
            }
        }

        public string Parity {
            get {
                return _parity;
            }
            set {
                _parity = value;
            }
        }

        /// <summary>
        /// Numeric text that setPort casts to Handshake, e.g. "0" becomes Handshake.None.
        /// </summary>
        public string FlowControl {
            get {
                return _flowControl;
            }
            set {
                _flowControl = value;
            }
        }

        /// <summary>
        /// SerialPorts sends a port's data to the comCampione handler only when this equals
        /// "Campione" exactly, with case counted. Any other value goes to comPesa.
        /// </summary>
        public string BalanceType {
            get {
                return _balanceType;
            }
            set {
                _balanceType = value;
            }
        }

        public string Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }
    }
}
