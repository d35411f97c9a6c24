/*
 * Manages COM1 to COM4. On construction it tries to open each port and records in Jaltavo.ac
 * whether that worked, then applies each active port's saved settings and opens it. Incoming text
 * goes to one of two ComData instances, chosen by the port's BalanceType, and each one's modaInvia
 * event is raised again here as campioneInvia or pesaInvia. checkComSupport runs before setPort
 * because it marks failed ports as unsupported and inactive, which setPort then skips. closeAllCom
 * closes the four ports.
 */
using Jaltavo.Classes;

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace Jaltavo {
    public class SerialPorts {

        /// <summary>
        /// comCampione gets raw text from ports whose BalanceType is "Campione", and comPesa gets
        /// text from every other port.
        /// </summary>
        private ComData comCampione, comPesa;
        /// <summary>
        /// Index 0 to 3 holds COM1 to COM4. checkComSupport, setPort and closeAllCom all depend on
        /// this order.
        /// </summary>
        private List<SerialPort> sps = new List<SerialPort>();
        public delegate void CampioneInviaEventHandler(InviaEventArgs e);
        public delegate void PesaInviaEventHandler(InviaEventArgs e);
        public event CampioneInviaEventHandler campioneInvia;
        public event PesaInviaEventHandler pesaInvia;

        public SerialPorts() {
            initialize();
        }

        private void initialize() {
            comCampione = new ComData();
            comCampione.modaInvia += OnModaCampioneInvia;
            comPesa = new ComData();
            comPesa.modaInvia += OnModaPesaInvia;

            sps.Add(new SerialPort("COM1"));
            sps.Add(new SerialPort("COM2"));
            sps.Add(new SerialPort("COM3"));
            sps.Add(new SerialPort("COM4"));

            checkComSupport();
            setPort();
        }

        /// <summary>
        /// Verifica che le porte siano supportate
        /// </summary>
        public void checkComSupport() {
            // i runs from 1 to 4 to match the port numbers. Any exception from Open, such as a
            // missing or busy port, marks the port unsupported and inactive.
            for (int i = 1; i < 5; i++) {
                try {
                    sps.ElementAt(i - 1).Open();
                    Jaltavo.ac.setUnsupported(sps.ElementAt(i - 1).PortName, "False");
                    sps.ElementAt(i - 1).Close();
                } catch (Exception) {
                    Jaltavo.ac.setUnsupported(sps.ElementAt(i - 1).PortName, "True");
                    Jaltavo.ac.setActive(sps.ElementAt(i - 1).PortName, "False");
                }
                // Settings are saved after each port is tested, not once at the end.
                Jaltavo.ac.save();
            }
        }

        /// <summary>
        /// port is zero-based: getPort(0) returns COM1, and values outside 0 to 3 make ElementAt
        /// throw.
        /// </summary>
        public SerialPort getPort(int port) {
            return sps.ElementAt(port);
        }

        /// <summary>
        /// Setta la porta seriale post la chiusura della sessione precedente
        /// </summary>
        public void setPort() {
            for (int i = 1; i < 5; i++) {
                // The key is the port number as text, e.g. "2" for COM2. isCampione builds the
                // same form from the port name.
                ComPort cp = Jaltavo.ac.getCOM(i.ToString(), false);
                if (!Convert.ToBoolean(cp.Unsupported)) {
                    if (Convert.ToBoolean(cp.Active)) {
                        sps.ElementAt(i - 1).BaudRate = Convert.ToInt32(cp.Speed);
                        sps.ElementAt(i - 1).StopBits = (StopBits)Convert.ToInt32(cp.StopBit);
                        sps.ElementAt(i - 1).DataBits = Convert.ToInt32(cp.Bit);
                        sps.ElementAt(i - 1).Handshake = (Handshake)Convert.ToInt32(cp.FlowControl);
                        sps.ElementAt(i - 1).Parity = (Parity)Convert.ToInt32(cp.Parity);
                        // Each call of setPort adds another subscription for every active port.
                        sps.ElementAt(i - 1).DataReceived += DataReceivedHandler;
                        // Closing first lets new settings apply to a port left open by an earlier
                        // call, because Open on a port that is already open throws.
                        if (sps.ElementAt(i - 1).IsOpen)
                            sps.ElementAt(i - 1).Close();
                        sps.ElementAt(i - 1).Open();
                    } else {
                        if (sps.ElementAt(i - 1).IsOpen)
                            sps.ElementAt(i - 1).Close();
                    }
                }
            }
        }

        /// <summary>
        /// Fire the event when data string assembled.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPesaInvia(InviaEventArgs e) {
            pesaInvia?.Invoke(e);
        }

        protected virtual void OnCampioneInvia(InviaEventArgs e) {
            campioneInvia?.Invoke(e);
        }

        /// <summary>
        /// SerialPort raises this on a secondary thread. ReadExisting returns whatever is buffered,
        /// which may be only part of a message.
        /// </summary>
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e) {
            SerialPort sp = (SerialPort)sender;
            String raw = sp.ReadExisting();
            // Substring(3) removes "COM", so "COM3" becomes "3", the key form that getCOM expects.
            if (isCampione(sp.PortName.Substring(3)))
                comCampione.receiveData(raw);
            else
                comPesa.receiveData(raw);
        }

        /// <summary>
        /// Collegamento dell'evento di ritorno del modulo ComData
        /// </summary>
        /// <param name="e"></param>
        void OnModaCampioneInvia(InviaEventArgs e) {
            // Raises campioneInvia again for this class's subscribers.
            OnCampioneInvia(e);
        }

        /// <summary>
        /// Collegamento dell'evento di ritorno del modulo ComData
        /// </summary>
        /// <param name="e"></param>
        void OnModaPesaInvia(InviaEventArgs e) {
            // Raises pesaInvia again for this class's subscribers.
            OnPesaInvia(e);
        }

        private Boolean isCampione(string nCom) {
            // This reads the settings again on every data event, so a BalanceType change in
            // Jaltavo.ac takes effect without calling setPort.
            return Jaltavo.ac.getCOM(nCom, false).BalanceType.Equals("Campione");
        }

        /// <summary>
        /// Chiude tutte le porte aperte, chiamata a fine programma
        /// </summary>
        public void closeAllCom() {
            // Closes all four ports whatever their Active or Unsupported state.
            sps.ElementAt(0).Close();
            sps.ElementAt(1).Close();
            sps.ElementAt(2).Close();
            sps.ElementAt(3).Close();
        }
    }
}
