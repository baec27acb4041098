using System.ComponentModel;

namespace sydaNia.MobileLib
{
	/// <summary>
	/// An EventArgs object that is deriving from CancelEventArgs
	/// </summary>
	public class DoWorkEventArgs : CancelEventArgs
	{
		private readonly object mArgument;
		private bool mError;
		private object mResult;

		/// <summary>
		/// Initializes a new Instance of the DoWorkEventArgs class
		/// </summary>
		public DoWorkEventArgs(object aArgument)
		{
			mArgument = aArgument;
		}

		/// <summary>
		/// Argument passed to doWork() function
		/// </summary>
		public object Argument
		{
			get { return mArgument; }
		}

		/// <summary>
		/// Set if something wrong when executing doWork
		/// </summary>
		public bool ErrorOccured
		{
			get { return mError; }
			set { mError = value; }
		}

		/// <summary>
		/// Gets or sets the result of your doWork function
		/// </summary>
		public object Result
		{
			get { return mResult; }
			set { mResult = value; }
		}
	}
}
