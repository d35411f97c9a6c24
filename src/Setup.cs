/*
 * This code is a settings dialog with four tabs. The COM tab holds serial parameters for COM1 to
 * COM4, the Pesa tab holds an interval in seconds, the Database tab holds a UDL file path, and the
 * File tab holds an archive directory and a file prefix. The constructors fill the controls from
 * getters on ac. Most change handlers then pass the new value straight to a setter on ac; COM
 * values are keyed by the checked radio button's text. OK checks that two fields are not empty,
 * calls ac.save, sets Tag to "OK" and closes. Cancel sets Tag to "CANC" and closes without calling
 * save. The isOnLoad flag holds back the balance-type check until Setup_Load has run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SharedModules;
using Jaltavo.Properties;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics;

namespace Jaltavo
{
    public class Setup : Form
    {
        private System.Windows.Forms.TabControl tabSetup;
        private System.Windows.Forms.TabPage tabCom;
        private System.Windows.Forms.ComboBox cmbFlowCnt;
        private System.Windows.Forms.ComboBox cmbStopBit;
        private System.Windows.Forms.ComboBox cmbParita;
        private System.Windows.Forms.ComboBox cmbBit;
        private System.Windows.Forms.ComboBox cmbVel;
        private System.Windows.Forms.CheckBox chkActiv;
        private System.Windows.Forms.RadioButton rbtCom4;
        private System.Windows.Forms.RadioButton rbtCom3;
        private System.Windows.Forms.RadioButton rbtCom2;
        private System.Windows.Forms.RadioButton rbtCom1;
        private System.Windows.Forms.TabPage tabPesa;
        private System.Windows.Forms.TabPage tabDB;
        private System.Windows.Forms.TabPage tabFile;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCanc;
        private Label label1;
        private NumericUpDown nUDIntervallo;
        private TextBox txtMkOneDB;
        private Button btnSelectMkOne;
        private Label label2;
        private Label lblSave;
        private Button btnDir;
        private TextBox txtArchiveDir;
        private FolderBrowserDialog folderBrowserDialog1;
        private OpenFileDialog openFileDialog1;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label8;
        private ComboBox cmbBalanceType;
        private Label label9;
        private TextBox txtPrefissoFile;
        private ImageList imageList1;
        private Button btnSetUdl;
        /// <summary>
        /// True from construction until the end of Setup_Load. While it is true, both balance-type
        /// handlers skip the isTypeUsed check.
        /// </summary>
        bool isOnLoad = true;
        private System.ComponentModel.IContainer components = null;

        public Setup()
        {
            InitializeComponent();
            setFields();
        }
        /// <summary>
        /// The enum value is cast to a tab index. The tabs are added in the order COM, Pesa,
        /// Database, File, at indexes 0 to 3, so the enum values must follow that order.
        /// </summary>
        public Setup(enumTabs tabID)
        {
            InitializeComponent();
            setFields();
            tabSetup.SelectTab((int)tabID);
        }
        /// <summary>
        /// Opens a picker for a .udl file. If the dialog returns no file name, the previous text is
        /// put back.
        /// </summary>
        private void btnSelectMkOne_Click(object sender, EventArgs e)
        {
            string oldName = txtMkOneDB.Text;

            string strDir;

            // The dialog starts in the current file's folder; for example, "C:\cfg\a.udl" gives
            // "C:\cfg". When the box is blank it starts in the assembly path.
            if (txtMkOneDB.Text.Trim().Length > 0)
                strDir = Path.GetDirectoryName(txtMkOneDB.Text);
            else
                strDir = CSharedGlobal.getAssemblyPath();

            OpenFileDialog od = new OpenFileDialog();
            od.Title = "Seleziona file di connessione a MakingOne";
            od.Filter = "UDL files|*.udl";
            od.InitialDirectory = strDir;
            od.ShowDialog();

            if (!od.FileName.Trim().Equals(""))
                txtMkOneDB.Text = od.FileName;
            else
                txtMkOneDB.Text = oldName;
        }
        /// <summary>
        /// Only a non-empty selected path replaces the archive directory, so closing the dialog
        /// without a choice leaves the current value.
        /// </summary>
        private void btnDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.ShowDialog();

            if (fb.SelectedPath.Length > 0)
                txtArchiveDir.Text = fb.SelectedPath;
        }
        /// <summary>
        /// Each empty field shows its own warning, so both messages can appear in turn. The result
        /// is false if either field is empty.
        /// </summary>
        private bool saveControls()
        {
            bool ret = true;

            if (txtMkOneDB.Text.Equals(""))
            {
                MessageBox.Show("[" + Messages.ERR_DB_FILE_SELECTION_MISSING + "] " + Messages.ERR_DB_FILE_SELECTION_MISSING_MSG, "Jaltavo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ret = false;
            }
            if (txtArchiveDir.Text.Equals(""))
            {
                MessageBox.Show("[" + Messages.ERR_SAVING_DIRECTORY_MISSING + "] " + Messages.ERR_SAVING_DIRECTORY_MISSING_MSG, "Jaltavo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Salvo tutto e chiudo il form.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // When validation fails, the form stays open and ac.save is not called.
            if (saveControls())
            {
                ac.save();
                Tag = "OK";
                Close();
                Dispose();
            }
        }
        /// <summary>
        /// Funzione di caricamento dei controlli.
        /// </summary>
        private void setFields()
        {
            // Setting these controls fires their change handlers, which pass the same values back
            // to ac. NumericUpDown throws ArgumentOutOfRangeException for a value outside its
            // range, whose minimum is 1.
            nUDIntervallo.Value = Convert.ToDecimal(ac.getBalanceInterval());
            txtMkOneDB.Text = ac.getDbConn();
            txtArchiveDir.Text = ac.getArchivePath();
            txtPrefissoFile.Text = ac.getArchivePrefix();
        }
        private void btnCanc_Click(object sender, EventArgs e)
        {
            Tag = "CANC";
            Close();
            Dispose();
        }
        /// <summary>
        /// Loads the settings of port nCom into the COM controls. Setting each combo's Text selects
        /// the matching item, which fires that combo's handler and writes the value back to ac for
        /// the checked port.
        /// </summary>
        private void showComSettings(string nCom, bool getParityAndFlowName)
        {
            ComPort cp = ac.getCOM(nCom, getParityAndFlowName);

            chkActiv.Checked = Convert.ToBoolean(cp.Active);


            // The checkbox can be used only when that port's radio button is enabled, which
            // disableUnsupportedCom decides. A number outside 1 to 4 leaves the checkbox as it is;
            // a string that is not a number makes int.Parse throw.
            switch (int.Parse(nCom))
            {
                case 1:
                    chkActiv.Enabled = rbtCom1.Enabled;
                    break;
                case 2:
                    chkActiv.Enabled = rbtCom2.Enabled;
                    break;
                case 3:
                    chkActiv.Enabled = rbtCom3.Enabled;
                    break;
                case 4:
                    chkActiv.Enabled = rbtCom4.Enabled;
                    break;
            }
            cmbVel.Text = cp.Speed;
            cmbBalanceType.Text = cp.BalanceType;
            cmbBit.Text = cp.Bit;
            cmbStopBit.Text = cp.StopBit;
            cmbParita.Text = cp.Parity;
            cmbFlowCnt.Text = cp.FlowControl;
        }
        /// <summary>
        /// The order of these steps matters. The radio buttons must be enabled or disabled before
        /// showComSettings copies rbtCom1.Enabled. COM1 is the port shown because the designer
        /// checks rbtCom1. isOnLoad is cleared last.
        /// </summary>
        private void Setup_Load(object sender, EventArgs e)
        {
            disableUnsupportedCom();
            showComSettings("1", true);
            enableAll(chkActiv.Checked);
            btnSetUdl.Enabled = txtMkOneDB.Text.Length > 0;

            isOnLoad = false;
        }
        /// <summary>
        /// CheckedChanged fires whenever Checked changes, whether to true or to false.
        /// </summary>
        private void rbtCom1_CheckedChanged(object sender, EventArgs e)
        {
            showComSettings("1", true);
        }
        private void rbtCom2_CheckedChanged(object sender, EventArgs e)
        {
            showComSettings("2", true);
        }
        private void rbtCom3_CheckedChanged(object sender, EventArgs e)
        {
            showComSettings("3", true);
        }
        private void rbtCom4_CheckedChanged(object sender, EventArgs e)
        {
            showComSettings("4", true);
        }
        private void chkActiv_CheckedChanged(object sender, EventArgs e)
        {
            enableAll(chkActiv.Checked);

            // If the port is switched on while a real type is selected and ac.isTypeUsed returns
            // true, the type is reset to the placeholder. That reset fires
            // cmbBalanceType_SelectedIndexChanged, which stores the placeholder for this port.
            if (chkActiv.Checked)
            {
                if (cmbBalanceType.Text != "[Seleziona]" && !isOnLoad)
                {
                    if (ac.isTypeUsed(cmbBalanceType.Text, checkedButton()))
                    {
                        MessageBox.Show(string.Format(Messages.MSG_CONFIGURATION_BALANCETYPE_ALREADY_EXISTS_MSG, cmbBalanceType.Text), "Jaltavo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbBalanceType.Text = "[Seleziona]";
                    }
                }
            }
        }
        private void enableAll(bool enable)
        {
            cmbBalanceType.Enabled = enable;
            cmbVel.Enabled = enable;
            cmbBit.Enabled = enable;
            cmbStopBit.Enabled = enable;
            cmbParita.Enabled = enable;
            cmbFlowCnt.Enabled = enable;
        }
        /// <summary>
        /// Returns the text of the first checked radio on tabCom, such as "COM2". One radio must be
        /// checked; otherwise p is null and reading Text throws.
        /// </summary>
        private string checkedButton()
        {
            var p = tabCom.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);

            return p.Text;
        }
        /// <summary>
        /// Click fires only on user clicks, not when showComSettings sets Checked in code. So
        /// loading a port's settings does not call setActive.
        /// </summary>
        private void chkActiv_Click(object sender, EventArgs e)
        {
            ac.setActive(checkedButton(), chkActiv.Checked.ToString());
        }
        private void saveUnsupported(bool state)
        {
            ac.setUnsupported(checkedButton(), state ? "True" : "False");
        }
        private void cmbVel_SelectedValueChanged(object sender, EventArgs e)
        {
            ac.setSpeed(checkedButton(), cmbVel.SelectedItem.ToString());
        }
        private void cmbStopBit_SelectedValueChanged(object sender, EventArgs e)
        {
            ac.setStopBit(checkedButton(), cmbStopBit.SelectedItem.ToString());
        }
        private void cmbBit_SelectedValueChanged(object sender, EventArgs e)
        {
            ac.setBit(checkedButton(), cmbBit.SelectedItem.ToString());
        }
        private void cmbFlowCnt_SelectedIndexChanged(object sender, EventArgs e)
        {
            ac.setFlowControl(checkedButton(), cmbFlowCnt.SelectedItem.ToString());
        }
        private void cmbParita_SelectedIndexChanged(object sender, EventArgs e)
        {
            ac.setParityCheck(checkedButton(), cmbParita.SelectedItem.ToString());
        }
        private void txtDir_TextChanged(object sender, EventArgs e)
        {
            ac.setArchivePath(txtArchiveDir.Text);
        }
        private void txtMkOneDB_TextChanged(object sender, EventArgs e)
        {
            ac.setDatabase(txtMkOneDB.Text);
            // The button that opens the UDL file is enabled only while a path is present.
            btnSetUdl.Enabled = txtMkOneDB.Text.Length > 0; 
        }
        /// <summary>
        /// NumericUpDown shows no decimal places by default, so a value of 5 is sent as "5".
        /// </summary>
        private void nUDIntervallo_ValueChanged(object sender, EventArgs e)
        {
            ac.setBalanceInterval(nUDIntervallo.Value.ToString());
        }
        /// <summary>
        /// Resetting Text to "[Seleziona]" runs this handler again. That inner call skips the check
        /// and stores the placeholder, and the outer call then returns without storing the rejected
        /// type.
        /// </summary>
        private void cmbBalanceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // setting of balanceType is when settings are loaded for button. I have to check it isOnLoad.
            if (cmbBalanceType.Text != "[Seleziona]" && !isOnLoad)
            {
                if (ac.isTypeUsed(cmbBalanceType.Text, checkedButton()))
                {
                    MessageBox.Show(string.Format(Messages.MSG_CONFIGURATION_BALANCETYPE_ALREADY_EXISTS_MSG, cmbBalanceType.Text), "Jaltavo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbBalanceType.Text = "[Seleziona]";
                    return;
                }
            }
            ac.setBalanceType(checkedButton(), cmbBalanceType.SelectedItem.ToString());
        }
        private void txtPrefissoFile_TextChanged(object sender, EventArgs e)
        {
            ac.setArchivePrefix(txtPrefissoFile.Text);
        }

        private void btnSelectXml_Click(object sender, EventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Title = "Seleziona repository stampe pregresse";
            od.Filter = "XML files|*.xml";
            od.InitialDirectory = CSharedGlobal.getAssemblyPath();
            od.ShowDialog();
        }
        /// <summary>
        /// Disattiva il controllo dei radio button delle com che non sono supportate.
        /// </summary>
        private void disableUnsupportedCom()
        {
            // A port's radio button is enabled when isSupported returns true for its name, such as
            // "COM1".
            rbtCom1.Enabled = ac.isSupported("COM1");
            rbtCom2.Enabled = ac.isSupported("COM2");
            rbtCom3.Enabled = ac.isSupported("COM3");
            rbtCom4.Enabled = ac.isSupported("COM4");
        }

        /// <summary>
        /// ToLower makes the extension test ignore case, so "A.UDL" passes. A file that does not
        /// exist is reported before Process.Start is called with the .udl path itself and no
        /// arguments.
        /// </summary>
        private void btnSetUdl_Click(object sender, EventArgs e)
        {
            if (!txtMkOneDB.Text.ToLower().EndsWith(".udl"))
            {
                MessageBox.Show(Messages.MSG_DB_REF_NOT_UDL_MSG, "Jaltavo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!File.Exists(txtMkOneDB.Text))
            {
                MessageBox.Show(string.Format(Messages.MSG_FILE_NOT_FOUND_MSG, txtMkOneDB.Text), "Jaltavo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Process.Start(txtMkOneDB.Text, "");
        }
        
        
        #region Form generated code
        /// <summary>
        /// components owns imageList1, which InitializeComponent creates with components, so
        /// disposing the form also disposes the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The combo item lists set the values that can be chosen, for example speeds 1200 to 19200
        /// and data bits 5 to 8. The two path boxes are read-only, so only the pickers change them,
        /// and the file prefix is limited to 7 characters. Each tab's ImageKey must match a key
        /// name set in imageList1. rbtCom1 is checked before its handler is attached, so no event
        /// fires during setup.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setup));
            tabSetup = new System.Windows.Forms.TabControl();
            tabCom = new System.Windows.Forms.TabPage();
            label8 = new System.Windows.Forms.Label();
            cmbBalanceType = new System.Windows.Forms.ComboBox();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            cmbFlowCnt = new System.Windows.Forms.ComboBox();
            cmbStopBit = new System.Windows.Forms.ComboBox();
            cmbParita = new System.Windows.Forms.ComboBox();
            cmbBit = new System.Windows.Forms.ComboBox();
            cmbVel = new System.Windows.Forms.ComboBox();
            chkActiv = new System.Windows.Forms.CheckBox();
            rbtCom4 = new System.Windows.Forms.RadioButton();
            rbtCom3 = new System.Windows.Forms.RadioButton();
            rbtCom2 = new System.Windows.Forms.RadioButton();
            rbtCom1 = new System.Windows.Forms.RadioButton();
            tabPesa = new System.Windows.Forms.TabPage();
            label1 = new System.Windows.Forms.Label();
            nUDIntervallo = new System.Windows.Forms.NumericUpDown();
            tabDB = new System.Windows.Forms.TabPage();
            btnSetUdl = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            txtMkOneDB = new System.Windows.Forms.TextBox();
            btnSelectMkOne = new System.Windows.Forms.Button();
            tabFile = new System.Windows.Forms.TabPage();
            label9 = new System.Windows.Forms.Label();
            txtPrefissoFile = new System.Windows.Forms.TextBox();
            lblSave = new System.Windows.Forms.Label();
            btnDir = new System.Windows.Forms.Button();
            txtArchiveDir = new System.Windows.Forms.TextBox();
            imageList1 = new System.Windows.Forms.ImageList(components);
            btnOk = new System.Windows.Forms.Button();
            btnCanc = new System.Windows.Forms.Button();
            folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            tabSetup.SuspendLayout();
            tabCom.SuspendLayout();
            tabPesa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nUDIntervallo)).BeginInit();
            tabDB.SuspendLayout();
            tabFile.SuspendLayout();
            SuspendLayout();
            // 
            // tabSetup
            // 
            tabSetup.Controls.Add(tabCom);
            tabSetup.Controls.Add(tabPesa);
            tabSetup.Controls.Add(tabDB);
            tabSetup.Controls.Add(tabFile);
            tabSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tabSetup.ImageList = imageList1;
            tabSetup.Location = new System.Drawing.Point(9, 18);
            tabSetup.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            tabSetup.Name = "tabSetup";
            tabSetup.SelectedIndex = 0;
            tabSetup.Size = new System.Drawing.Size(743, 383);
            tabSetup.TabIndex = 0;
            // 
            // tabCom
            // 
            tabCom.BackColor = System.Drawing.Color.LightBlue;
            tabCom.Controls.Add(label8);
            tabCom.Controls.Add(cmbBalanceType);
            tabCom.Controls.Add(label7);
            tabCom.Controls.Add(label6);
            tabCom.Controls.Add(label5);
            tabCom.Controls.Add(label4);
            tabCom.Controls.Add(label3);
            tabCom.Controls.Add(cmbFlowCnt);
            tabCom.Controls.Add(cmbStopBit);
            tabCom.Controls.Add(cmbParita);
            tabCom.Controls.Add(cmbBit);
            tabCom.Controls.Add(cmbVel);
            tabCom.Controls.Add(chkActiv);
            tabCom.Controls.Add(rbtCom4);
            tabCom.Controls.Add(rbtCom3);
            tabCom.Controls.Add(rbtCom2);
            tabCom.Controls.Add(rbtCom1);
            tabCom.ImageKey = "COM.ico";
            tabCom.Location = new System.Drawing.Point(4, 40);
            tabCom.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            tabCom.Name = "tabCom";
            tabCom.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            tabCom.Size = new System.Drawing.Size(735, 339);
            tabCom.TabIndex = 0;
            tabCom.Text = "COM";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ForeColor = System.Drawing.Color.Blue;
            label8.Location = new System.Drawing.Point(257, 82);
            label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(166, 31);
            label8.TabIndex = 16;
            label8.Text = "Tipo bilancia";
            // 
            // cmbBalanceType
            // 
            cmbBalanceType.BackColor = System.Drawing.SystemColors.Window;
            cmbBalanceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBalanceType.FormattingEnabled = true;
            cmbBalanceType.Items.AddRange(new object[] { "[Seleziona]", "Campione", "Pesa" });
            cmbBalanceType.Location = new System.Drawing.Point(262, 114);
            cmbBalanceType.Margin = new System.Windows.Forms.Padding(2);
            cmbBalanceType.Name = "cmbBalanceType";
            cmbBalanceType.Size = new System.Drawing.Size(213, 39);
            cmbBalanceType.TabIndex = 15;
            cmbBalanceType.SelectedIndexChanged += cmbBalanceType_SelectedIndexChanged;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(493, 247);
            label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(167, 31);
            label7.TabIndex = 14;
            label7.Text = "Flow Control";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(257, 159);
            label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(46, 31);
            label6.TabIndex = 13;
            label6.Text = "Bit";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(257, 247);
            label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(226, 31);
            label5.TabIndex = 12;
            label5.Text = "Controllo di parità";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(493, 159);
            label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(109, 31);
            label4.TabIndex = 11;
            label4.Text = "Stop Bit";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(493, 83);
            label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(111, 31);
            label3.TabIndex = 10;
            label3.Text = "Velocità";
            // 
            // cmbFlowCnt
            // 
            cmbFlowCnt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbFlowCnt.FormattingEnabled = true;
            cmbFlowCnt.Items.AddRange(new object[] { "Nessuno", "RTS/CTS", "XON / XOFF", "RTS/CTS - XON / XOFF" });
            cmbFlowCnt.Location = new System.Drawing.Point(499, 280);
            cmbFlowCnt.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            cmbFlowCnt.Name = "cmbFlowCnt";
            cmbFlowCnt.Size = new System.Drawing.Size(213, 39);
            cmbFlowCnt.TabIndex = 9;
            cmbFlowCnt.SelectedIndexChanged += cmbFlowCnt_SelectedIndexChanged;
            // 
            // cmbStopBit
            // 
            cmbStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbStopBit.FormattingEnabled = true;
            cmbStopBit.Items.AddRange(new object[] { "1", "2" });
            cmbStopBit.Location = new System.Drawing.Point(499, 192);
            cmbStopBit.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            cmbStopBit.Name = "cmbStopBit";
            cmbStopBit.Size = new System.Drawing.Size(213, 39);
            cmbStopBit.TabIndex = 8;
            cmbStopBit.SelectedValueChanged += cmbStopBit_SelectedValueChanged;
            // 
            // cmbParita
            // 
            cmbParita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbParita.FormattingEnabled = true;
            cmbParita.Items.AddRange(new object[] { "Nessuno", "Pari", "Dispari", "Mark", "Spazio" });
            cmbParita.Location = new System.Drawing.Point(262, 280);
            cmbParita.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            cmbParita.Name = "cmbParita";
            cmbParita.Size = new System.Drawing.Size(213, 39);
            cmbParita.TabIndex = 7;
            cmbParita.SelectedIndexChanged += cmbParita_SelectedIndexChanged;
            // 
            // cmbBit
            // 
            cmbBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBit.FormattingEnabled = true;
            cmbBit.Items.AddRange(new object[] { "5", "6", "7", "8" });
            cmbBit.Location = new System.Drawing.Point(262, 192);
            cmbBit.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            cmbBit.Name = "cmbBit";
            cmbBit.Size = new System.Drawing.Size(213, 39);
            cmbBit.TabIndex = 6;
            cmbBit.SelectedValueChanged += cmbBit_SelectedValueChanged;
            // 
            // cmbVel
            // 
            cmbVel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbVel.FormattingEnabled = true;
            cmbVel.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "14400", "19200" });
            cmbVel.Location = new System.Drawing.Point(499, 114);
            cmbVel.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            cmbVel.Name = "cmbVel";
            cmbVel.Size = new System.Drawing.Size(213, 39);
            cmbVel.TabIndex = 5;
            cmbVel.SelectedValueChanged += cmbVel_SelectedValueChanged;
            // 
            // chkActiv
            // 
            chkActiv.AutoSize = true;
            chkActiv.Location = new System.Drawing.Point(262, 23);
            chkActiv.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            chkActiv.Name = "chkActiv";
            chkActiv.Size = new System.Drawing.Size(102, 35);
            chkActiv.TabIndex = 4;
            chkActiv.Text = "Attiva";
            chkActiv.UseVisualStyleBackColor = true;
            chkActiv.CheckedChanged += chkActiv_CheckedChanged;
            chkActiv.Click += chkActiv_Click;
            // 
            // rbtCom4
            // 
            rbtCom4.AutoSize = true;
            rbtCom4.Location = new System.Drawing.Point(15, 209);
            rbtCom4.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            rbtCom4.Name = "rbtCom4";
            rbtCom4.Size = new System.Drawing.Size(110, 35);
            rbtCom4.TabIndex = 3;
            rbtCom4.Text = "COM4";
            rbtCom4.UseVisualStyleBackColor = true;
            rbtCom4.CheckedChanged += rbtCom4_CheckedChanged;
            // 
            // rbtCom3
            // 
            rbtCom3.AutoSize = true;
            rbtCom3.Location = new System.Drawing.Point(15, 152);
            rbtCom3.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            rbtCom3.Name = "rbtCom3";
            rbtCom3.Size = new System.Drawing.Size(110, 35);
            rbtCom3.TabIndex = 2;
            rbtCom3.Text = "COM3";
            rbtCom3.UseVisualStyleBackColor = true;
            rbtCom3.CheckedChanged += rbtCom3_CheckedChanged;
            // 
            // rbtCom2
            // 
            rbtCom2.AutoSize = true;
            rbtCom2.Location = new System.Drawing.Point(15, 95);
            rbtCom2.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            rbtCom2.Name = "rbtCom2";
            rbtCom2.Size = new System.Drawing.Size(110, 35);
            rbtCom2.TabIndex = 1;
            rbtCom2.Text = "COM2";
            rbtCom2.UseVisualStyleBackColor = true;
            rbtCom2.CheckedChanged += rbtCom2_CheckedChanged;
            // 
            // rbtCom1
            // 
            rbtCom1.AutoSize = true;
            rbtCom1.Checked = true;
            rbtCom1.Location = new System.Drawing.Point(15, 38);
            rbtCom1.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            rbtCom1.Name = "rbtCom1";
            rbtCom1.Size = new System.Drawing.Size(110, 35);
            rbtCom1.TabIndex = 0;
            rbtCom1.TabStop = true;
            rbtCom1.Text = "COM1";
            rbtCom1.UseVisualStyleBackColor = true;
            rbtCom1.CheckedChanged += rbtCom1_CheckedChanged;
            // 
            // tabPesa
            // 
            tabPesa.BackColor = System.Drawing.Color.LightBlue;
            tabPesa.Controls.Add(label1);
            tabPesa.Controls.Add(nUDIntervallo);
            tabPesa.ImageKey = "Bilancia.ico";
            tabPesa.Location = new System.Drawing.Point(4, 40);
            tabPesa.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            tabPesa.Name = "tabPesa";
            tabPesa.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            tabPesa.Size = new System.Drawing.Size(735, 339);
            tabPesa.TabIndex = 1;
            tabPesa.Text = "Pesa";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(113, 75);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(193, 31);
            label1.TabIndex = 1;
            label1.Text = "Intervallo (sec)";
            // 
            // nUDIntervallo
            // 
            nUDIntervallo.Location = new System.Drawing.Point(119, 118);
            nUDIntervallo.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            nUDIntervallo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nUDIntervallo.Name = "nUDIntervallo";
            nUDIntervallo.Size = new System.Drawing.Size(469, 38);
            nUDIntervallo.TabIndex = 0;
            nUDIntervallo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nUDIntervallo.ValueChanged += nUDIntervallo_ValueChanged;
            // 
            // tabDB
            // 
            tabDB.BackColor = System.Drawing.Color.LightBlue;
            tabDB.Controls.Add(btnSetUdl);
            tabDB.Controls.Add(label2);
            tabDB.Controls.Add(txtMkOneDB);
            tabDB.Controls.Add(btnSelectMkOne);
            tabDB.ImageKey = "db.ico";
            tabDB.Location = new System.Drawing.Point(4, 40);
            tabDB.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            tabDB.Name = "tabDB";
            tabDB.Size = new System.Drawing.Size(735, 339);
            tabDB.TabIndex = 2;
            tabDB.Text = "Database";
            // 
            // btnSetUdl
            // 
            btnSetUdl.Image = Resources.db;
            btnSetUdl.Location = new System.Drawing.Point(630, 133);
            btnSetUdl.Name = "btnSetUdl";
            btnSetUdl.Size = new System.Drawing.Size(87, 42);
            btnSetUdl.TabIndex = 3;
            btnSetUdl.UseVisualStyleBackColor = true;
            btnSetUdl.Click += btnSetUdl_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(22, 104);
            label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(390, 31);
            label2.TabIndex = 2;
            label2.Text = "Seleziona UDL per MaKingOne";
            // 
            // txtMkOneDB
            // 
            txtMkOneDB.Location = new System.Drawing.Point(22, 137);
            txtMkOneDB.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            txtMkOneDB.Name = "txtMkOneDB";
            txtMkOneDB.ReadOnly = true;
            txtMkOneDB.Size = new System.Drawing.Size(503, 38);
            txtMkOneDB.TabIndex = 1;
            txtMkOneDB.TextChanged += txtMkOneDB_TextChanged;
            // 
            // btnSelectMkOne
            // 
            btnSelectMkOne.Image = Resources._1491755524_icon_95_folder;
            btnSelectMkOne.Location = new System.Drawing.Point(537, 133);
            btnSelectMkOne.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            btnSelectMkOne.Name = "btnSelectMkOne";
            btnSelectMkOne.Size = new System.Drawing.Size(87, 42);
            btnSelectMkOne.TabIndex = 0;
            btnSelectMkOne.UseVisualStyleBackColor = true;
            btnSelectMkOne.Click += btnSelectMkOne_Click;
            // 
            // tabFile
            // 
            tabFile.BackColor = System.Drawing.Color.LightBlue;
            tabFile.Controls.Add(label9);
            tabFile.Controls.Add(txtPrefissoFile);
            tabFile.Controls.Add(lblSave);
            tabFile.Controls.Add(btnDir);
            tabFile.Controls.Add(txtArchiveDir);
            tabFile.ImageKey = "1491755524_icon-95-folder.ico";
            tabFile.Location = new System.Drawing.Point(4, 40);
            tabFile.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            tabFile.Name = "tabFile";
            tabFile.Size = new System.Drawing.Size(735, 339);
            tabFile.TabIndex = 3;
            tabFile.Text = "File";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(15, 200);
            label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(164, 31);
            label9.TabIndex = 4;
            label9.Text = "Prefisso File";
            // 
            // txtPrefissoFile
            // 
            txtPrefissoFile.Location = new System.Drawing.Point(20, 231);
            txtPrefissoFile.Margin = new System.Windows.Forms.Padding(2);
            txtPrefissoFile.MaxLength = 7;
            txtPrefissoFile.Name = "txtPrefissoFile";
            txtPrefissoFile.Size = new System.Drawing.Size(159, 38);
            txtPrefissoFile.TabIndex = 3;
            txtPrefissoFile.TextChanged += txtPrefissoFile_TextChanged;
            // 
            // lblSave
            // 
            lblSave.AutoSize = true;
            lblSave.Location = new System.Drawing.Point(15, 101);
            lblSave.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblSave.Name = "lblSave";
            lblSave.Size = new System.Drawing.Size(460, 31);
            lblSave.TabIndex = 2;
            lblSave.Text = "Seleziona directory di salvataggio file";
            // 
            // btnDir
            // 
            btnDir.Image = Resources._1491755524_icon_95_folder;
            btnDir.Location = new System.Drawing.Point(630, 136);
            btnDir.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            btnDir.Name = "btnDir";
            btnDir.Size = new System.Drawing.Size(87, 42);
            btnDir.TabIndex = 1;
            btnDir.UseVisualStyleBackColor = true;
            btnDir.Click += btnDir_Click;
            // 
            // txtArchiveDir
            // 
            txtArchiveDir.Location = new System.Drawing.Point(20, 140);
            txtArchiveDir.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            txtArchiveDir.Name = "txtArchiveDir";
            txtArchiveDir.ReadOnly = true;
            txtArchiveDir.Size = new System.Drawing.Size(594, 38);
            txtArchiveDir.TabIndex = 0;
            txtArchiveDir.TextChanged += txtDir_TextChanged;
            // 
            // imageList1
            // 
            imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = System.Drawing.Color.LightBlue;
            imageList1.Images.SetKeyName(0, "db.png");
            imageList1.Images.SetKeyName(1, "dbpesa.png");
            imageList1.Images.SetKeyName(2, "file.png");
            imageList1.Images.SetKeyName(3, "1491755524_icon-95-folder.ico");
            imageList1.Images.SetKeyName(4, "Bilancia.ico");
            imageList1.Images.SetKeyName(5, "COM.ico");
            imageList1.Images.SetKeyName(6, "db.ico");
            imageList1.Images.SetKeyName(7, "Logo N4 sfondo trasp - color v.3.png");
            // 
            // btnOk
            // 
            btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnOk.Location = new System.Drawing.Point(130, 416);
            btnOk.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(183, 49);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnCanc
            // 
            btnCanc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCanc.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCanc.Location = new System.Drawing.Point(412, 416);
            btnCanc.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            btnCanc.Name = "btnCanc";
            btnCanc.Size = new System.Drawing.Size(183, 49);
            btnCanc.TabIndex = 2;
            btnCanc.Text = "Annulla";
            btnCanc.UseVisualStyleBackColor = true;
            btnCanc.Click += btnCanc_Click;
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "openFileDialog1";
            // 
            // Setup
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.SteelBlue;
            CancelButton = btnCanc;
            ClientSize = new System.Drawing.Size(767, 493);
            Controls.Add(btnCanc);
            Controls.Add(btnOk);
            Controls.Add(tabSetup);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Setup";
            Text = "Setup";
            Load += Setup_Load;
            tabSetup.ResumeLayout(false);
            tabCom.ResumeLayout(false);
            tabCom.PerformLayout();
            tabPesa.ResumeLayout(false);
            tabPesa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(nUDIntervallo)).EndInit();
            tabDB.ResumeLayout(false);
            tabDB.PerformLayout();
            tabFile.ResumeLayout(false);
            tabFile.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
