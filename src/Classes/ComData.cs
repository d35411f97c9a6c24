using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;


namespace Jaltavo.Classes
{
	/// <summary>
	/// Raccoglitore dati dei brick tester
	/// </summary>
	public class ComData
	{
		public delegate void ModaInviaEventHandler(InviaEventArgs e);
		public event ModaInviaEventHandler modaInvia;	// evento gestore

		/// <summary>
		/// Shared by receiveData and the timer callback, which runs on a thread-pool thread; both
		/// touch it only under lock(list).
		/// </summary>
		private List<double> list = new List<double>();

		/// <summary>
		/// Holds everything received since the last mode was sent, so a reading split across
		/// several calls is parsed whole.
		/// </summary>
		private string _received = string.Empty;

		private System.Timers.Timer timer;		// timer di attesa primo item ricevuto per la moda

		//--------------------------------------------
		private void splitData(string data)
		{
			// Carriage returns are turned into 'x' in receiveData, so each 'x' marks the end of
			// one reading.
			addNumeric(data.Split('x'));		// splitto la stringa dati
		}

		//--------------------------------------------
		/// <summary>
		/// Aggiunge alla lista i valori numerici presenti
		/// </summary>
		/// <param name="ar">Stringa dati</param>
		private void addNumeric(string[] ar)
		{
			for (int i = 0; i < ar.Length; i++)
			{
				if (isNumeric(ar[i].Trim()))
				{
					// Conversion follows the current culture, which is why '.' was rewritten as
					// ',' before this point.
					list.Add(Convert.ToDouble(ar[i]));
				}
			}
		}
		//---------------------------
		protected virtual void OnModaInvia(InviaEventArgs e)
		{
			// verifica se la variabile evento è diversa da null e in tal caso la valorizza con il parametro passato
			modaInvia?.Invoke(e);
		}

		
		//----------------------------
		/// <summary>
		/// Fornisce la stringa date cancellando eventuale '?' iniziale
		/// </summary>
		public void receiveData(string indata)
		{
			lock (list)
			{
				// Appends and rebuilds the list from the whole buffer each time, so a partial
				// value from the previous call is completed rather than counted twice.
				_received += indata;

				//  normalizzo verso 888,88xXXXXXX
				_received = _received.Replace("?", "").Replace(".", ",").Replace("\r", "x").Replace(" ","").Replace("\n", "");

				// -- elimino eventuali caratteri non numerici---
				_received = filterPassNumber(_received, "x");
				//--------------------------------------------

				list.Clear();
				// Example: "12.5\r12.5\r13\r" becomes "12,5x12,5x13x", giving 12.5, 12.5 and 13.
				splitData(_received);        // crea membri list ottenuti dallo split di "_received"
			}
			// presente "?" inizio misura e questo non e' presente (aspetta l'intervallo dalla ricezione del primo "?" ...
			if (timer == null) createTimer();       // restarting del timer....
		}

		//--------------------------------------------
		private static string filterPassNumber(string value, string preserve)
		{
			string rString = "";

			for (int i=0; i<value.Length;i++)
			{
				string ch = value.Substring(i, 1);
				// Keeps only digits, the decimal comma and the separator; a minus sign is dropped,
				// so negative readings are read as positive.
				if (ch.Equals(",") || ch.Equals(preserve))
					rString += ch;
				else
				{
					int rInt = 0;
					if(Int32.TryParse(ch,out rInt))
					{
						rString += ch;
					}
				}
			}
			return rString;
		}

		//--------------------------------------------
		private void createTimer()
		{
			timer = new System.Timers.Timer();
			setInterval();								// imposta timer e restarting...

			// Fires once; the next reading after it elapses creates a new timer, so each window
			// starts at its first reading.
			timer.AutoReset = false;                    // Solo una volta (non ripetuto)
			timer.Enabled = false;

			timer.Elapsed += OnTimerElapsed;            // se scade l'intervallo dal primo item ricevuto, 

			timer.Start();                              // Riparte con l'intervallo...
		}

		//--------------------------------------------
		private bool isNumeric(string str)
		{
			double rDouble;

			return double.TryParse(str, out rDouble);	// considera i punti senza limiti la virgola separatore decimale
		}
		//--------------------------------------------
		private double calculateMode()
		{
			double d = 0;

			try
			{
				// Equal counts are resolved in first-seen order; an empty list throws on First and
				// gives 0.
				d = list
					.GroupBy(v => v)
					.OrderByDescending(g => g.Count())
					.First()
					.Key;
			}
			catch (Exception)
			{ }
			return d;
		}

		//--------------------------------------------
		private void OnTimerElapsed(Object source, System.Timers.ElapsedEventArgs e)
		{
			lock (list)
			{
				// The mode is formatted with the current culture before the buffer is cleared.
				InviaEventArgs ie = new InviaEventArgs(calculateMode().ToString());
				bool measured = list.Count > 0;	// senza letture numeriche non c'è moda da inviare
				list.Clear();	// Pulizia Lista
				_received = "";	// Pulizia temporaneo

				// Cleared under the lock so the next receiveData call opens a fresh collection
				// window.
				timer = null;	// dalla pagina di visualizzazione viene instanziato un nuovo tempo in funzione dell'arrivo del nuovo valore (ricerca "?")

				if (measured) modaInvia?.Invoke(ie);	// quando esaurito il tempo invia la moda
			}
		}
		//---------------------------
		public void setInterval()
		{
			// The configured setting is in seconds; for example "3" gives a 3000 ms window.
			timer.Interval = Convert.ToDouble(ac.getBalanceInterval()) * 1000;
		}
	}
}
