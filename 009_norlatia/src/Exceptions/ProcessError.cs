using System;

namespace norlatia.Exceptions {
	/// <summary>
	/// Process failed error.
	/// Use this exception for all situations where a process cannot be
	/// completed.
	/// </summary>
	public class ProcessError : ApplicationException {
		/// <summary>
		/// Creates a new ProcessError object.
		/// </summary>
		/// <param name="message">
		/// Message to attach to error.
		/// </param>
		/// <param name="pException">
		/// Exception (contex) to store in error.
		/// </param>
		public ProcessError(string message, Exception pException) : base(message, pException) {
		}
	}
}
