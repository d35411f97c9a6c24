// Stand-in for the part of System.IO.Ports.SerialPort that Mono leaves out: Mono never raises
// DataReceived, and its ReadExisting waits when nothing has arrived. Built in only off Windows; it is
// Mono's own SerialPort (every setting, Open, Close...) plus a thread that, while the port stays open,
// raises DataReceived whenever data waits, and a ReadExisting that returns "" when nothing waits, as on Windows.
extern alias mono;

using System.Threading;

namespace System.IO.Ports {
    public class SerialPort : mono::System.IO.Ports.SerialPort {

        private int openings;

        public new event SerialDataReceivedEventHandler DataReceived;

        public SerialPort(string portName) : base(portName) {
        }

        public new void Open() {
            base.Open();
            int opening = Interlocked.Increment(ref openings);
            new Thread(() => {
                while (opening == openings) {
                    int waiting;
                    try {
                        waiting = BytesToRead;
                    } catch (Exception e) when (e is InvalidOperationException || e is IOException) {
                        return; // closed, or its other end gone
                    }
                    if (waiting > 0)
                        DataReceived?.Invoke(this, null);
                    Thread.Sleep(20);
                }
            }) { IsBackground = true }.Start();
        }

        public new string ReadExisting() => BytesToRead > 0 ? base.ReadExisting() : "";
    }
}
