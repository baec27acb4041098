using System;
using System.Threading;
using System.Windows.Forms;

namespace sydaNia.MobileLib
{
	/// <summary>
	/// Background worker in the Compact Framework manner: DoWork runs on a pool thread, while
	/// ProgressChanged and RunWorkerCompleted are raised on the UI thread of the owning control.
	/// WorkerInUse is true from RunWorkerAsync until RunWorkerCompleted is about to be raised.
	/// </summary>
	public class BackgroundWorker
	{
		private readonly Control m_owner;
		private volatile bool m_inUse;
		private volatile bool m_cancellationPending;

		public event DoWorkEventHandler DoWork;
		public event ProgressChangedEventHandler ProgressChanged;
		public event RunWorkerCompletedEventHandler RunWorkerCompleted;

		/// <param name="aOwner">Control (usually the form) on whose thread the events are raised.</param>
		public BackgroundWorker(Control aOwner)
		{
			m_owner = aOwner;
		}

		public bool WorkerReportsProgress { get; set; }

		public bool WorkerSupportsCancellation { get; set; }

		public bool WorkerInUse
		{
			get { return m_inUse; }
		}

		public bool CancellationPending
		{
			get { return m_cancellationPending; }
		}

		public void RunWorkerAsync()
		{
			RunWorkerAsync(null);
		}

		public void RunWorkerAsync(object aArgument)
		{
			if (m_inUse)
				throw new InvalidOperationException("BackgroundWorker ist bereits aktiv.");
			m_inUse = true;
			m_cancellationPending = false;
			ThreadPool.QueueUserWorkItem(Work, aArgument);
		}

		/// <summary>
		/// Only sets CancellationPending (when the worker supports it); DoWork has to look at it
		/// and set e.Cancel.
		/// </summary>
		public void CancelAsync()
		{
			if (WorkerSupportsCancellation)
				m_cancellationPending = true;
		}

		/// <summary>
		/// Raises ProgressChanged on the owner's thread; does nothing unless WorkerReportsProgress.
		/// </summary>
		public void ReportProgress(int aPercentProgress, object aUserState = null)
		{
			if (!WorkerReportsProgress)
				return;
			ProgressChangedEventArgs e = new ProgressChangedEventArgs(aPercentProgress, aUserState);
			OnOwnerThread(delegate
			{
				if (ProgressChanged != null)
					ProgressChanged(this, e);
			});
		}

		private void Work(object aArgument)
		{
			DoWorkEventArgs e = new DoWorkEventArgs(aArgument);
			try
			{
				if (DoWork != null)
					DoWork(this, e);
			}
			catch (Exception ex)
			{
				// An exception leaves DoWork as an error whose result is the exception.
				e.ErrorOccured = true;
				e.Result = ex;
			}
			RunWorkerCompletedEventArgs done = new RunWorkerCompletedEventArgs(e.Result, e.ErrorOccured, e.Cancel);
			OnOwnerThread(delegate
			{
				m_inUse = false;
				if (RunWorkerCompleted != null)
					RunWorkerCompleted(this, done);
			});
		}

		/// <summary>
		/// Posts to the owner's UI thread; without a live window handle the action runs here.
		/// </summary>
		private void OnOwnerThread(MethodInvoker aAction)
		{
			if (m_owner != null && m_owner.IsHandleCreated && !m_owner.IsDisposed)
			{
				try
				{
					m_owner.BeginInvoke(aAction);
					return;
				}
				catch (InvalidOperationException)
				{
					// the handle went away meanwhile
				}
			}
			aAction();
		}
	}
}
