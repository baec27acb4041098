/*
 * Defines an exception derived from SystemException that carries a caller-supplied message.
 */
using System;

namespace OpenNETCF.Threading
{
    public class SynchronizationLockException : SystemException
    {
        public SynchronizationLockException(string message)
            : base(message)
        { }
    }
}
