/*
 * Loads the quantities of one weighing for a scanned code. The constructor opens an OLE DB
 * connection. getItem then splits the code into an order number and a two-character bin suffix,
 * and checks that flussp_oc_pesate has rows for that order. It fills this instance from the
 * order-and-bin row or, when there is none, from order-level totals. The lookup helpers each run
 * their own parameterized query on the shared connection and wrap any failure in the SDP read
 * exception, and the instance must be disposed to close that connection.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Jaltavo.Exceptions;

namespace Jaltavo.Classes
{
    /// <summary>
    /// Holds one weighing: the order and bin read from a scanned code plus the order quantities
    /// looked up in flussp_oc_pesate. The constructor opens the database connection, so creating an
    /// instance can throw; Dispose closes it.
    /// </summary>
    internal class Pesata : IDisposable
    {
        private String udl;
        /// <summary>
        /// One open connection shared by every query of the instance; init opens it and only
        /// Dispose closes it.
        /// </summary>
        private System.Data.OleDb.OleDbConnection conn;

        private decimal _nrOrdCli;
        private decimal _qtaTotale;
        private decimal _qtaEvasa;
        private decimal _qtaInevasa;
        private string _codCassone;
        /// <summary>
        /// getItem never sets Netto, Lordo or QtaVersataCassone; they keep whatever was last
        /// assigned through their properties.
        /// </summary>
        private decimal _netto;
        private decimal _lordo;
        private string _progrCassone;
        private float _qtaVersataCassone;

        public Pesata()
        {
            init();
        }

        void init()
        {
            udl = ac.getDbConn();
            // An empty connection reference stops init with the missing-UDL exception before any
            // connection is attempted.
            if (udl.Equals("")) throw new MakingOneDbConnectionMissingException(Messages.ERR_MISSING_MKO_UDL_MISSING_MSG);
            try
            {
                // The OLE DB "File Name" keyword makes the provider read its connection settings
                // from the UDL file at that path.
                conn = new System.Data.OleDb.OleDbConnection("File name=" + udl);
                conn.Open();
            }
            catch (Exception ex)
            {
                // Failures from both construction and Open are rewrapped with only the inner
                // message text, so the original exception type and stack trace are not kept.
                throw new MakingOneDbConnectionException(String.Format(Messages.ERR_MKO_CONNECTION_ERROR_MSG, ex.Message));
            }
        }
        public void Dispose()
        {
            // conn is assigned only in init, and a constructor that throws yields no instance, so
            // conn is set whenever Dispose can be reached.
            conn.Close();
        }
        public decimal NrOrdCli
        {
            get
            {
                return _nrOrdCli;
            }

            set
            {
                _nrOrdCli = value;
            }
        }

        public decimal QtaTotale
        {
            get
            {
                return _qtaTotale;
            }

            set
            {
                _qtaTotale = value;
            }
        }

        public decimal QtaEvasa
        {
            get
            {
                return _qtaEvasa;
            }

            set
            {
                _qtaEvasa = value;
            }
        }

        public decimal QtaInevasa
        {
            get
            {
                return _qtaInevasa;
            }

            set
            {
                _qtaInevasa = value;
            }
        }

        public string CodCassone
        {
            get
            {
                return _codCassone;
            }

            set
            {
                _codCassone = value;
            }
        }

        public decimal Netto
        {
            get
            {
                return _netto;
            }

            set
            {
                _netto = value;
            }
        }

        public decimal Lordo
        {
            get
            {
                return _lordo;
            }

            set
            {
                _lordo = value;
            }
        }

        public string ProgrCassone
        {
            get
            {
                return _progrCassone;
            }

            set
            {
                _progrCassone = value;
            }
        }

        public float QtaVersataCassone
        {
            get
            {
                return _qtaVersataCassone;
            }

            set
            {
                _qtaVersataCassone = value;
            }
        }

        /// <summary>
        /// Mutates and returns this same instance, so values from an earlier call survive where
        /// this call does not overwrite them: CodCassone and ProgrCassone in the no-row branch, or
        /// any column that reads as null.
        /// </summary>
        public Pesata getItem(string sdp)
        {
            System.Data.OleDb.OleDbCommand com = null;
            System.Data.OleDb.OleDbDataReader rdr = null;

            string ordnum = "";
            string cass = "";

            // The boolean result is ignored: for a code shorter than nine characters both parts
            // stay empty, and the existence check runs with an empty order number.
            splitSDP(sdp, ref ordnum, ref cass);

            // Runs outside the try, so the no-rows exception below reaches the caller unwrapped,
            // as does any read error that isItemExist has already wrapped.
            if (!isItemExist(ordnum))
            {
                throw new MakingOneSDPNoWeigthableItemException(String.Format(Messages.MSG_MKO_SDP_NO_WEIGTHABLE_ITEM_MSG, ordnum));
            }

            String query = "select * from flussp_oc_pesate where num_ordine_cliente = ? and progr_cassone = ?";

            try
            {
                // OLE DB binds ? markers by position, so the order number must be added before the
                // bin number whatever the parameter names say.
                com = new System.Data.OleDb.OleDbCommand(query, conn);
                com.Parameters.AddWithValue("@ordnum", ordnum);
                com.Parameters.AddWithValue("@cass", cass);
                rdr = com.ExecuteReader();

                if (!rdr.HasRows)
                {
                    // The order exists but this bin has no row, so the totals come from
                    // order-level queries. A non-numeric order number makes Convert throw a
                    // FormatException, which the catch below wraps. Example: a total of 100 with
                    // bins holding 30 and 25 gives QtaEvasa 55 and QtaInevasa 45.
                    this.NrOrdCli = Convert.ToDecimal(ordnum);
                    this.QtaTotale = getQtaTotalePerOrdine(ordnum);
                    this.QtaEvasa = getQtaVersataPerOrdine(ordnum);
                    this.QtaInevasa = this.QtaTotale - this.QtaEvasa;
                    return this;
                }

                // Only the first matching row is read; the casts need decimal columns, and any
                // other column type ends in the catch below.
                rdr.Read();
                if (!rdr.IsDBNull(rdr.GetOrdinal("num_ordine_cliente"))) this.NrOrdCli = (decimal)rdr.GetValue(rdr.GetOrdinal("num_ordine_cliente"));
                if (!rdr.IsDBNull(rdr.GetOrdinal("qta_totale_ordine_cliente"))) this.QtaTotale = (decimal)rdr.GetValue(rdr.GetOrdinal("qta_totale_ordine_cliente"));
                if (!rdr.IsDBNull(rdr.GetOrdinal("cod_cassone"))) this.CodCassone = rdr.GetString(rdr.GetOrdinal("cod_cassone"));
                if (!rdr.IsDBNull(rdr.GetOrdinal("progr_cassone"))) this.ProgrCassone = rdr.GetString(rdr.GetOrdinal("progr_cassone"));
                // The delivered quantity is summed over every row of the order, not just this bin,
                // so QtaInevasa is what remains for the whole order.
                this.QtaEvasa = getQtaVersataPerOrdine(ordnum);
                this.QtaInevasa = this.QtaTotale - this.QtaEvasa;
                return this;
            }
            catch (Exception e)
            {
                throw new MakingOneSDPReadException(string.Format(Messages.ERR_MKO_SDP_READ_ERROR_MSG, sdp, e.Message));
            }
            finally
            {
                // This cleanup runs on the early returns as well as on exceptions.
                if (rdr != null) rdr.Close();
                if (com != null) com.Dispose();
            }
        }

        /// <summary>
        /// Example: "123456701" gives order "1234567" and bin "01". For any length of nine or more,
        /// everything except the last two characters becomes the order. A null code throws at the
        /// Length check.
        /// </summary>
        public static Boolean splitSDP(String sdp, ref String order, ref String cass)
        {
            // el sdp è almeno 9 car, gli ultimi due il progr. cassone
            order = "";
            // Both outputs are cleared before the length check, so on false the caller gets empty
            // strings rather than the values it passed in.
            cass = "";
            if (sdp.Length < 9) return false;

            order = sdp.Substring(0, sdp.Length - 2);
            cass = sdp.Substring(sdp.Length - 2);
            return true;
        }
        private bool isItemExist(string ordnum)
        {
            System.Data.OleDb.OleDbCommand com = null;
            System.Data.OleDb.OleDbDataReader rdr = null;

            String query = "select * from flussp_oc_pesate where num_ordine_cliente = ?";

            try
            {
                com = new System.Data.OleDb.OleDbCommand(query, conn);
                com.Parameters.AddWithValue("@ordnum", ordnum);
                rdr = com.ExecuteReader();
                // True when at least one row exists for the order in any bin; only HasRows is
                // checked and no row is read.
                return (rdr.HasRows);
            }
            catch (Exception e)
            {
                throw new MakingOneSDPReadException(string.Format(Messages.ERR_MKO_SDP_READ_ERROR_MSG, ordnum, e.Message));
            }
            finally
            {
                if (rdr != null) rdr.Close();
                if (com != null) com.Dispose();
            }
        }
        public decimal getQtaVersataPerOrdine(string ordnum)
        {
            System.Data.OleDb.OleDbCommand com = null;
            System.Data.OleDb.OleDbDataReader rdr = null;
            decimal qta = 0;

            String query = "select qta_vers_cassone from flussp_oc_pesate where num_ordine_cliente = ?";

            try
            {
                com = new System.Data.OleDb.OleDbCommand(query, conn);
                com.Parameters.AddWithValue("@ordnum", ordnum);
                rdr = com.ExecuteReader();

                // No rows gives 0 and null values are skipped, so an order whose rows are all null
                // also sums to 0.
                if (!rdr.HasRows) return 0;
                while (rdr.Read())
                {
                    if (!rdr.IsDBNull(rdr.GetOrdinal("qta_vers_cassone"))) qta += (decimal)rdr.GetValue(rdr.GetOrdinal("qta_vers_cassone"));
                }
                return qta;
            }
            catch (Exception e)
            {
                throw new MakingOneSDPReadException(string.Format(Messages.ERR_MKO_SDP_READ_ERROR_MSG, ordnum, e.Message));
            }
            finally
            {
                if (rdr != null) rdr.Close();
                if (com != null) com.Dispose();
            }
        }
        public decimal getQtaTotalePerOrdine(string ordnum)
        {
            System.Data.OleDb.OleDbCommand com = null;
            System.Data.OleDb.OleDbDataReader rdr = null;
            decimal qta = 0;

            String query = "select qta_totale_ordine_cliente from flussp_oc_pesate where num_ordine_cliente = ?";

            try
            {
                com = new System.Data.OleDb.OleDbCommand(query, conn);
                com.Parameters.AddWithValue("@ordnum", ordnum);
                rdr = com.ExecuteReader();

                if (!rdr.HasRows) return 0;
                // Only the first row's total is taken; the query has no ORDER BY, so which row
                // comes first is left to the database.
                if (rdr.Read())
                {
                    if (!rdr.IsDBNull(rdr.GetOrdinal("qta_totale_ordine_cliente"))) qta = (decimal)rdr.GetValue(rdr.GetOrdinal("qta_totale_ordine_cliente"));
                }
                return qta;
            }
            catch (Exception e)
            {
                throw new MakingOneSDPReadException(string.Format(Messages.ERR_MKO_SDP_READ_ERROR_MSG, ordnum, e.Message));
            }
            finally
            {
                if (rdr != null) rdr.Close();
                if (com != null) com.Dispose();
            }
        }
    }
}
