namespace FtpLib
{
	/// <summary>
	/// Defines the types of commands that are sent to an ftp server
	/// </summary>
	public enum FtpCommandType{
		/// <summary>
		/// Specifies that the data connection should be aborted without closing the connection
		/// </summary>
		AbortFileTransfer,
		/// <summary>
		/// Sends a command to change the working directory
		/// </summary>
		ChangeWorkingDirectory,
		/// <summary>
		/// Deletes a file from the ftp server
		/// </summary>
		DeleteFile,
		/// <summary>
		/// Returns the contents of the current working directory
		/// </summary>
		ListFiles,
		/// <summary>
		/// Returns the modification time of a file
		/// </summary>
		ModificationTimeOfFile,
		/// <summary>
		/// Create a remote directory on the remote server
		/// </summary>
		MakeRemoteDirectory,
		/// <summary>
		/// Returns the contents of a directory
		/// </summary>
		NameListDirectory,
		/// <summary>
		/// Sends the password to the server
		/// </summary>
		SendPassword,
		/// <summary>
		/// Returns the listening address of the ftp server for the data connection
		/// </summary>
		EnterPassiveMode,
		/// <summary>
		/// Opens up a client listening port for the data connection
		/// </summary>
		OpenDataPort,
		/// <summary>
		/// Returns the absolute path of the current directory
		/// </summary>
		PrintWorkingDirectory,
		/// <summary>
		/// Terminates the connection
		/// </summary>
		TerminateConnection,
		/// <summary>
		/// Downloads a file from the server
		/// </summary>
		DownloadFile,
		/// <summary>
		/// Deletes a directory on the server
		/// </summary>
		DeleteDirectory,
		/// <summary>
		/// Specifies the old name of a file
		/// </summary>
		RenameFrom,
		/// <summary>
		/// Specifies the new name of a file
		/// </summary>
		RenameTo,
		/// <summary>
		/// Sends site specific commands
		/// </summary>
		SiteSpecificCommands,
		/// <summary>
		/// Gets the size of a file on the server
		/// </summary>
		SizeOfFile,
		/// <summary>
		/// Uploads a file to the server
		/// </summary>
		UploadFile,
		/// <summary>
		/// Sets the transfer type of a file to be transferred
		/// </summary>
		TransferType,
		/// <summary>
		/// Sends the username for the account
		/// </summary>
		SendUsername,
		/// <summary>
		/// Sends account information
		/// </summary>
		SendAccountInformation,
		/// <summary>
		/// Appends data to a file on the server. CommandTypeToFtpStr maps it to APPE.
		/// </summary>
		AppendFile,
		/// <summary>
		/// Moves to the parent directory
		/// </summary>
		MoveToParentDirectory,
		/// <summary>
		/// Command that returns the help for the ftp server
		/// </summary>
		HelpUsingServer,
		/// <summary>
		/// Command that sets the Transfer Mode
		/// </summary>
		SetTransferMode,
		/// <summary>
		/// This command does absolutely nothing!
		/// </summary>
		DoNothing,
		/// <summary>
		/// Reinitializes a connection
		/// </summary>
		ReinitializeConnection,
		/// <summary>
		/// Returns the server status
		/// </summary>
		ServerStatus,
		/// <summary>
		/// Stores a file uniquely on the server
		/// </summary>
		StoreFileUniquely,
		/// <summary>
		/// Sets a File Transfer Structure
		/// </summary>
		SetFileTransferStructure,
		/// <summary>
		/// Returns the systems type
		/// </summary>
		SystemType
	}
}
