/*
 * Drives the Setup dialog without a user and checks what reaches the configuration file. OK saves
 * the chosen port settings. A balance type already used by another active port is refused. An
 * empty Database or Archive keeps the dialog open and unsaved, and Cancel saves nothing. The
 * dialog opens on the tab it is given.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Jaltavo.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// Shows the dialog without blocking and returns it, so the tests can keep a reference to
        /// it.
        /// </summary>
        private static Setup show(Setup s)
        {
            s.Show();
            Ui.Pump(100);
            return s;
        }

        [Fact]
        public void OkWritesThePortSettingsChosenInTheDialog()
        {
            TestConfig.Write();
            Setup s = show(new Setup());
            // The dialog starts on COM1, as getCOM("1", true) reads back below.
            Ui.Raise(Ui.Get<CheckBox>(s, "chkActiv"), "OnClick", EventArgs.Empty);
            Ui.Get<ComboBox>(s, "cmbBalanceType").SelectedItem = "Pesa";
            Ui.Get<ComboBox>(s, "cmbVel").SelectedItem = "4800";
            Ui.Get<ComboBox>(s, "cmbBit").SelectedItem = "7";
            Ui.Get<ComboBox>(s, "cmbStopBit").SelectedItem = "2";
            Ui.Get<ComboBox>(s, "cmbParita").SelectedItem = "Dispari";
            Ui.Get<ComboBox>(s, "cmbFlowCnt").SelectedItem = "RTS/CTS";
            Ui.Get<Button>(s, "btnOk").PerformClick();

            ComPort cp = new AppConfiguration(TestConfig.File).getCOM("1", true);
            Assert.Equal(new[] { "True", "Pesa", "4800", "7", "2", "Dispari", "RTS/CTS" },
                new[] { cp.Active, cp.BalanceType, cp.Speed, cp.Bit, cp.StopBit, cp.Parity, cp.FlowControl });
            // Confirming with OK closes the shown dialog, and closing disposes it.
            Assert.True(s.IsDisposed);
        }

        [Fact]
        public void BalanceTypeOfAnotherActivePortIsRefused()
        {
            TestConfig.Write(r => { r.Com("COM1").SetAttributeValue("active", "True"); r.Com("COM1").SetAttributeValue("balanceType", "Pesa"); });
            Setup s = show(new Setup());
            // COM1 is already active as Pesa, so choosing Pesa for COM2 must raise exactly one
            // warning and reset the combo to [Seleziona].
            Ui.Get<RadioButton>(s, "rbtCom2").Checked = true;
            using (Ui ui = new Ui())
            {
                Ui.Get<ComboBox>(s, "cmbBalanceType").SelectedItem = "Pesa";
                Assert.Equal(new[] { string.Format(Messages.MSG_CONFIGURATION_BALANCETYPE_ALREADY_EXISTS_MSG, "Pesa") }, ui.Messages);
            }
            Assert.Equal("[Seleziona]", Ui.Get<ComboBox>(s, "cmbBalanceType").Text);
            s.Close();
        }

        [Theory]
        [InlineData("Database", Messages.ERR_DB_FILE_SELECTION_MISSING, Messages.ERR_DB_FILE_SELECTION_MISSING_MSG)]
        [InlineData("Archive", Messages.ERR_SAVING_DIRECTORY_MISSING, Messages.ERR_SAVING_DIRECTORY_MISSING_MSG)]
        public void OkWithoutDatabaseOrArchiveKeepsTheDialogAndSavesNothing(string element, int code, string text)
        {
            TestConfig.Write(r => r.Element(element).SetValue(""));
            string before = File.ReadAllText(TestConfig.File);
            Setup s = show(new Setup());
            // A change is made so that any save would alter the file, which must stay identical
            // byte for byte.
            Ui.Get<NumericUpDown>(s, "nUDIntervallo").Value = 5;
            using (Ui ui = new Ui())
            {
                Ui.Get<Button>(s, "btnOk").PerformClick();
                Assert.Equal(new[] { "[" + code + "] " + text }, ui.Messages);
            }
            Assert.True(s.Visible);
            Assert.Equal(before, File.ReadAllText(TestConfig.File));
            s.Close();
        }

        [Fact]
        public void CancelSavesNothing()
        {
            TestConfig.Write();
            string before = File.ReadAllText(TestConfig.File);
            Setup s = show(new Setup());
            // The same change as above, discarded by Cancel.
            Ui.Get<NumericUpDown>(s, "nUDIntervallo").Value = 5;
            Ui.Get<Button>(s, "btnCanc").PerformClick();
            Assert.Equal(before, File.ReadAllText(TestConfig.File));
        }

        [Fact]
        public void OpensOnTheTabAsked()
        {
            TestConfig.Write();
            // sFile selects tabFile, just as enumTabs.sDb selects tabDB in MakingOneTests.
            Setup s = show(new Setup(enumTabs.sFile));
            Assert.Equal("tabFile", Ui.Get<TabControl>(s, "tabSetup").SelectedTab.Name);
            s.Close();
        }
    }
}
