/*
 * Holds shared constants and a small row-update record. RowDataAction pairs a cell index with the
 * value for that cell. Const collects registry key names, font settings, CSV delimiter characters,
 * a path separator and screen defaults for use across the program.
 */
using System;

namespace sydaNia.Mobile.API
{
    /// <summary>
    /// One pending change to a row: CellIndex picks the cell and CellData is the value to put
    /// there.
    /// </summary>
    public class RowDataAction
    {
        public int CellIndex;
        public object CellData;

        public RowDataAction(int aCellIndex, object aCellData)
        {
            CellIndex = aCellIndex;
            CellData = aCellData;
        }
    }

    public class Const
    {
        public const string RegHKLMmlbBAUKey = "Software\\zalvoRo";
        public const string RegKeyPRPmlbBAUKey = "rentanor|sydaNia2";

        public const string RegPRPPath = @"Software\rentanor\pro-Report 2.0";

        public const string RegKeyPPC_GUID = "PPC_GUID";
        public const string RegKeyPPC_Version = "PPC_Version";
        public const string RegKeyDebugLogLevel = "DebugLevel";
        public const string RegKeyHandle = "Handle";
        public const string RegKeyBitOptions = "Options";
        public const string RegKeyExePath = "ExePath";
        public const string RegKeyDataPath = "DataPath";
		public const string RegKeyManCamAppPath = "CamAppPath";
		public const string RegKeyCEDeviceID = "CEDevice_ID";
        public const string RegKeyCL_RowView = "CL_View";
        public const string RegKeyCL_RowTemplate = "CL_Template";
        public const string RegKeySyncState = "SyncState";

        public const string RegKeyDataLocationPending = "DataLocationPending";
        public const string RegKeyDataOnStorageCard = "DataOnStorageCard";

        public const string FontName = "Arial";
        /// <summary>
        /// Three Arial sizes in points. Small, at 6.85, sits just under Default at 7.
        /// </summary>
        public const float FontSizeLarge = 8;
        public const float FontSizeDefault = 7;
        public const float FontSizeSmall = 6.85f;

        /// <summary>
        /// The main and value delimiters are single characters, and the tag characters frame names,
        /// with '/' marking an end tag.
        /// </summary>
        public const char CSVMainDelimeter = 'þ';
        public const char CSVValueDelimeter = 'ý';

        public const char CSVTagBeginChar = '<';
        public const char CSVTagEndChar = '>';
        public const char CSVEndTagIdentifierChar = '/';

        public const char DEFAULTPathSeparator = '|';

        /// <summary>
        /// These are fallback values for 96 points per inch and a 240-pixel screen width.
        /// </summary>
        public const int DEFAULTPointsPerInch = 96;
        public const int DEFAULTScreenDimWidht = 240;

        public const string DefaultNoValueString = "-";

        /// <summary>
        /// This is a static field rather than a const, because a value built from DateTime cannot
        /// be a C# constant. It is computed when Const is first used.
        /// </summary>
        public static long MinDateTicks = System.DateTime.MinValue.Date.Ticks;
    }
}
