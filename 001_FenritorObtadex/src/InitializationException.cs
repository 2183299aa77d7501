/*
 * Declares InitializationException, a serializable exception with the standard constructor set,
 * including the protected constructor that rebuilds an instance from serialized data.
 */
using System;
using System.Runtime.Serialization;


namespace Fenritor.Obtadex {
	[ Serializable ]
	public class InitializationException : Exception {

		public InitializationException()
			: base()
		{
		}

		public InitializationException( string message )
			: base( message )
		{
		}

		public InitializationException( string message, Exception innerException )
			: base( message, innerException )
		{
		}

		protected InitializationException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

	}

}
