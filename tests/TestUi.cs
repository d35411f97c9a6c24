using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jaltavo.Tests
{
    /// <summary>
    /// Writes the configuration file that the program finds beside Jaltavo.exe.
    /// </summary>
    static class TestConfig
    {
        public static string File => typeof(Jaltavo).Assembly.Location + ".config";

        public static void Write(Action<XElement> edit = null)
        {
            XElement root = XElement.Parse(@"<configuration version='1.0'><Com>
  <COM1 active='False' unsupported='False' balanceType='[Seleziona]' speed='9600' bit='8' stopBit='1' parityCheck='0' flowControl='0' />
  <COM2 active='False' unsupported='False' balanceType='[Seleziona]' speed='9600' bit='8' stopBit='1' parityCheck='0' flowControl='0' />
  <COM3 active='False' unsupported='True' balanceType='[Seleziona]' speed='9600' bit='8' stopBit='1' parityCheck='0' flowControl='0' />
  <COM4 active='False' unsupported='True' balanceType='[Seleziona]' speed='9600' bit='8' stopBit='1' parityCheck='0' flowControl='0' />
</Com><Balance interval='1' /><Database>db.udl</Database><Archive prefix='P'>/tmp</Archive><InternalDB /></configuration>");
            edit?.Invoke(root);
            root.Save(File);
            Jaltavo.ac = new AppConfiguration(File);
        }

        /// <summary>
        /// A file of stubs/, found from the test's bin folder.
        /// </summary>
        public static string Stub(string name) => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs", name));

        public static XElement Com(this XElement root, string com) => root.Element("Com").Element(com);
    }

    /// <summary>
    /// Acts on the program's forms as a user would: closes the message boxes it shows, keeping
    /// their texts, and works a dialog once it is open.
    /// </summary>
    sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public Ui()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
            };
            timer.Start();
        }

        /// <summary>
        /// Runs act on the first visible form of type T that opens.
        /// </summary>
        public static void When<T>(Action<T> act) where T : Form
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(o => o.Visible);
                if (f == null) return;
                t.Stop();
                act(f);
            };
            t.Start();
        }

        public static T Get<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Raises a protected or internal On... method, as a click or a key does.
        /// </summary>
        public static void Raise(object c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        public void Dispose() => timer.Dispose();
    }
}
