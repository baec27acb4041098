/*
 * Drives an FTP control connection over TCP. connect opens the socket and checks the server's
 * greeting. SendCommand writes one CRLF-terminated ASCII command and returns the parsed reply,
 * while readResponse and findReplyEnd cut the incoming text into whole replies and keep any
 * surplus in pendingData for the next read. Data connections come from getDataStream: in passive
 * mode it asks the server for a port and connects to it, and in active mode it accepts on the
 * listener that openDataPort must have started and announced beforehand. connect has to run before
 * any other call, because the other methods use controlSocket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace FtpLib
{
    public enum FTPMode
    {
        Passive,
        Active
    }
    public class FtpConnection
    {
        private TcpClient controlSocket;
        private TcpListener dataListener;
        /// <summary>
        /// Chunk size in bytes for each control-socket read in readResponse; it is changed through
        /// BufferSize.
        /// </summary>
        private int bufferSize = 512;
        private string host = "";
        /// <summary>
        /// Starts as CouldNotReadResponse and is replaced on every readResponse call.
        /// </summary>
        private FtpResponse lastResponse = new FtpResponse(FtpResponseCode.CouldNotReadResponse, "");
        /// <summary>
        /// Text that arrived after the end of the last complete reply; readResponse starts from it
        /// before reading the socket again, so a reply that came in together with the previous one
        /// is not lost.
        /// </summary>
        private string pendingData = "";
        private int port = 21;
        /// <summary>
        /// Prefix for the method names passed to Logger.
        /// </summary>
        const string CLASS = "zenrizo.Business.Upload.FtpConnection";

        public FtpConnection(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        /// <summary>
        /// Guard for SendCommand: it throws FtpException when the control socket has dropped, and
        /// it needs controlSocket to exist, so connect must have run first.
        /// </summary>
        private void checkConnected()
        {
            if (!controlSocket.Client.Connected)
            {
                throw new FtpException("");
            }
        }

        public FtpResponse connect()
        {
            string METHOD_NAME = CLASS + ".connect";
            Logger.Write(Logger.LogLevel.Info, "START", METHOD_NAME);
            FtpResponse response = null;

            try
            {
                controlSocket = new TcpClient(host, port);
                // Clears leftover text from an earlier session, which would otherwise be parsed as
                // the greeting.
                pendingData = "";
                response = readResponse();
                // Any greeting code other than UsernameRequired closes the socket and fails the
                // connect; the catch below logs the exception and rethrows it.
                if (response.ResponseCode != FtpResponseCode.UsernameRequired)
                {
                    controlSocket.Close();
                    controlSocket = null;
                    throw new FtpException("Server refused session with code " + response.ResponseCode);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(Logger.LogLevel.Info, ex.Message, ex, METHOD_NAME);
                throw ex;
            }
            Logger.Write(Logger.LogLevel.Info, "END", METHOD_NAME);
            return response;
        }

        public NetworkStream getDataStream(FTPMode mode)
        {
            NetworkStream dataStream = null;
            if (mode == FTPMode.Passive)
            {
                // If the server does not answer with EnteredPassiveMode, the method returns null
                // rather than throwing.
                FtpResponse enterPasvResp = SendCommand(new FtpCommand(FtpCommandType.EnterPassiveMode, null));
                if (enterPasvResp.ResponseCode != FtpResponseCode.EnteredPassiveMode)
                {
                    // failed
                    return null;
                }

                int start = enterPasvResp.Message.IndexOf('(');
                int end = enterPasvResp.Message.IndexOf(')');
                // Takes the six comma-separated numbers between the parentheses of the reply
                // message.
                string[] ret = enterPasvResp.Message.Substring(start + 1, end - start - 1).Split(",".ToCharArray());

                string remoteHost;
                int remotePort;

                remoteHost = ret[0] + "." + ret[1] + "." + ret[2] + "." + ret[3];
                // The last two numbers are the port's high and low byte, so 19 and 137 give
                // 19*256+137 = 5001.
                remotePort = int.Parse(ret[4]) * 256 + int.Parse(ret[5]);

                // Connect to remote host
                try
                {
                    // Connects to the control connection's host on the announced port and turns
                    // any connection failure into an FtpException.
                    dataStream = new TcpClient(host, remotePort).GetStream();
                }
                catch (Exception ex)
                {
                    throw new FtpException("Can't connect to remote server");
                }
            }
            else
            {
                // The server connects to the port announced by openDataPort once the transfer
                // command is answered.
                dataStream = dataListener.AcceptTcpClient().GetStream();
                // Only the one accepted connection is served, so a later active transfer needs
                // openDataPort again.
                dataListener.Stop();
            }
            return dataStream;
        }

        /// <summary>
        /// Active mode: listens on the control connection's local address and announces it with
        /// PORT, as four address numbers and the port's high and low byte. Returns false when the
        /// server refuses it.
        /// </summary>
        public bool openDataPort()
        {
            // Port 0 lets the system choose a free port, which is read back below from
            // LocalEndpoint.
            dataListener = new TcpListener(((IPEndPoint)controlSocket.Client.LocalEndPoint).Address, 0);
            dataListener.Start();
            IPEndPoint local = (IPEndPoint)dataListener.LocalEndpoint;
            // A listener on port 5001 is announced with the suffix 19,137, because 5001/256 = 19
            // and 5001%256 = 137.
            FtpResponse portResp = SendCommand(new FtpCommand(FtpCommandType.OpenDataPort,
                local.Address.ToString().Replace('.', ',') + "," + (local.Port / 256) + "," + (local.Port % 256)));
            return portResp.ResponseCode == FtpResponseCode.CommandOkay;
        }

        // Read response from server
        public FtpResponse readResponse()
        {
            // Reads until one whole reply has arrived and keeps any data after it for the next
            // call. The first non-empty line of that reply becomes the response. The code is its
            // first three characters, or 0 if they are not
            // numeric. The message starts after the fourth character.
            FtpResponse response = new FtpResponse();
            // Serialises readers of the control socket so that pendingData and the reply text stay
            // consistent.
            lock (controlSocket)
            {
                string buffer = pendingData;
                pendingData = "";
                int curRead = 0;
                byte[] temp = new byte[bufferSize];
                int replyEnd;
                while ((replyEnd = findReplyEnd(buffer)) < 0)
                {
                    curRead = controlSocket.GetStream().Read(temp, 0, temp.Length);
                    // A read of zero means the server closed the connection, and whatever text was
                    // gathered is parsed as it stands.
                    if (curRead <= 0) break;
                    buffer += System.Text.Encoding.ASCII.GetString(temp, 0, curRead);
                }
                if (replyEnd >= 0)
                {
                    // Everything after the reply is kept in pendingData for the next call.
                    pendingData = buffer.Substring(replyEnd);
                    buffer = buffer.Substring(0, replyEnd);
                }
                // When nothing was received, the result stays CouldNotReadResponse, because the
                // loop below finds no non-empty line.
                if (buffer.Length == 0)
                {
                    response = new FtpResponse(FtpResponseCode.CouldNotReadResponse, "");
                }
                string[] lines = buffer.Replace("\r", "").Split('\n');
                int code = -1;
                string message = "";
                for (int i = 0; i < lines.Length; i++)
                {
                    try
                    {
                        if (lines[i].Length == 0) continue;
                        try
                        {
                            code = int.Parse(lines[i].Substring(0, 3));
                        }
                        catch (Exception ex)
                        {
                            code = 0;
                        }
                        // A line shorter than four characters throws here; the outer catch
                        // swallows it and the response keeps its earlier value. The break still
                        // stops at the first non-empty line, so a multi-line reply yields only its
                        // opening line.
                        message = lines[i].Substring(4);
                        response = new FtpResponse((FtpResponseCode)code, message);
                    }
                    catch (Exception ex)
                    { }
                    break;
                }
            }
            lastResponse = response;
            return response;
        }

        // Returns the index just past the last line of the first complete reply, or -1.
        private static int findReplyEnd(string data)
        {
            int pos = 0;
            string first = null;
            while (true)
            {
                int nl = data.IndexOf('\n', pos);
                if (nl < 0) return -1;
                string line = data.Substring(pos, nl - pos).TrimEnd('\r');
                pos = nl + 1;
                if (first == null)
                {
                    // Blank lines before the first reply line are skipped.
                    if (line.Length == 0) continue;
                    first = line;
                    // A first line whose fourth character is not '-' is a one-line reply, so the
                    // reply ends just past it.
                    if (line.Length < 4 || line[3] != '-') return pos;
                }
                else if (line.Length >= 4 && line[3] == ' ' && line.StartsWith(first.Substring(0, 3)))
                {
                    return pos;
                }
            }
        }

        public FtpResponse SendCommand(FtpCommand command)
        {
            FtpResponse response = new FtpResponse();

            checkConnected();

            // The command is sent as ASCII with a CRLF terminator, and the reply is read
            // synchronously right after it.
            string cmd = command.ToString() + "\r\n";

            byte[] dataCmd = System.Text.Encoding.ASCII.GetBytes(cmd);
            controlSocket.GetStream().Write(dataCmd, 0, dataCmd.Length);

            return readResponse();
        }

        public int BufferSize
        {
            get
            {
                return bufferSize;
            }
            set
            {
                // Zero or negative sizes are rejected, since readResponse allocates its read
                // buffer with this length.
                if (value <= 0)
                {
                    throw new OverflowException("Invalid buffer size " + this.bufferSize);
                }
                this.bufferSize = value;
            }
        }
        public string Host
        {
            get
            {
                return this.host;
            }
        }
        public FtpResponse LastResponse
        {
            get
            {
                return this.lastResponse;
            }
        }

        public int Port
        {
            get
            {
                return this.port;
            }
        }
    }
}
