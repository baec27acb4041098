/*
 * An exception type that only forwards its message to System.Exception.
 */
using System;

namespace OpenNETCF
{
	public class BestPracticeViolationException : System.Exception
	{
		public BestPracticeViolationException(string message) : base (message)
		{}
	}
}
