/*
 * Wraps a native event handle as a WaitHandle, created or opened by name through NativeMethods.
 * Every constructor path rejects a zero handle by throwing, so a constructed object always starts
 * with a nonzero handle. Set and Reset pass that handle to EventModify. Close and the finalizer
 * both release it, and Close suppresses finalization so the handle is closed only once.
 */
using System;
using System.Threading;

namespace OpenNETCF.Threading
{
	public class EventWaitHandle : WaitHandle   
	{
		public static EventWaitHandle OpenExisting(string name)
		{
            // A failed open comes back as a zero handle, which the private constructor turns into
            // an "CreateEvent failed" exception.
            return new EventWaitHandle(NativeMethods.OpenEvent(3, false, name));
		}

		public bool Reset()
		{
			return NativeMethods.EventModify(this.Handle, NativeMethods.EVENT.RESET);
		}

		public bool Set()
		{
			return NativeMethods.EventModify(this.Handle, NativeMethods.EVENT.SET);
		}

		public EventWaitHandle(bool initialState, EventResetMode mode) : this(initialState, mode, null)
		{
        }

		public EventWaitHandle(bool initialState, EventResetMode mode, string name) : this(NativeMethods.CreateEvent(IntPtr.Zero, (mode == EventResetMode.ManualReset) ? true : false, initialState, name))
		{
		}

		public EventWaitHandle(bool initialState, EventResetMode mode, string name, out bool createdNew)
		{
			// This constructor does not chain to the private one, so it repeats the zero check
			// itself and names the event in the error.
			IntPtr handle = NativeMethods.CreateEvent(IntPtr.Zero, (mode == EventResetMode.ManualReset) ? true : false, initialState, name);

			if(handle.Equals(IntPtr.Zero))
			{
				throw new ApplicationException("Cannot create " + name);
			}

			// The last Win32 error is read right after CreateEvent, before any other call can
			// overwrite it. createdNew is false only when that error equals 183.
			createdNew = (System.Runtime.InteropServices.Marshal.GetLastWin32Error() != 183);
			
            this.Handle = handle;
		}

        /// <summary>
        /// A timeout of -1 milliseconds makes WaitHandle wait without limit.
        /// </summary>
        public override bool WaitOne() { return WaitOne(-1, false); }

		public override void Close() 
		{
			// Finalization is suppressed first, so the finalizer cannot close the same handle a
			// second time.
			System.GC.SuppressFinalize(this);
            NativeMethods.CloseHandle(this.Handle);
            this.Handle = new System.IntPtr(-1);
		}

        private EventWaitHandle (IntPtr aHandle)
        {
            if(aHandle.Equals(IntPtr.Zero))
			{
				throw new ApplicationException("CreateEvent failed");
			}

            this.Handle = aHandle;
        }

        ~EventWaitHandle() 
		{
            NativeMethods.CloseHandle(this.Handle);
		}


	}
}
