using System;
using System.Collections;

namespace FtpLib
{
	/// <summary>
	/// Class used to specify ftp commands to send to the server
	/// </summary>
	public class FtpCommand
	{
		/// <summary>
		/// The command type of the FtpCommand
		/// </summary>
		private FtpCommandType command;
		
		/// <summary>
		/// Hash table that maps FtpCommandType values to their corresponding
		/// string command to send to the server
		/// </summary>
		private static Hashtable commandMap;
		/// <summary>
		/// Array of parameters
		/// </summary>
		private string[] parameters;
		/// <summary>
		/// Initializes a new instance of the <see cref="FtpCommand"/> class.
		/// </summary>
		public FtpCommand()
		{
			// A command with no type set sends NOOP.
			command = FtpCommandType.DoNothing;
		}
		public FtpCommand(FtpCommandType command)
		{
			this.command = FtpCommandType.DoNothing;
			this.command = command;
		}
		public FtpCommand(FtpCommandType command, params string[] parameters)
		{
			this.command = FtpCommandType.DoNothing;
			this.command = command;
			this.parameters = parameters;
		}
		public FtpCommandType Command
		{
			get {return command;}
			set {command = value;}
		}

		/// <summary>
		/// Maps the given FtpCommandType to its corresponding string representation
		/// </summary>
		/// <param name="command">The FtpCommandType to map</param>
		/// <returns>The string representation of the given FtpCommandType</returns>
		public static string CommandTypeToFtpStr(FtpCommandType command)
		{
			// The map is built on the first call and then reused by every instance.
			if(commandMap == null)
			{
				commandMap = new Hashtable();
				commandMap.Add(FtpCommandType.AbortFileTransfer, "ABOR");
				commandMap.Add(FtpCommandType.ChangeWorkingDirectory, "CWD");
				commandMap.Add(FtpCommandType.DeleteFile, "DELE");
				commandMap.Add(FtpCommandType.ListFiles, "LIST");
				commandMap.Add(FtpCommandType.ModificationTimeOfFile, "MDTM");
				commandMap.Add(FtpCommandType.MakeRemoteDirectory, "MKD");
				commandMap.Add(FtpCommandType.NameListDirectory, "NLST");
				commandMap.Add(FtpCommandType.SendPassword, "PASS");
				commandMap.Add(FtpCommandType.EnterPassiveMode, "PASV");
				commandMap.Add(FtpCommandType.OpenDataPort, "PORT");
				commandMap.Add(FtpCommandType.PrintWorkingDirectory, "PWD");
				commandMap.Add(FtpCommandType.TerminateConnection, "QUIT");
				commandMap.Add(FtpCommandType.DownloadFile, "RETR");
				commandMap.Add(FtpCommandType.DeleteDirectory, "RMD");
				commandMap.Add(FtpCommandType.RenameFrom, "RNFR");
				commandMap.Add(FtpCommandType.RenameTo, "RNTO");
				commandMap.Add(FtpCommandType.SiteSpecificCommands, "SITE");
				commandMap.Add(FtpCommandType.SizeOfFile, "SIZE");
				commandMap.Add(FtpCommandType.UploadFile, "STOR");
				commandMap.Add(FtpCommandType.TransferType, "TYPE");
				commandMap.Add(FtpCommandType.SendUsername, "USER");
				commandMap.Add(FtpCommandType.SendAccountInformation, "ACCT");
				commandMap.Add(FtpCommandType.AppendFile, "APPE");
				commandMap.Add(FtpCommandType.MoveToParentDirectory, "CDUP");
				commandMap.Add(FtpCommandType.HelpUsingServer, "HELP");
				commandMap.Add(FtpCommandType.SetTransferMode, "MODE");
				commandMap.Add(FtpCommandType.DoNothing, "NOOP");
				commandMap.Add(FtpCommandType.ReinitializeConnection, "REIN");
				commandMap.Add(FtpCommandType.ServerStatus, "STAT");
				commandMap.Add(FtpCommandType.StoreFileUniquely, "STOU");
				commandMap.Add(FtpCommandType.SetFileTransferStructure, "STRU");
				commandMap.Add(FtpCommandType.SystemType, "SYST");
			}

			// A value with no entry in the map gives null, which ToString turns into an empty
			// command word.
			return (string)commandMap[command];
		}
		public string[] Parameters
		{
			get {return parameters;}
			set {parameters = value;}
		}
		/// <summary>
		/// Joins the command word and the non-null parameters with single spaces, e.g. UploadFile
		/// with {"a.txt"} gives "STOR a.txt". No line terminator is appended, and parameters
		/// containing spaces are not quoted.
		/// </summary>
		public override string ToString()
		{
			string ret = "";

			ret += CommandTypeToFtpStr(command);

			if(parameters != null)
			{
				foreach(string param in parameters)
				{
					if(param != null)
					{
						ret += " " + param;
					}
				}
			}

			return ret;
		}
	}
}
