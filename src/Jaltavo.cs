/*
 * Main window of the program. The constructor loads the configuration into the static ac, and Load
 * opens the serial ports and sends their two events to the Pesa and Campione labels. Enter in
 * either text box looks up an operator or an order and shows the result or a warning. Setup opens
 * from the button or after a missing-database error, and when it is confirmed setPort is called on
 * the ports.
 */
global using static Jaltavo.Jaltavo;

using System;
using System.Windows.Forms;
using Jaltavo.Classes;
using Jaltavo.Exceptions;
using SharedModules;

namespace Jaltavo
{
    /// <summary>
    /// Finestra principale: legge la configurazione, apre le porte delle bilance e ne mostra le letture,
    /// mostra addetto e ordine letti da MakingOne.
    /// </summary>
    public class Jaltavo : Form
    {
        /// <summary>
        /// Configurazione dell'applicazione, letta da tutte le classi.
        /// </summary>
        public static AppConfiguration ac;

        /// <summary>
        /// Created in Jaltavo_Load rather than in the constructor, so it stays null until the
        /// window first loads; FormClosing guards against that with ?.
        /// </summary>
        private SerialPorts serialPorts;
        private Button btnSetup;
        private Label lblAddetto;
        private TextBox txtAddetto;
        private Label lblNomeAddetto;
        private Label lblSDP;
        private TextBox txtSDP;
        private ListView lvwOrdine;
        private ColumnHeader colDato;
        private ColumnHeader colValore;
        private Label lblPesa;
        private Label lblPesaValore;
        private Label lblCampione;
        private Label lblCampioneValore;
        private System.ComponentModel.IContainer components = null;

        public Jaltavo()
        {
            InitializeComponent();
            string cfgFile = "";
            // checkExistConfigFile fills cfgFile with the path it looked for, and the message
            // quotes that path when the file is absent, so the window fails to construct.
            if (!CSharedGlobal.checkExistConfigFile(ref cfgFile))
                throw new ConfigFileOpeningException("ERRORE " + Messages.ERR_CONFIGURATION_FILE_MISSING + ": " + string.Format(Messages.ERR_CONFIGURATION_FILE_MISSING_MSG, cfgFile));
            // Each new window reloads this shared static, so settings written to the file before
            // construction reach every class that reads ac.
            ac = new AppConfiguration(cfgFile);
        }
        private void Jaltavo_Load(object sender, EventArgs e)
        {
            serialPorts = new SerialPorts();
            serialPorts.pesaInvia += serialPorts_pesaInvia;
            serialPorts.campioneInvia += serialPorts_campioneInvia;
        }
        private void Jaltavo_FormClosing(object sender, FormClosingEventArgs e)
        {
            serialPorts?.closeAllCom();
        }
        /// <summary>
        /// Le mode arrivano dal thread del timer: le etichette si aggiornano sul thread della finestra.
        /// </summary>
        private void serialPorts_pesaInvia(InviaEventArgs e)
        {
            // BeginInvoke queues the assignment on the window's thread without waiting, so the
            // thread raising the event is never held by the UI.
            BeginInvoke((Action)(() => lblPesaValore.Text = e.Text));
        }
        private void serialPorts_campioneInvia(InviaEventArgs e)
        {
            BeginInvoke((Action)(() => lblCampioneValore.Text = e.Text));
        }
        private void btnSetup_Click(object sender, EventArgs e)
        {
            openSetup(new Setup());
        }
        private void txtAddetto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            // Cleared first, so an unknown code or a failed query leaves no stale name from the
            // previous operator.
            lblNomeAddetto.Text = "";
            try
            {
                Addetto addetto = new Addetto().getItem(txtAddetto.Text);
                // Null means the code is not in MakingOne; for example, ZZ9 gives "[6010] Addetto
                // 'ZZ9' non presente a sistema.".
                if (addetto == null)
                    showMessage("[" + Messages.ERR_MKO_ADDETTO_MISSING + "] " + string.Format(Messages.ERR_MKO_ADDETTO_MISSING_MSG, txtAddetto.Text));
                else
                    lblNomeAddetto.Text = addetto.Nome;
            }
            catch (Exception ex)
            {
                showMakingOneError(ex);
            }
        }
        private void txtSDP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            // Cleared before validation, so a refused or unknown code leaves the list empty.
            lvwOrdine.Items.Clear();
            string order = "";
            string cass = "";
            // When the format check fails, the database is not queried; for example, the
            // eight-character 12345678 is refused with code 6017.
            if (!Pesata.splitSDP(txtSDP.Text, ref order, ref cass))
            {
                showMessage("[" + Messages.MSG_SDP_INVALID_CODE + "] " + string.Format(Messages.MSG_SDP_INVALID_CODE_MSG, txtSDP.Text));
                return;
            }
            try
            {
                // getItem receives the full code, while the split order only words the
                // missing-order warning; in the tests, 700000101 reads order 7000001 with bin
                // C-01.
                Ordine ordine = new Ordine().getItem(txtSDP.Text);
                if (ordine == null)
                    showMessage("[" + Messages.ERR_MKO_ORDER_MISSING + "] " + string.Format(Messages.ERR_MKO_ORDER_MISSING_MSG, order));
                else
                    showOrdine(ordine);
            }
            catch (Exception ex)
            {
                showMakingOneError(ex);
            }
        }
        private void showOrdine(Ordine o)
        {
            // Thirteen label/value pairs fill the Dato and Valore columns; dates use the current
            // culture's short format, and quantities their default text, for example 500, 320 and
            // 180.
            foreach (string[] row in new[] {
                new[] { "Ragione sociale", o.RagSoc },
                new[] { "Misura vite", o.MisuraVite },
                new[] { "Codice disegno", o.CodDisegno },
                new[] { "Codice vite", o.CodVite },
                new[] { "Nr. bolla", o.NrBolla },
                new[] { "Data bolla", o.DtBolla.ToShortDateString() },
                new[] { "Batch", o.BatchNum },
                new[] { "Nr. colli", o.NumColli.ToString() },
                new[] { "Data consegna", o.DtConsegna.ToShortDateString() },
                new[] { "Cassone", o.Pesata.CodCassone },
                new[] { "Qtà totale", o.Pesata.QtaTotale.ToString() },
                new[] { "Qtà evasa", o.Pesata.QtaEvasa.ToString() },
                new[] { "Qtà inevasa", o.Pesata.QtaInevasa.ToString() } })
                lvwOrdine.Items.Add(new ListViewItem(row));
        }
        private void showMessage(string text)
        {
            MessageBox.Show(text, "Jaltavo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Mostra l'errore di MakingOne; senza il file UDL apre il Setup sulla scheda Database.
        /// </summary>
        private void showMakingOneError(Exception ex)
        {
            // ex.Message is shown as it is, without the bracketed code the other warnings carry.
            showMessage(ex.Message);
            if (ex is MakingOneDbConnectionMissingException)
                openSetup(new Setup(enumTabs.sDb));
        }
        /// <summary>
        /// Mostra il Setup; alla conferma applica alle porte le impostazioni salvate.
        /// </summary>
        private void openSetup(Setup setup)
        {
            setup.ShowDialog(this);
            // Comparing from the literal keeps a null Tag false instead of throwing, so closing
            // Setup any other way leaves the ports as they were.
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
            lblAddetto = new System.Windows.Forms.Label();
            txtAddetto = new System.Windows.Forms.TextBox();
            lblNomeAddetto = new System.Windows.Forms.Label();
            lblSDP = new System.Windows.Forms.Label();
            txtSDP = new System.Windows.Forms.TextBox();
            lvwOrdine = new System.Windows.Forms.ListView();
            colDato = new System.Windows.Forms.ColumnHeader();
            colValore = new System.Windows.Forms.ColumnHeader();
            lblPesa = new System.Windows.Forms.Label();
            lblPesaValore = new System.Windows.Forms.Label();
            lblCampione = new System.Windows.Forms.Label();
            lblCampioneValore = new System.Windows.Forms.Label();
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
            // lblAddetto
            // 
            lblAddetto.AutoSize = true;
            lblAddetto.Location = new System.Drawing.Point(20, 20);
            lblAddetto.Name = "lblAddetto";
            lblAddetto.Text = "Codice addetto";
            // 
            // txtAddetto
            // 
            txtAddetto.Location = new System.Drawing.Point(20, 42);
            txtAddetto.Name = "txtAddetto";
            txtAddetto.Size = new System.Drawing.Size(200, 20);
            txtAddetto.TabIndex = 1;
            txtAddetto.KeyDown += txtAddetto_KeyDown;
            // 
            // lblNomeAddetto
            // 
            lblNomeAddetto.Location = new System.Drawing.Point(240, 45);
            lblNomeAddetto.Name = "lblNomeAddetto";
            lblNomeAddetto.Size = new System.Drawing.Size(360, 20);
            // 
            // lblSDP
            // 
            lblSDP.AutoSize = true;
            lblSDP.Location = new System.Drawing.Point(20, 80);
            lblSDP.Name = "lblSDP";
            lblSDP.Text = "Codice SDP";
            // 
            // txtSDP
            // 
            txtSDP.Location = new System.Drawing.Point(20, 102);
            txtSDP.Name = "txtSDP";
            txtSDP.Size = new System.Drawing.Size(200, 20);
            txtSDP.TabIndex = 2;
            txtSDP.KeyDown += txtSDP_KeyDown;
            // 
            // lvwOrdine
            // 
            lvwOrdine.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colDato, colValore });
            lvwOrdine.FullRowSelect = true;
            lvwOrdine.Location = new System.Drawing.Point(20, 140);
            lvwOrdine.Name = "lvwOrdine";
            lvwOrdine.Size = new System.Drawing.Size(460, 400);
            lvwOrdine.TabIndex = 3;
            lvwOrdine.View = System.Windows.Forms.View.Details;
            // 
            // colDato
            // 
            colDato.Text = "Dato";
            colDato.Width = 180;
            // 
            // colValore
            // 
            colValore.Text = "Valore";
            colValore.Width = 260;
            // 
            // lblPesa
            // 
            lblPesa.AutoSize = true;
            lblPesa.Location = new System.Drawing.Point(520, 140);
            lblPesa.Name = "lblPesa";
            lblPesa.Text = "Pesa";
            // 
            // lblPesaValore
            // 
            lblPesaValore.BackColor = System.Drawing.Color.White;
            lblPesaValore.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblPesaValore.Location = new System.Drawing.Point(520, 162);
            lblPesaValore.Name = "lblPesaValore";
            lblPesaValore.Size = new System.Drawing.Size(250, 40);
            lblPesaValore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCampione
            // 
            lblCampione.AutoSize = true;
            lblCampione.Location = new System.Drawing.Point(520, 230);
            lblCampione.Name = "lblCampione";
            lblCampione.Text = "Campione";
            // 
            // lblCampioneValore
            // 
            lblCampioneValore.BackColor = System.Drawing.Color.White;
            lblCampioneValore.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCampioneValore.Location = new System.Drawing.Point(520, 252);
            lblCampioneValore.Name = "lblCampioneValore";
            lblCampioneValore.Size = new System.Drawing.Size(250, 40);
            lblCampioneValore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Jaltavo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.LightBlue;
            ClientSize = new System.Drawing.Size(790, 560);
            Controls.Add(btnSetup);
            Controls.Add(lblAddetto);
            Controls.Add(txtAddetto);
            Controls.Add(lblNomeAddetto);
            Controls.Add(lblSDP);
            Controls.Add(txtSDP);
            Controls.Add(lvwOrdine);
            Controls.Add(lblPesa);
            Controls.Add(lblPesaValore);
            Controls.Add(lblCampione);
            Controls.Add(lblCampioneValore);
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
