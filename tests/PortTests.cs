/*
 * With no scale folder as working directory, enabling COM1 and building SerialPorts must save COM1
 * to COM4 as unsupported and inactive, and Setup then disables all four port buttons.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Jaltavo.Tests
{
    public class PortTests
    {
        [Fact]
        public void PortsThatDoNotExistAreMarkedUnsupportedAndDisabledInSetup()
        {
            TestConfig.Write(r => r.Com("COM1").SetAttributeValue("active", "True"));
            new SerialPorts();

            AppConfiguration saved = new AppConfiguration(TestConfig.File);
            foreach (string n in new[] { "1", "2", "3", "4" })
            {
                ComPort cp = saved.getCOM(n, false);
                Assert.Equal(("True", "False"), (cp.Unsupported, cp.Active));
            }
            Setup s = new Setup();
            s.Show();
            Assert.All(new[] { "rbtCom1", "rbtCom2", "rbtCom3", "rbtCom4" }, b => Assert.False(Ui.Get<RadioButton>(s, b).Enabled));
            s.Close();
        }
    }
}
