using System;

namespace sydaNia.MobileLib
{
	/// <summary>
	/// Outcome of a BackgroundWorker run as DoWork left it in its DoWorkEventArgs.
	/// </summary>
	public class RunWorkerCompletedEventArgs : EventArgs
	{
		public RunWorkerCompletedEventArgs(object aResult, bool aErrorOccured, bool aCancelled)
		{
			Result = aResult;
			ErrorOccured = aErrorOccured;
			Cancelled = aCancelled;
		}

		public object Result { get; private set; }

		public bool ErrorOccured { get; private set; }

		public bool Cancelled { get; private set; }
	}
}
