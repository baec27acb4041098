namespace FtpLib
{
    /// <summary>
    /// FTP reply codes (RFC 959) the client tests for.
    /// </summary>
    public enum FtpResponseCode
    {
        CouldNotReadResponse = 0,
        DataConnectionAlreadyOpen = 125,
        OpeningDataConnection = 150,
        CommandOkay = 200,
        UsernameRequired = 220,
        DisconnectSuccess = 221,
        ClosingDataConnection = 226,
        EnteredPassiveMode = 227,
        LoggedIn = 230,
        FileActionSuccess = 250,
        PasswordRequired = 331,
        FileReadyToRename = 350
    }

    /// <summary>
    /// FTP-specific error carried by an FtpException.
    /// </summary>
    public enum FtpError
    {
    }
}
