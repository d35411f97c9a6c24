/*
 * A class fixture starts the scales.sh script on a private folder, makes that folder the working
 * directory and sets an it-IT culture, then restores both when it is disposed. The tests check
 * ComData's delayed, single send of the most frequent reading with a decimal comma, the window's
 * two reading labels, and the four flow-control choices reaching the port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Jaltavo.Classes;
using Xunit;

namespace Jaltavo.Tests
{
    /// <summary>
    /// The scale stand-in (stubs/scales.sh) in a folder of its own, made the working directory, where
    /// Mono looks for COM1 and COM2; readings are in it-IT, as on the machines the program is made for.
    /// </summary>
    public sealed class Scales : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each fixture its own folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "jaltavo-scales-" + Guid.NewGuid().ToString("N"));
        private readonly string cwd = Environment.CurrentDirectory;
        private readonly Process process;

        public Scales()
        {
            Directory.CreateDirectory(Dir);
            process = Process.Start("bash", TestConfig.Stub("scales.sh") + " " + Dir);
            // Waits at most 100 × 50 ms = 5 s for COM2.in to appear, then goes on even if it has
            // not.
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(Dir, "COM2.in")); i++) Thread.Sleep(50);
            Environment.CurrentDirectory = Dir;
            // The default culture for new threads is set too, so readings formatted off the main
            // thread also use a comma: 12.5 becomes 12,5.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
        }

        public void Write(string com, string reading)
        {
            // FileMode.Open needs the file to exist already; ASCII writes one byte per character,
            // so reading.Length is the byte count.
            using (FileStream f = new FileStream(Path.Combine(Dir, com + ".in"), FileMode.Open, FileAccess.Write))
                f.Write(System.Text.Encoding.ASCII.GetBytes(reading), 0, reading.Length);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = cwd;
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Waits for the kill command itself to finish before the next fixture can start.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
        }
    }

    /// <summary>
    /// One Scales instance is shared by every test in this class.
    /// </summary>
    public class ScaleTests : IClassFixture<Scales>
    {
        private readonly Scales scales;

        public ScaleTests(Scales scales)
        {
            this.scales = scales;
        }

        [Fact]
        public void ComDataSendsTheModeOnceAfterTheInterval()
        {
            TestConfig.Write();
            List<string> sent = new List<string>();
            ComData data = new ComData();
            // The handler runs on another thread, so the list is locked on each add.
            data.modaInvia += e => { lock (sent) sent.Add(e.Text); };
            // Split across two calls, the data holds the readings 12.5, 12.5 and 13; 12.5 is the
            // most frequent and is sent once, as 12,5, only after the interval has passed.
            data.receiveData("12.5\r12.");
            data.receiveData("5\r13\r");
            Thread.Sleep(600);
            Assert.Empty(sent);
            Thread.Sleep(1200);
            Assert.Equal(new[] { "12,5" }, sent);
        }

        [Fact]
        public void WindowShowsEachScalesReading()
        {
            TestConfig.Write(r =>
            {
                r.Com("COM1").SetAttributeValue("active", "True");
                r.Com("COM1").SetAttributeValue("balanceType", "Pesa");
                r.Com("COM2").SetAttributeValue("active", "True");
                r.Com("COM2").SetAttributeValue("balanceType", "Campione");
            });
            Jaltavo w = new Jaltavo();
            w.Show();
            scales.Write("COM1", "12.5\r");
            scales.Write("COM2", "0.75\r");
            // COM1 is the Pesa and COM2 the Campione, so each reading must land on its own label.
            Ui.Pump(2300);
            Assert.Equal(("12,5", "0,75"), (Ui.Get<Label>(w, "lblPesaValore").Text, Ui.Get<Label>(w, "lblCampioneValore").Text));
            w.Close();
        }

        [Fact]
        public void EachFlowControlChoiceReachesThePortAsTheHandshakeItNames()
        {
            var choices = new[] { ("Nessuno", Handshake.None), ("XON / XOFF", Handshake.XOnXOff), ("RTS/CTS", Handshake.RequestToSend), ("RTS/CTS - XON / XOFF", Handshake.RequestToSendXOnXOff) };
            foreach (var (choice, handshake) in choices)
            {
                TestConfig.Write(r => { r.Com("COM1").SetAttributeValue("active", "True"); r.Com("COM1").SetAttributeValue("balanceType", "Pesa"); });
                Setup s = new Setup();
                s.Show();
                Ui.Get<ComboBox>(s, "cmbFlowCnt").SelectedItem = choice;
                Ui.Get<Button>(s, "btnOk").PerformClick();

                SerialPorts ports = new SerialPorts();
                Assert.Equal(handshake, ports.getPort(0).Handshake);
                // Closing every port releases COM1 so the next choice can open it again.
                ports.closeAllCom();
            }
        }
    }
}
