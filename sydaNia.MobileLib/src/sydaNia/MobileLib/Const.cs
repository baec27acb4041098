/*
 * Collects app-wide constants: registry paths and value names, font name and sizes, delimiters for
 * the delimited data files, screen defaults, user-facing German texts, tab indexes, data file
 * names with their prefixes and extensions, and catalog type codes. Everything except MinDateTicks
 * is a compile-time const. A changed const value therefore only reaches other assemblies after
 * they are rebuilt.
 */
namespace sydaNia.MobileLib
{
    public class Const
    {
		//Registry Constants
		public const string RegPathHKLMThemeColors	= @"Software\Microsoft\Color";
		public const string RegPathHKCUOwnerInfo	= @"ControlPanel\Owner";

		public const string RegHKLMmlbBAUKey		= @"Software\zalvoRo";
		/// <summary>
		/// The value contains the '|' character, the same char as DEFAULTPathSeparator.
		/// </summary>
		public const string RegKeyPRPmlbBAUKey		= "rentanor|sydaNia2";
		
		public const string RegPRPPath				= @"Software\rentanor\pro-Report 2.0";
		public const string RegKeyPPC_GUID			= @"PPC_GUID";
		public const string RegKeyPPC_Version		= @"PPC_Version";
		public const string RegKeyPPC_Version25		= @"PPC_Version25";
		public const string RegKeyPPC_Edition		= @"PPC_Edition";
		public const string RegKeyPPC_System		= @"PPC_System";
		public const string RegKeyDebugLogLevel		= @"DebugLevel";
		public const string RegKeyHandle			= @"Handle";
		public const string RegKeyBitOptions		= @"Options";
		public const string RegKeyExePath			= @"ExePath";
		public const string RegKeyDataPath			= @"DataPath";
		public const string RegKeyManCamAppPath		= @"CamAppPath";
		public const string RegKeyCEDeviceID		= @"CEDevice_ID";
		public const string RegKeyCL_RowView		= @"CL_View";
		public const string RegKeyCL_RowTemplate	= @"CL_Template";
		public const string RegKeySyncState			= @"SyncState";
		public const string RegKeyPreloadPages		= @"PreloadPages";		
        public const string RegKeyDataLocationPending = @"DataLocationPending";
        public const string RegKeyDataOnStorageCard   = @"DataOnStorageCard";

		public const string FontName				= "Arial";
		/// <summary>
		/// Sizes are in points and ordered Large 8 &gt; Default 7 &gt; Small 6.85.
		/// </summary>
		public const float	FontSizeLarge			= 8.0f;
		public const float	FontSizeDefault			= 7.0f;
		public const float	FontSizeSmall			= 6.85f;

		/// <summary>
		/// Both delimiters lie outside ASCII, so data written with them must be read back with the
		/// same encoding or the split chars will not match.
		/// </summary>
		public const char	CSVMainDelimeter		= 'þ';
		public const char	CSVValueDelimeter		= 'ý';

		/// <summary>
		/// Together with CSVEndTagIdentifierChar, these chars can form tags such as &lt;x&gt; and
		/// &lt;/x&gt;.
		/// </summary>
		public const char	CSVTagBeginChar			= '<';
		public const char	CSVTagEndChar			= '>';
		public const char	CSVEndTagIdentifierChar = '/';

		public const char	DEFAULTPathSeparator	= '|';
		/// <summary>
		/// 96 is the same baseline as the divisor in Static.Scale and the AutoScaleDimensions in
		/// IndexControl, so a 192 DPI screen scales by 2.
		/// </summary>
		public const int	DEFAULTPointsPerInch	= 96;
		public const int	DEFAULTScreenDimWidht	= 240;
		/// <summary>
		/// German text, like the messages and UnknownCatalogValueString below.
		/// </summary>
		public const string MainMemoryName			= @"Hauptspeicher";

		public const string PIM_SourceString		= "PIM";  //used for prefix if PIM importer module is not installed
		public const string DefaultNoValueString	= "-";
		public const string UnknownCatalogValueString = "<unbekannter Katalogeintrag>";

		public const string AppNamedEvent = "sydaNiaPP_EVENT";           //'Named event. Used to check if App instance already exists
		public const string AppDocFolderName = @"rentanor\sydaNia2";    //'Name of rentanor directory created in PRP app folder
		public const string PRPDocFolderName = @"prpDocuments";            //'Name of PRP directory created in PRP app folder

		//Tab Constants
		public const int	TabIndexMember		= 3;
		/// <summary>
		/// Tab indexes run 3 to 6 consecutively, starting with TabIndexMember.
		/// </summary>
		public const int	TabIndexFirm		= 4;
		public const int	TabIndexProcess		= 5;
		public const int	TabIndexReport		= 6;
		public const int	DefaultCellHeight	= 14;

        // Files
        public const string DBInfoFileName = "dbinfo.inf";
        public const string TABLESTRUCTFileName = "tablestruct.tst";
        public const string MDATAFileName = "masterd.mda";
        public const string ADDRESSFileName = "address.ads";
        public const string CATALOGFileName = "catalog.cag";
        public const string AUTOINCFileName = "deviceinc.aiv";
        public const string SYNCINFOFileName = "syncfiles.sfs";
        public const string SYNCLOGFileName = "synclog.slg";
        public const string OBJCHANGESFileName = "objectchanges.obc";
            
        public const string PathPrefix_DB = @"db_";

        /// <summary>
        /// Each FilePrefix_ has a FileExt_ with the same suffix; for example PROJECT pairs pj_ with
        /// .pjt.
        /// </summary>
        public const string FilePrefix_PROJECT = @"pj_";
        public const string FilePrefix_PROJMEMBER = @"pm_";
        public const string FilePrefix_PROJCRAFT = @"pc_";
        public const string FilePrefix_PROJMEDIA = @"me_";
        public const string FilePrefix_PROJPLACES = @"pl_";
        public const string FilePrefix_PROTOCOL = @"pt_";
        public const string FilePrefix_USERFIELDS = @"uf_";

        public const string FileExt_PROJECT = @".pjt";
        public const string FileExt_PROJMEMBER = @".pmr";
        public const string FileExt_PROJCRAFT = @".pct";
        public const string FileExt_PROJMEDIA = @".mea";
        public const string FileExt_PROJPLACES = @".ple";
        public const string FileExt_PROTOCOL = @".ptl";
        public const string FileExt_USERFIELDS = @".udf";
        
        public const string FileExt_TEMPFILE = @".tmp";
        public const string FileExt_THUMBNAIL = @".tnp";

        public const string FileExt_SYNCDATA = @".pdx";
        public const string FileExt_SYNCMEDIA = @".pmx";
        public const string FileExt_SYNCUpload = @".upl";

        public const string CatalogType_CAG = "CAG";
        /// <summary>
        /// The member name and its value differ: CatalogType_BZP holds PCY.
        /// </summary>
        public const string CatalogType_BZP = "PCY";

        public const string DBInfoInitIDString = "init";

        // Messages
        public const string MSG_ProtocolLocked_NotLast = "Das aktuelle Protokoll ist gesperrt und kann nur betrachtet werden!\nNur das letzte Protokoll im Projekt kann bearbeitet werden.";
        /// <summary>
        /// Both parts are const literals, so the + joins them at compile time. The \n inside each
        /// message breaks the line when the text is shown.
        /// </summary>
        public const string MSG_ProtocolLocked_WaitingForResponse = "Das aktuelle Protokoll ist wegen einer laufenden Synchronisation gesperrt und kann nur betrachtet werden!\n" + 
                                                                         "Sie können jedoch neue Protokolle anlegen.";

        /// <summary>
        /// Ticks of DateTime.MinValue's date (0): a date at or below it counts as no date.
        /// </summary>
        public static long MinDateTicks = System.DateTime.MinValue.Date.Ticks;
    }
}
