using System.Net.Sockets;
using System.IO;

namespace FtpLib
{
  /// <summary>
  /// Summary description for FTPClient.
  /// </summary>
  public class FtpClient
  {
    /// <summary>
    /// All commands share this connection; each method reads the reply to its own command as the
    /// next response.
    /// </summary>
    FtpConnection connection;

    public FtpClient(FtpConnection connection)
    {
      this.connection = connection;
    }
    /// <summary>
    /// Changes the current working directory on the FTP server
    /// </summary>
    /// <param name="path">The path to change to</param>
    /// <returns>Whether or not the operation was successful</returns>
    public bool changeDirectory(string path)
    {
      bool success = false;
      FtpResponse response = connection.SendCommand(new FtpCommand(FtpCommandType.ChangeWorkingDirectory, path));

      // Any other reply code counts as failure.
      if (response.ResponseCode == FtpResponseCode.FileActionSuccess)
        success = true;

      return success;
    }
    /// <summary>
    /// Disconnects from the FTP server
    /// </summary>
    public bool disconnect()
    {
      bool success = false;
      FtpResponse response = connection.SendCommand(new FtpCommand(FtpCommandType.TerminateConnection, null));

      if (response.ResponseCode == FtpResponseCode.DisconnectSuccess)
        success = true;

      return success;
    }
    /// <summary>
    /// Logs in to the FTP server
    /// </summary>
    /// <param name="username">The username to login with</param>
    /// <param name="password">
    /// The password for the given username. Some
    /// servers don't require this.
    /// </param>
    /// <returns>Whether or not the login was successful</returns>
    public bool login(string username, string password)
    {
      bool success = false;

      // Only proceeds when the server's last reply asked for a username, so this must follow
      // straight after connecting; a second call returns false.
      if (this.connection.LastResponse.ResponseCode == FtpResponseCode.UsernameRequired)
      {
        FtpResponse response = connection.SendCommand(new FtpCommand(FtpCommandType.SendUsername, username));
        // A server that accepts the username without asking for a password is reported as a successful
        // login.
        if (response.ResponseCode == FtpResponseCode.LoggedIn)
          success = true;
        else if (response.ResponseCode == FtpResponseCode.PasswordRequired)
        {
          FtpResponse response2 = connection.SendCommand(new FtpCommand(FtpCommandType.SendPassword, password));
          if (response2.ResponseCode == FtpResponseCode.LoggedIn)
            success = true;
        }
      }
      return success;
    }
    /// <summary>
    /// Renames a specific file
    /// </summary>
    /// <param name="fileName">The previous filename</param>
    /// <param name="newName">The new filename</param>
    /// <returns>Whether or not the operation was successfull</returns>
    public bool RenameFile(string fileName, string newName)
    {
      FtpResponse response = connection.SendCommand(new FtpCommand(FtpCommandType.RenameFrom, fileName));
      // RenameTo is only sent after the server has accepted RenameFrom.
      if (response.ResponseCode != FtpResponseCode.FileReadyToRename)
        return false;

      response = connection.SendCommand(new FtpCommand(FtpCommandType.RenameTo, newName));
      if (response.ResponseCode != FtpResponseCode.FileActionSuccess)
        return false;

      return true;
    }
    /// <summary>
    /// Uploads a specific file to the FTP server
    /// </summary>
    /// <param name="localFilePath">The file to upload</param>
    /// <returns>Whether or not the transfer succeeded</returns>
    public bool uploadFile(string localFilePath)
    {
      // Passive mode by default.
      return uploadFile(localFilePath, FTPMode.Passive);
    }
    /// <summary>
    /// Uploads a specific file to the FTP server
    /// </summary>
    /// <param name="localFilePath">The file to upload</param>
    /// <param name="mode">Whether or not to use passive mode</param>
    /// <returns>Whether or not the transfer succeeded</returns>
    public bool uploadFile(string localFilePath, FTPMode mode)
    {
      if (!File.Exists(localFilePath))
      {
        return false;
      }

      string fileName = Path.GetFileName(localFilePath);

      return uploadFile(localFilePath, fileName, mode);
    }
    /// <summary>
    /// Uploads a specific file to the FTP server renaming the source file to the specified name on the server
    /// </summary>
    /// <param name="localFilePath">The file to upload</param>
    /// <param name="remoteFileName">The remote file name</param>
    /// <param name="mode">Whether or not to use passive mode</param>
    /// <returns>Whether or not the transfer succeeded</returns>
    public bool uploadFile(string localFilePath, string remoteFileName, FTPMode mode)
    {
      if (!File.Exists(localFilePath))
      {
        return false;
      }

      // Binary type, so the server keeps the bytes as they are. In passive mode the data
      // connection is opened before the upload command is sent; in active mode only the data port
      // is announced before it, and the server connects once it is answered.
      connection.SendCommand(new FtpCommand(FtpCommandType.TransferType, "I"));
      NetworkStream dataStream = (mode == FTPMode.Passive) ? connection.getDataStream(mode) : null;
      if (mode == FTPMode.Passive ? dataStream == null : !connection.openDataPort())
      {
        return false;
      }

      FtpResponse response = connection.SendCommand(new FtpCommand(FtpCommandType.UploadFile, remoteFileName));
      // Either reply means the server is ready to receive on the data connection.
      if (response.ResponseCode != FtpResponseCode.DataConnectionAlreadyOpen &&
        response.ResponseCode != FtpResponseCode.OpeningDataConnection)
      {
        return false;
      }
      if (dataStream == null)
        dataStream = connection.getDataStream(mode);

      FileStream fs = File.OpenRead(localFilePath);
      byte [] buffer = new byte[connection.BufferSize];

      int read = 0;
      while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
      {
        dataStream.Write(buffer, 0, read);
      }

      fs.Close();
      // Closing the data stream ends the file for the server; only then does it send the final
      // reply read next.
      dataStream.Close();

      response = connection.readResponse();

      // Either the closing-data-connection or the file-action-success reply counts as completion.
      if(response.ResponseCode != FtpResponseCode.ClosingDataConnection &&
        response.ResponseCode != FtpResponseCode.FileActionSuccess)
      {
        return false;
      }
      return true;
    }
  }
}
