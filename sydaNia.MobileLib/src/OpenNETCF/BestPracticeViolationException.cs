using System;


namespace OpenNETCF
{
	/// <summary>
	/// Exception that indicates a call that violates a best practice.
	/// </summary>
	public class BestPracticeViolationException : Exception
	{
		/// <summary>
		/// Creates a new BestPracticeViolationException with the specified
		/// error message
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>	
		public BestPracticeViolationException(string message) : base(message) {}
	}
}
