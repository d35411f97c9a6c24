using Jaltavo.Exceptions;
using System;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using System.Text;

namespace Jaltavo.Classes
{
	/// <summary>
	/// Classe Ordine ( db MakingOne )
	/// </summary>
	public class Ordine
	{
		private string udl;
		private OleDbConnection conn;

		//---------------------------
		public Ordine()
		{
			init();
		}

		//----------------------------
		private void init()
		{
			// Attinge alla connessione corrente dal config interno e se non lo trova restituisce l'eventuale stringa da parametri di config dell'applicazione 
			udl = ac.getDbConn();

			// eccezione se non trova l'udl per il db MakingOne
			if (udl.Equals("")) throw (new MakingOneDbConnectionMissingException(Messages.ERR_MISSING_MKO_UDL_MISSING_MSG));

			try
			{
				// The UDL file supplies provider and credentials; the connection stays open until
				// getItem ends.
				conn = new OleDbConnection("File name=" + udl);
				conn.Open();
			}
			catch (Exception e)
			{
				// Only the message text is kept; the original exception is not attached as inner.
				throw (new MakingOneDbConnectionException(string.Format(Messages.ERR_MKO_CONNECTION_ERROR_MSG, e.Message)));
			}
			// interrompe il processo e segnala all'utilizzatore (se soddisfatte le condizioni di connessione)
		}

		//---------------------------
		private string _nrOrdCli;
		public string NrOrdCli
		{
			get { return _nrOrdCli; }
			set { _nrOrdCli = value; }
		}
		//---------------------------
		private string _ragSoc;
		public string RagSoc
		{
			get { return _ragSoc; }
			set { _ragSoc = value; }
		}
		//---------------------------
		private string _misuraVite;
		public string MisuraVite
		{
			get { return _misuraVite; }
			set { _misuraVite = value; }
		}
		//---------------------------
		private string _codDisegno;
		public string CodDisegno
		{
			get { return _codDisegno; }
			set { _codDisegno = value; }
		}
		//---------------------------
		private string _codVite;
		public string CodVite
		{
			get { return _codVite; }
			set { _codVite = value; }
		}
		//---------------------------
		private string _nrBolla;
		public string NrBolla
		{
			get { return _nrBolla; }
			set { _nrBolla = value; }
		}
		//---------------------------
		private DateTime _dtBolla;
		public DateTime DtBolla
		{
			get { return _dtBolla; }
			set { _dtBolla = value; }
		}
		//---------------------------
		private string _batchNum;
		public string BatchNum
		{
			get { return _batchNum; }
			set { _batchNum = value; }
		}
		//---------------------------
		private int _numColli;
		public int NumColli
		{
			get { return _numColli; }
			set { _numColli = value; }
		}

		//---------------------------
		private DateTime _dtConsegna;
		public DateTime DtConsegna
		{
			get { return _dtConsegna; }
			set { _dtConsegna = value; }
		}
		//-----------------------------
		private Pesata _pesata;
		internal Pesata Pesata
		{
			get { return _pesata; }
			set { _pesata = value; }
		}
		//--------------------------------------
		/// <summary>
		/// Recupera i dati relativi all'SDP specificato nel database
		/// </summary>
		/// <param name="sdp"></param>
		/// <returns></returns>
		public Ordine getItem(string sdp)
		{
			OleDbCommand objCommand = null;
			OleDbDataReader objReader = null;
			Pesata rPesata = null;
			String strSQL;

			// ritorna null in caso di mancata presenza di recordset
			string nrOrdCli = "";	// il Numero_Ordine SDP equivale al NrOrdCli dell'ordine
			string itemLine = "";

			// splitSDP fills nrOrdCli with the order number and itemLine with the item line; only
			// nrOrdCli is used for the query.
			Pesata.splitSDP(sdp, ref nrOrdCli, ref itemLine);	// recupero SDP e ItemLine

			// OLE DB uses positional '?' markers, so the parameter name given below is ignored and
			// only the order matters.
			strSQL = "select * from SYS_ANASDP where NrOrdCli = ?";

			try
			{
				//--------------------
				objCommand = new OleDbCommand(strSQL, conn);
				objCommand.Parameters.AddWithValue("@NrOrdCli", (object)nrOrdCli ?? DBNull.Value);

				objReader = objCommand.ExecuteReader();

				// Returns null when no order matches, so callers have to check for null before
				// using the result.
				if (!objReader.HasRows)	// Mancata esistenza dati fra quelli presenti nel database
					return null;

				rPesata = new Pesata();

				if (objReader.Read())
				{
					// NrOrdCli has no null check and a null value makes GetString throw, which
					// ends in the generic catch below.
					_nrOrdCli = objReader.GetString(objReader.GetOrdinal("NrOrdCli"));
					// Optional columns left NULL keep whatever this instance held from an earlier
					// call, since fields are not reset first.
					if (!objReader.IsDBNull(objReader.GetOrdinal("RagSocBP"))) _ragSoc = objReader.GetString(objReader.GetOrdinal("RagSocBP"));
					if (!objReader.IsDBNull(objReader.GetOrdinal("U_SYS_MISURA"))) _misuraVite = objReader.GetString(objReader.GetOrdinal("U_SYS_MISURA"));
					if (!objReader.IsDBNull(objReader.GetOrdinal("U_SYS_DIS_CL"))) _codDisegno = objReader.GetString(objReader.GetOrdinal("U_SYS_DIS_CL"));
					if (!objReader.IsDBNull(objReader.GetOrdinal("U_SYS_VITE"))) _codVite = objReader.GetString(objReader.GetOrdinal("U_SYS_VITE"));
					if (!objReader.IsDBNull(objReader.GetOrdinal("U_SYS_NRDDTBP"))) _nrBolla = objReader.GetString(objReader.GetOrdinal("U_SYS_NRDDTBP"));
					if (!objReader.IsDBNull(objReader.GetOrdinal("U_SYS_DTDDTBP"))) _dtBolla = objReader.GetDateTime(objReader.GetOrdinal("U_SYS_DTDDTBP"));
					if (!objReader.IsDBNull(objReader.GetOrdinal("BatchNum"))) _batchNum = objReader.GetString(objReader.GetOrdinal("BatchNum"));
					if (!objReader.IsDBNull(objReader.GetOrdinal("U_MM1_N_COLLI"))) _numColli = objReader.GetInt32(objReader.GetOrdinal("U_MM1_N_COLLI"));
					if (!objReader.IsDBNull(objReader.GetOrdinal("TaxDate"))) _dtConsegna = objReader.GetDateTime(objReader.GetOrdinal("TaxDate"));
					// Only the first matching row is read; the weighing is fetched on the same
					// open connection while this reader is still open.
					_pesata = rPesata.getItem(sdp);		// Aggancia la pesata
				}
				// Fills and returns the same instance rather than a new one.
				return this;
			}
			// segnala mancato reperimento dati sull'SDP richiesto
			catch(MakingOneSDPReadException e)
			{
				// Known read errors are rethrown so the generic handler below does not wrap them
				// again.
				throw(e);
			}
			// segnala mancato reperimento dati sull'SDP richiesto
			catch (MakingOneSDPNoWeigthableItemException e)
			{
				throw (e);
			}
			// altra causa di eccezioni nella lettura dell'SDP...
			catch (Exception e)
			{
				// Any other failure, such as a missing column or a type mismatch, is reported as a
				// read error for the order number.
				throw (new MakingOneSDPReadException(string.Format(Messages.ERR_MKO_SDP_READ_ERROR_MSG,nrOrdCli,e.Message)));
			}
			finally
			{
				if (objReader != null) objReader.Close();
				if (objCommand != null) objCommand.Dispose();
				if (rPesata != null) rPesata.Dispose();
				conn.Close();
			}
		}
	}
}
