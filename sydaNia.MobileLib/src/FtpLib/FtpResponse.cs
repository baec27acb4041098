/*
 * Holds one FTP server reply as a response code paired with its text. Both values are fixed once
 * constructed, because the class exposes only getters.
 */
namespace FtpLib
{
    /// <summary>
    /// Antwort des FTP-Servers mit Code und Text
    /// </summary>
    public class FtpResponse
    {
        private string message;
        private FtpResponseCode response;

        /// <summary>
        /// Leaves the message null and the code at its enum default.
        /// </summary>
        internal FtpResponse()
        {
        }

        public FtpResponse(FtpResponseCode response, string message)
        {
            this.response = response;
            this.message = message;
        }

        public string Message
        {
            get { return message; }
        }

        public FtpResponseCode ResponseCode
        {
            get { return response; }
        }
    }
}
