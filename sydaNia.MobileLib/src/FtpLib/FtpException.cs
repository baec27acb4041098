using System;

namespace FtpLib
{
    /// <summary>
    /// Represents an applictation related exception that will be caught and returned to the caller.
    /// </summary>
    /// <remarks>
    /// Client application should catch only FtpExceptions.
    /// </remarks>
    public class FtpException : Exception
    {
        private FtpError error;

        /// <summary>
        /// Constructs a new FtpException with a specified error message.
        /// </summary>
        /// <param name="message">The error message that provides information about the exception.</param>
        internal FtpException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a new FtpException with a specified error message and FTP-specific error.
        /// </summary>
        /// <param name="message">The error message that provides information about the exception.</param>
        /// <param name="error">The FTP-specific error.</param>
        internal FtpException(string message, FtpError error)
            : base(message)
        {
            this.error = error;
        }

        /// <summary>
        /// Constructs a new FtpException with a specified error message and FTP-specific error.
        /// </summary>
        /// <param name="message">The error message that provides information about the exception.</param>
        /// <param name="ex">The underlying Exception.</param>
        internal FtpException(string message, Exception ex)
            : base(message, ex)
        {
        }

        /// <summary>
        /// Constructs a new FtpException with a specified error message and FTP-specific error.
        /// </summary>
        /// <param name="message">The error message that provides information about the exception.</param>
        /// <param name="error">The FTP-specific error.</param>
        /// <param name="ex">The underlying Exception.</param>
        internal FtpException(string message, FtpError error, Exception ex)
            : base(message, ex)
        {
            this.error = error;
        }

        /// <summary>
        /// Represents FTP-specific error.
        /// </summary>
        public FtpError Error
        {
            get { return error; }
        }

    }
}
