using System;

namespace sydaNia.MobileLib
{
	/// <summary>
	/// An EventArgs object for the ProgressChanged event
	/// </summary>
	public class ProgressChangedEventArgs : EventArgs
	{
		private readonly int mProgressPercent;
		private readonly object mUserState;

		/// <summary>
		/// Initializes a new Instance of the ProgressChangedEventArgs class
		/// </summary>
		/// <param name="aProgressPercent">Determines progressPercent</param>
		/// <param name="aUserState">Determines UserState</param>
		public ProgressChangedEventArgs(int aProgressPercent, object aUserState)
		{
			mProgressPercent = aProgressPercent;
			mUserState = aUserState;
		}

		/// <summary>
		/// Gets the progressPercentage
		/// </summary>
		public int ProgressPercentage
		{
			get { return mProgressPercent; }
		}

		/// <summary>
		/// Gets the UserState
		/// </summary>
		public object UserState
		{
			get { return mUserState; }
		}
	}
}
