/*
 * Defines the application's message catalog as pairs of constants: a numeric code and a text whose
 * {n} placeholders are filled by String.Format at the call site, as Pesata does for its connection
 * and read errors. Codes 6000 to 6024 cover errors and messages, and 7000 is the single warning.
 * Because these are const fields, their values are copied at compile time into any assembly that
 * references them, so changing a text or code means rebuilding those assemblies. The namespace
 * also declares the enumTabs enumeration.
 */
namespace Jaltavo
{
    public static class Messages
    {
        /// <summary>
        /// Each _MSG text follows the int code of the same name; the pairing rests on naming alone,
        /// and nothing in code links a text to its number.
        /// </summary>
        public const int ERR_CONFIGURATION_FILE_MISSING = 6000;
        public const string ERR_CONFIGURATION_FILE_MISSING_MSG = "File di configurazione '{0}' mancante.";
        public const int ERR_CONFIGURATION_MISSING_PARAM = 6001;
        public const string ERR_CONFIGURATION_MISSING_PARAM_MSG = "Parametro {0} mancante nel file {1}.";
        public const int ERR_CONFIGURATION_FILE_OPENING = 6002;
        /// <summary>
        /// Two placeholders, so callers must pass at least two format arguments or String.Format
        /// throws a FormatException.
        /// </summary>
        public const string ERR_CONFIGURATION_FILE_OPENING_MSG = "Errore nell'apertura del file di configurazione {0}. \n {1}";
        public const int ERR_CONFIGURATION_VERSION_SUPPORTED = 6003;
        /// <summary>
        /// Three placeholders, so at least three format arguments are needed.
        /// </summary>
        public const string ERR_CONFIGURATION_VERSION_SUPPORTED_MSG = "File di configurazione {0} versione {1} non supportato. Versione supportata: {2}.";

        public const int ERR_DB_FILE_SELECTION_MISSING = 6004;
        public const string ERR_DB_FILE_SELECTION_MISSING_MSG = "Non è stato selezionato il file di connessione al database MakingOne";
        public const int ERR_SAVING_DIRECTORY_MISSING = 6005;
        public const string ERR_SAVING_DIRECTORY_MISSING_MSG = "Non è stata selezionata alcuna directory di salvataggio file.";
        public const int ERR_SAVING_INT_DB_MISSING = 6006;
        public const string ERR_SAVING_INT_DB_MISSING_MSG = "Non è stato selezionato alcun file per l'archiviazione pesate.";

        public const int ERR_MISSING_MKO_UDL_MISSING = 6007;
        /// <summary>
        /// Addetto, Ordine and Pesata throw it when no UDL file is configured.
        /// </summary>
        public const string ERR_MISSING_MKO_UDL_MISSING_MSG = "Riferimento al file UDL del db MakingOne mancante fra i parametri di configurazione.\nRichiesto riavvio dell'applicazione.";
        public const int ERR_MKO_CONNECTION_ERROR = 6008;
        /// <summary>
        /// Pesata.init fills {0} with the message of the exception raised while creating or opening
        /// the connection.
        /// </summary>
        public const string ERR_MKO_CONNECTION_ERROR_MSG = "Errore di connessione al db MakingOne: {0}";
        public const int ERR_MKO_ADDETTO_READ_ERROR = 6009;
        public const string ERR_MKO_ADDETTO_READ_ERROR_MSG = "Errore nella lettura dell'addetto:\n{0}";
        public const int ERR_MKO_ADDETTO_MISSING = 6010;
        /// <summary>
        /// The single placeholder sits inside quotes, so an empty argument still shows as a visible
        /// pair of quotes.
        /// </summary>
        public const string ERR_MKO_ADDETTO_MISSING_MSG = "Addetto '{0}' non presente a sistema.";
        public const int ERR_MKO_SDP_READ_ERROR = 6011;
        /// <summary>
        /// Ordine and Pesata use this format with the code or order number as {0} and the inner
        /// exception message as {1}.
        /// </summary>
        public const string ERR_MKO_SDP_READ_ERROR_MSG = "Errore nella lettura dell'SDP '{0}'\n{1}";
        public const int ERR_MKO_ORDER_MISSING = 6012;
        public const string ERR_MKO_ORDER_MISSING_MSG = "Ordine Cliente {0} non esiste.";
        public const int ERR_MKO_SDP_ITEM_ALREADY_WEIGTHED = 6013;
        public const string ERR_MKO_SDP_ITEM_ALREADY_WEIGTHED_MSG = "SDP {0} già pesato.";
        public const int MSG_MKO_SDP_WEIGTHABLE = 6014;
        public const string MSG_MKO_SDP_WEIGTHABLE_MSG = "Procedere con la pesata.";
        public const int MSG_MKO_SDP_NO_WEIGTHABLE_ITEM = 6015;
        /// <summary>
        /// Pesata.getItem uses this text when an order has no rows.
        /// </summary>
        public const string MSG_MKO_SDP_NO_WEIGTHABLE_ITEM_MSG = "Ordine '{0}' non aperto. La pesata non potrà essere salvata.";
        public const int MSG_SDP_CODE_WO_CASSONE = 6016;
        public const string MSG_SDP_CODE_WO_CASSONE_MSG = "Nel codice SDP {0} non è indicato il numero cassone.";
        public const int MSG_SDP_INVALID_CODE = 6017;
        public const string MSG_SDP_INVALID_CODE_MSG = "Formato non valido per il codice SDP '{0}'.";
        public const int MSG_SDP_CASSONE_ALREADY_WEIGTHED = 6018;
        /// <summary>
        /// Two placeholders filled in argument order: the first argument lands where the bin is
        /// named and the second where the order is named.
        /// </summary>
        public const string MSG_SDP_CASSONE_ALREADY_WEIGTHED_MSG = "Cassone {0} già pesato per l'ordine {1}.";

        public const int MSG_MKO_FILE_NOT_PRODUCED = 6019;
        public const string MSG_MKO_FILE_NOT_PRODUCED_MSG = "Pesata non trasmessa a MakingOne";
        public const int MSG_MKO_FILE_PRODUCED = 6020;
        public const string MSG_MKO_FILE_PRODUCED_MSG = "Pesata salvata nel file {0} per MakingOne.";

        public const int MSG_INTERNAL_ERROR = 6021;
        public const string MSG_INTERNAL_ERROR_MSG = "Internal Error\n{0}";

        public const int MSG_CONFIGURATION_BALANCETYPE_ALREADY_EXISTS = 6022;
        public const string MSG_CONFIGURATION_BALANCETYPE_ALREADY_EXISTS_MSG = "Porta COM di tipo {0} è già presente.";

        public const int MSG_DB_REF_NOT_UDL = 6023;
        public const string MSG_DB_REF_NOT_UDL_MSG = "Non è stato selezionato un file UDL.";

        public const int MSG_FILE_NOT_FOUND = 6024;
        public const string MSG_FILE_NOT_FOUND_MSG = "File {0} non trovato.";

        /// <summary>
        /// Uses a separate 7000 range from the 6000-range errors and messages, and its text is a
        /// question rather than a statement.
        /// </summary>
        public const int WARNING_NUMBER_COM_PORTS = 7000;
        public const string WARNING_NUMBER_COM_PORTS_MSG = "Più di due porte COM attive. Continuare?";

    }
    /// <summary>
    /// Members take the default values 0 to 4 in declaration order, so inserting or reordering one
    /// changes the numbers of every member after it.
    /// </summary>
    public enum enumTabs
    {
        sCom,
        sPesa,
        sDb,
        sFile,
        sInterDb
    }
}
