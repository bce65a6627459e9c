using System;

namespace norlatia.Exceptions {
	/// <summary>
	/// Integrity error.
	/// Use this exception for all situations where the integrity of some
	/// element within the process has failed. For example file integrity,
	/// data integrity etc.
	/// </summary>
	public class IntegrityError : ApplicationException {
		/// <summary>
		/// Creates a new IntegrityError object.
		/// </summary>
		/// <param name="message">
		/// Message to attach to error.
		/// </param>
		/// <param name="innerException">
		/// Exception (contex) to store in error.
		/// </param>
		public IntegrityError(string message, Exception innerException) : base(message, innerException) {
		}
	}
}
