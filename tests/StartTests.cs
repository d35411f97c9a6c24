/*
 * Checks the main window's startup. It reads the configuration file written beside the executable,
 * and its setup dialog saves a changed balance interval back to that file. The constructor throws
 * if the file is missing or its version differs.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Jaltavo.Tests
{
    public class StartTests
    {
        [Fact]
        public void WindowLoadsConfigurationAndItsSetupButtonSavesOnOk()
        {
            TestConfig.Write();
            // Clearing the static configuration makes the constructor load it again from the file.
            Jaltavo.ac = null;
            Jaltavo w = new Jaltavo();
            Assert.Equal("1", Jaltavo.ac.getBalanceInterval());
            w.Show();
            // Registered before the click so that the timer works the dialog once it is visible.
            Ui.When<Setup>(s =>
            {
                Ui.Get<NumericUpDown>(s, "nUDIntervallo").Value = 4;
                Ui.Get<Button>(s, "btnOk").PerformClick();
            });
            Ui.Get<Button>(w, "btnSetup").PerformClick();
            // Rereads the file to prove that OK wrote the change to disk.
            Assert.Equal("4", new AppConfiguration(TestConfig.File).getBalanceInterval());
            w.Close();
        }

        [Fact]
        public void MissingFileOrOtherVersionIsRefused()
        {
            File.Delete(TestConfig.File);
            var missing = Assert.ThrowsAny<System.Exception>(() => new Jaltavo());
            Assert.Equal("ERRORE 6000: " + string.Format(Messages.ERR_CONFIGURATION_FILE_MISSING_MSG, TestConfig.File), missing.Message);

            TestConfig.Write();
            // Only the version attribute changes, so error 6003 comes from the version check
            // alone.
            File.WriteAllText(TestConfig.File, File.ReadAllText(TestConfig.File).Replace("<configuration version=\"1.0\"", "<configuration version=\"2.0\""));
            var version = Assert.ThrowsAny<System.Exception>(() => new Jaltavo());
            Assert.StartsWith("ERRORE 6003: File di configurazione", version.Message);
        }
    }
}
