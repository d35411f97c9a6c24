global using static Jaltavo.Jaltavo;

using System;
using System.Windows.Forms;
using SharedModules;

namespace Jaltavo
{
    /// <summary>
    /// Finestra principale: legge la configurazione e apre le porte delle bilance.
    /// </summary>
    public class Jaltavo : Form
    {
        /// <summary>
        /// Configurazione dell'applicazione, letta da tutte le classi.
        /// </summary>
        public static AppConfiguration ac;

        private SerialPorts serialPorts;
        private Button btnSetup;
        private System.ComponentModel.IContainer components = null;

        public Jaltavo()
        {
            InitializeComponent();
            string cfgFile = "";
            if (!CSharedGlobal.checkExistConfigFile(ref cfgFile))
                throw new ConfigFileOpeningException("ERRORE " + Messages.ERR_CONFIGURATION_FILE_MISSING + ": " + string.Format(Messages.ERR_CONFIGURATION_FILE_MISSING_MSG, cfgFile));
            ac = new AppConfiguration(cfgFile);
        }
        private void Jaltavo_Load(object sender, EventArgs e)
        {
            serialPorts = new SerialPorts();
        }
        private void Jaltavo_FormClosing(object sender, FormClosingEventArgs e)
        {
            serialPorts?.closeAllCom();
        }
        private void btnSetup_Click(object sender, EventArgs e)
        {
            openSetup(new Setup());
        }
        /// <summary>
        /// Mostra il Setup; alla conferma applica alle porte le impostazioni salvate.
        /// </summary>
        private void openSetup(Setup setup)
        {
            setup.ShowDialog(this);
            if ("OK".Equals(setup.Tag))
                serialPorts.setPort();
        }

        #region Form generated code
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
        private void InitializeComponent()
        {
            btnSetup = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // btnSetup
            // 
            btnSetup.Location = new System.Drawing.Point(620, 20);
            btnSetup.Name = "btnSetup";
            btnSetup.Size = new System.Drawing.Size(150, 40);
            btnSetup.TabIndex = 0;
            btnSetup.Text = "Setup";
            btnSetup.UseVisualStyleBackColor = true;
            btnSetup.Click += btnSetup_Click;
            // 
            // Jaltavo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.LightBlue;
            ClientSize = new System.Drawing.Size(790, 560);
            Controls.Add(btnSetup);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "Jaltavo";
            Text = "Jaltavo";
            Load += Jaltavo_Load;
            FormClosing += Jaltavo_FormClosing;
            ResumeLayout(false);
        }
        #endregion
    }
}
