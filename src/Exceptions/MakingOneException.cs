/*
 * Defines five exception types for failures against the MakingOne database: reading an addetto,
 * opening or configuring the connection, and reading an SDP. Each derives from System.Exception
 * and offers constructors for a message, a message plus inner exception, and serialization. Ordine
 * throws them while connecting and while loading an order.
 */
using System;

namespace Jaltavo.Exceptions
{
	/// <summary> 
	/// MakingOneException: Eccezioni relative al database sorgente Making One
	/// </summary>
	internal class MakingOneAddettoReadException : System.Exception
	{
		private string message;

		/// <summary>
		/// The text goes to the base Exception, so Message returns it; the private field copy is
		/// set only by this constructor.
		/// </summary>
		public MakingOneAddettoReadException(string message) : base(message)
		{
			this.message = message;
		}

		public MakingOneAddettoReadException(string message, Exception innerException) :base(message,innerException)
		{}

		protected MakingOneAddettoReadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// Ordine's init throws this when OleDbConnection.Open fails, with the provider's error text
	/// formatted into the message.
	/// </summary>
	internal class MakingOneDbConnectionException : System.Exception
	{
		private string message;

		public MakingOneDbConnectionException(string message) : base(message)
		{
			this.message = message;
		}

		public MakingOneDbConnectionException(string message, Exception innerException) :base(message,innerException)
		{}

		protected MakingOneDbConnectionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// Ordine's init throws this when the configured UDL path is an empty string; the parameterless
	/// constructor leaves Message at the base default.
	/// </summary>
	internal class MakingOneDbConnectionMissingException : System.Exception
	{
		private string message;
		public MakingOneDbConnectionMissingException()
		{}

		public MakingOneDbConnectionMissingException(string message):base(message)
		{
			this.message = message;
		}

		public MakingOneDbConnectionMissingException(string message, Exception innerException) :base(message,innerException)
		{}

		protected MakingOneDbConnectionMissingException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// Ordine.getItem rethrows this unchanged instead of wrapping it in a read exception.
	/// </summary>
	internal class MakingOneSDPNoWeigthableItemException : System.Exception
	{
		private string message;

		public MakingOneSDPNoWeigthableItemException(string message) : base(message)
		{
			this.message = message;
		}

		public MakingOneSDPNoWeigthableItemException(string message, Exception innerException) :base(message,innerException)
		{}

		protected MakingOneSDPNoWeigthableItemException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}
	}

	/// <summary>
	/// Ordine.getItem wraps any other read failure in this, formatted with the order number and the
	/// original message.
	/// </summary>
	internal class MakingOneSDPReadException : System.Exception
	{
		private string message;

		public MakingOneSDPReadException(string message) : base(message)
		{
			this.message = message;
		}

		public MakingOneSDPReadException(string message, Exception innerException) :base(message,innerException)
		{}

		protected MakingOneSDPReadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}
	}
}
