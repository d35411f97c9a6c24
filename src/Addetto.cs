/*
 * Loads one employee record (a code and an optional name) from a database over OLE DB and keeps it
 * in this instance's properties. The constructor takes a connection-file path from ac.getDbConn()
 * and opens the connection. getItem then runs one parameterised query on that connection and
 * closes it in its finally block. The connection is opened only in the constructor, so each
 * getItem call depends on a connection opened there.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;

namespace Jaltavo
{
    public class Addetto
    {
        private string udl;
        private OleDbConnection conn;
        private string _codice;
        private string _nome;

        public Addetto()
        {
            init();
        }

        private void init()
        {
            udl = ac.getDbConn();
            // An empty setting stops construction before any connection is attempted.
            if (udl.Equals("")) throw new Exceptions.MakingOneDbConnectionMissingException(Messages.ERR_MISSING_MKO_UDL_MISSING_MSG);

            try
            {
                // The "File name=" keyword makes OLE DB read the provider and connection details
                // from the .udl file at that path.
                conn = new OleDbConnection("File name=" + udl);
                conn.Open();

            }
            catch (Exception ex)
            {
                // Any failure while opening is rewrapped, and only the original message text is
                // kept.
                throw new Exceptions.MakingOneDbConnectionException(string.Format(Messages.ERR_MKO_CONNECTION_ERROR_MSG, ex.Message));
            }
        }

        public string Codice
        {
            get { return _codice; }
            set { _codice = value; }
        }

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        /// <summary>
        /// Fills this instance and returns it, or returns null when no employee has the code. The
        /// command, the reader and the connection are closed when it ends.
        /// </summary>
        public Addetto getItem(string code)
        {
            OleDbCommand cmd = null;
            OleDbDataReader reader = null;


            string select = "select * from dbo.flussp_addetti where codice_addetto=?";
            try
            {
                cmd = new OleDbCommand(select, conn);
                // OLE DB binds parameters by position to the "?", so the name given here is only a
                // label. A null code is sent as DBNull.
                cmd.Parameters.AddWithValue("@codice_addetto", (object)code ?? DBNull.Value);

                reader = cmd.ExecuteReader();
                if (!reader.HasRows) return null;

                if (reader.Read())
                {
                    _codice = reader.GetString(reader.GetOrdinal("codice_addetto"));
                    // A database null leaves _nome as it was, so a name from an earlier fill can
                    // remain.
                    if (!reader.IsDBNull(reader.GetOrdinal("nome_addetto"))) _nome = reader.GetString(reader.GetOrdinal("nome_addetto"));
                }
                return this;
            }
            catch (Exception ex)
            {
                throw new Exceptions.MakingOneAddettoReadException(string.Format(Messages.ERR_MKO_ADDETTO_READ_ERROR_MSG, ex.Message));
            }
            finally
            {
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                conn.Close();
            }


        }
    }
}
