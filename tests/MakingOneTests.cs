/*
 * Runs against a local MariaDB database, dbo, as user jaltavo. Each test seeds its own rows with
 * exec, then checks operator and order lookups through the window or through Addetto and Ordine
 * directly. Around a repeated lookup, connections() is compared before and after, so a lookup that
 * leaves a server connection open makes the test fail.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jaltavo.Classes;
using Jaltavo.Exceptions;
using MySqlConnector;
using Xunit;

namespace Jaltavo.Tests
{
    public class MakingOneTests
    {
        private static readonly string udl = TestConfig.Stub("makingone.udl");

        /// <summary>
        /// xUnit builds a new instance for every test, so each one starts with Database pointing at
        /// the udl file, even after a test that cleared it.
        /// </summary>
        public MakingOneTests()
        {
            TestConfig.Write(r => r.Element("Database").SetValue(udl));
        }

        private static void exec(string sql, params object[] values)
        {
            using (MySqlConnection c = new MySqlConnection("Server=localhost;User ID=jaltavo;Password=jaltavo;Database=dbo"))
            {
                c.Open();
                MySqlCommand cmd = new MySqlCommand(sql, c);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Connections the database server holds open for the program's user.
        /// </summary>
        private static long connections()
        {
            // Pooling=false closes this counting connection for real; it counts itself in every
            // call, so before-and-after comparisons still match.
            using (MySqlConnection c = new MySqlConnection("Server=localhost;User ID=jaltavo;Password=jaltavo;Database=dbo;Pooling=false"))
            {
                c.Open();
                return (long)new MySqlCommand("select count(*) from information_schema.processlist where user = 'jaltavo'", c).ExecuteScalar();
            }
        }

        /// <summary>
        /// Returns the one message raised by the Enter press, or null if there was none;
        /// SingleOrDefault throws when there is more than one.
        /// </summary>
        private static string enter(Form w, string textBox, string text)
        {
            using (Ui ui = new Ui())
            {
                TextBox t = Ui.Get<TextBox>(w, textBox);
                t.Text = text;
                Ui.Raise(t, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                return ui.Messages.SingleOrDefault();
            }
        }

        [Fact]
        public void WindowShowsTheOperatorsNameOrThatTheCodeIsUnknown()
        {
            exec("delete from flussp_addetti where codice_addetto = @p0", "A01");
            exec("insert into flussp_addetti values (@p0, @p1)", "A01", "Mario Rossi");
            Jaltavo w = new Jaltavo();
            w.Show();
            Assert.Null(enter(w, "txtAddetto", "A01"));
            Assert.Equal("Mario Rossi", Ui.Get<Label>(w, "lblNomeAddetto").Text);
            // Taken after the first lookup, so the second lookup of A01 must not add a connection.
            long open = connections();
            enter(w, "txtAddetto", "A01");
            Assert.Equal(open, connections());

            Assert.Null(new Addetto().getItem("ZZ9"));
            Assert.Equal("[6010] Addetto 'ZZ9' non presente a sistema.", enter(w, "txtAddetto", "ZZ9"));
            w.Close();
        }

        [Fact]
        public void OrderGivesItsFieldsAndTheBinsQuantities()
        {
            exec("delete from SYS_ANASDP where NrOrdCli = @p0", "7000001");
            exec("delete from flussp_oc_pesate where num_ordine_cliente = @p0", 7000001);
            exec("insert into SYS_ANASDP values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                "7000001", "Viteria Srl", "M6x20", "D-77", "V-12", "B-5", new DateTime(2026, 3, 2), "L-9", 4, new DateTime(2026, 3, 9));
            exec("insert into flussp_oc_pesate values (@p0, @p1, @p2, @p3, @p4)", 7000001, "01", "C-01", 500, 320);
            exec("insert into flussp_oc_pesate values (@p0, @p1, @p2, @p3, @p4)", 7000001, "02", "C-02", 500, null);

            Ordine o = new Ordine().getItem("700000101");
            Assert.Equal(("Viteria Srl", "M6x20", "D-77", "V-12", "B-5", new DateTime(2026, 3, 2), "L-9", 4, new DateTime(2026, 3, 9)),
                (o.RagSoc, o.MisuraVite, o.CodDisegno, o.CodVite, o.NrBolla, o.DtBolla, o.BatchNum, o.NumColli, o.DtConsegna));
            // Only the row with bin 01 is read, and the undelivered quantity is derived: 500 − 320
            // = 180. The 02 row with a null delivered quantity is not the one returned.
            Assert.Equal(("C-01", 500m, 320m, 180m), (o.Pesata.CodCassone, o.Pesata.QtaTotale, o.Pesata.QtaEvasa, o.Pesata.QtaInevasa));
            long open = connections();
            new Ordine().getItem("700000101");
            Assert.Equal(open, connections());
        }

        [Fact]
        public void UnknownOrderGivesNullAndOrderWithoutWeighingRowsIsRefused()
        {
            exec("delete from SYS_ANASDP where NrOrdCli in (@p0, @p1)", "7000002", "7000003");
            exec("delete from flussp_oc_pesate where num_ordine_cliente = @p0", 7000003);
            exec("insert into SYS_ANASDP (NrOrdCli) values (@p0)", "7000003");

            // 7000002 exists nowhere and gives null; 7000003 has an order row but no weighing rows
            // and throws instead.
            Assert.Null(new Ordine().getItem("700000201"));
            Assert.Throws<MakingOneSDPNoWeigthableItemException>(() => new Ordine().getItem("700000301"));
            long open = connections();
            Assert.Null(new Ordine().getItem("700000201"));
            Assert.Throws<MakingOneSDPNoWeigthableItemException>(() => new Ordine().getItem("700000301"));
            // Both failure paths run again after counting, so neither may leave a connection open.
            Assert.Equal(open, connections());
        }

        [Fact]
        public void WindowRefusesAShortCodeAndOpensSetupWithoutADatabase()
        {
            Jaltavo w = new Jaltavo();
            w.Show();
            // The short code is refused before any database access.
            Assert.Equal("[6017] Formato non valido per il codice SDP '12345678'.", enter(w, "txtSDP", "12345678"));

            // With the Database setting empty, constructing Ordine throws
            // MakingOneDbConnectionMissingException.
            TestConfig.Write(r => r.Element("Database").SetValue(""));
            Assert.Throws<MakingOneDbConnectionMissingException>(() => new Ordine());
            string tab = null;
            // The callback records which tab the Setup window opened on, then closes it.
            Ui.When<Setup>(s => { tab = Ui.Get<TabControl>(s, "tabSetup").SelectedTab.Name; s.Close(); });
            // The message appears without a bracketed code because showMakingOneError shows
            // ex.Message as it is; the Setup window then opens on tabDB.
            Assert.Equal(Messages.ERR_MISSING_MKO_UDL_MISSING_MSG, enter(w, "txtAddetto", "A01"));
            Assert.Equal("tabDB", tab);
            w.Close();
        }
    }
}
