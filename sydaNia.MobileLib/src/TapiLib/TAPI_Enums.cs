/*
 * Declares the numeric codes used for telephony line handling: line error results, offering
 * states, line message types, address capability and status flags, several single-value mode
 * constants, and a table of service provider message identifiers, each paired with a _PARAMS
 * value. Most enums are uint based so they can hold values with the top bit set, while enLINEERR
 * keeps the default int base and reaches those values through unchecked casts. Several enums give
 * one value two names, and converting such a value back to text cannot tell which name was meant.
 */
namespace TapiLib
{
    /// <summary>
    /// Results with the top bit set come out negative as int: unchecked((int)0x80000001) is
    /// -2147483647. That makes NONE (0) the only non-negative member, so a result below zero marks
    /// an error.
    /// </summary>
    public enum enLINEERR
    {
        /// <summary>
        /// Zero is the success value; compare against it rather than against a list of error
        /// members.
        /// </summary>
        NONE = 0x00000000,
        //LINEERR_ ....
        LINEERR_ALLOCATED = unchecked((int)0x80000001),
        LINEERR_BADDEVICEID = unchecked((int)0x80000002),
        LINEERR_BEARERMODEUNAVAIL = unchecked((int)0x80000003),
        LINEERR_CALLUNAVAIL = unchecked((int)0x80000005),
        LINEERR_COMPLETIONOVERRUN = unchecked((int)0x80000006),
        LINEERR_CONFERENCEFULL = unchecked((int)0x80000007),
        LINEERR_DIALBILLING = unchecked((int)0x80000008),
        LINEERR_DIALDIALTONE = unchecked((int)0x80000009),
        LINEERR_DIALPROMPT = unchecked((int)0x8000000A),
        LINEERR_DIALQUIET = unchecked((int)0x8000000B),
        LINEERR_INCOMPATIBLEAPIVERSION = unchecked((int)0x8000000C),
        LINEERR_INCOMPATIBLEEXTVERSION = unchecked((int)0x8000000D),
        LINEERR_INIFILECORRUPT = unchecked((int)0x8000000E),
        LINEERR_INUSE = unchecked((int)0x8000000F),
        LINEERR_INVALADDRESS = unchecked((int)0x80000010),
        LINEERR_INVALADDRESSID = unchecked((int)0x80000011),
        LINEERR_INVALADDRESSMODE = unchecked((int)0x80000012),
        LINEERR_INVALADDRESSSTATE = unchecked((int)0x80000013),
        LINEERR_INVALAPPHANDLE = unchecked((int)0x80000014),
        LINEERR_INVALAPPNAME = unchecked((int)0x80000015),
        LINEERR_INVALBEARERMODE = unchecked((int)0x80000016),
        LINEERR_INVALCALLCOMPLMODE = unchecked((int)0x80000017),
        LINEERR_INVALCALLHANDLE = unchecked((int)0x80000018),
        LINEERR_INVALCALLPARAMS = unchecked((int)0x80000019),
        LINEERR_INVALCALLSELECT = unchecked((int)0x8000001A),
        LINEERR_INVALCALLSTATE = unchecked((int)0x8000001B),
        LINEERR_INVALCALLSTATELIST = unchecked((int)0x8000001C),
        LINEERR_INVALCARD = unchecked((int)0x8000001D),
        LINEERR_INVALCOMPLETIONID = unchecked((int)0x8000001E),
        LINEERR_INVALCONFCALLHANDLE = unchecked((int)0x8000001F),
        LINEERR_INVALCONSULTCALLHANDLE = unchecked((int)0x80000020),
        LINEERR_INVALCOUNTRYCODE = unchecked((int)0x80000021),
        LINEERR_INVALDEVICECLASS = unchecked((int)0x80000022),
        LINEERR_INVALDEVICEHANDLE = unchecked((int)0x80000023),
        LINEERR_INVALDIALPARAMS = unchecked((int)0x80000024),
        LINEERR_INVALDIGITLIST = unchecked((int)0x80000025),
        LINEERR_INVALDIGITMODE = unchecked((int)0x80000026),
        LINEERR_INVALDIGITS = unchecked((int)0x80000027),
        LINEERR_INVALEXTVERSION = unchecked((int)0x80000028),
        LINEERR_INVALGROUPID = unchecked((int)0x80000029),
        LINEERR_INVALLINEHANDLE = unchecked((int)0x8000002A),
        LINEERR_INVALLINESTATE = unchecked((int)0x8000002B),
        LINEERR_INVALLOCATION = unchecked((int)0x8000002C),
        LINEERR_INVALMEDIALIST = unchecked((int)0x8000002D),
        LINEERR_INVALMEDIAMODE = unchecked((int)0x8000002E),
        LINEERR_INVALMESSAGEID = unchecked((int)0x8000002F),
        LINEERR_INVALPARAM = unchecked((int)0x80000030),
        LINEERR_INVALPARKID = unchecked((int)0x80000031),
        LINEERR_INVALPARKMODE = unchecked((int)0x80000032),
        LINEERR_INVALPOINTER = unchecked((int)0x80000033),
        LINEERR_INVALPRIVILEGE = unchecked((int)0x80000034),
        LINEERR_INVALRATE = unchecked((int)0x80000035),
        LINEERR_INVALREQUESTMODE = unchecked((int)0x80000036),
        LINEERR_INVALSECRETKEY = unchecked((int)0x80000037),
        LINEERR_INVALTERMINALID = unchecked((int)0x80000038),
        LINEERR_INVALTERMINALMODE = unchecked((int)0x80000039),
        LINEERR_INVALTIMEOUT = unchecked((int)0x8000003A),
        LINEERR_INVALTONE = unchecked((int)0x8000003B),
        LINEERR_INVALTONELIST = unchecked((int)0x8000003C),
        LINEERR_INVALTONEMODE = unchecked((int)0x8000003D),
        LINEERR_INVALTRANSFERMODE = unchecked((int)0x8000003E),
        LINEERR_LINEMAPPERFAILED = unchecked((int)0x8000003F),
        LINEERR_NOCONFERENCE = unchecked((int)0x80000040),
        LINEERR_NODEVICE = unchecked((int)0x80000041),
        LINEERR_NODRIVER = unchecked((int)0x80000042),
        LINEERR_NOMEM = unchecked((int)0x80000043),
        LINEERR_NOREQUEST = unchecked((int)0x80000044),
        LINEERR_NOTOWNER = unchecked((int)0x80000045),
        LINEERR_NOTREGISTERED = unchecked((int)0x80000046),
        LINEERR_OPERATIONFAILED = unchecked((int)0x80000047),
        LINEERR_OPERATIONUNAVAIL = unchecked((int)0x80000048),
        LINEERR_RATEUNAVAIL = unchecked((int)0x80000049),
        LINEERR_RESOURCEUNAVAIL = unchecked((int)0x8000004A),
        LINEERR_REQUESTOVERRUN = unchecked((int)0x8000004B),
        LINEERR_STRUCTURETOOSMALL = unchecked((int)0x8000004C),
        LINEERR_TARGETNOTFOUND = unchecked((int)0x8000004D),
        LINEERR_TARGETSELF = unchecked((int)0x8000004E),
        LINEERR_UNINITIALIZED = unchecked((int)0x8000004F),
        LINEERR_USERUSERINFOTOOBIG = unchecked((int)0x80000050),
        LINEERR_REINIT = unchecked((int)0x80000051),
        LINEERR_ADDRESSBLOCKED = unchecked((int)0x80000052),
        LINEERR_BILLINGREJECTED = unchecked((int)0x80000053),
        LINEERR_INVALFEATURE = unchecked((int)0x80000054),
        /// <summary>
        /// Highest member, at 0x80000055. Casting any other int to enLINEERR still compiles and
        /// yields an unnamed value, so switch statements over it need a default branch.
        /// </summary>
        LINEERR_NOMULTIPLEINSTANCE = unchecked((int)0x80000055),
    }

    #region CONST_TAPIOFFER
    /// <summary>
    /// Values 1, 2 and 3 are plain states, not bits: 3 equals 1 | 2, so combining OFFERED and
    /// WAITING with | would read back as HOLD.
    /// </summary>
    public enum CONST_TAPIOFFER : uint
    {
        /// <summary>
        /// NONE and TAPIOFFER_NONE share 0, so ToString on a zero value may print either name.
        /// </summary>
        NONE                    = 0x00000000,

        //TAPIOFFERs     ....
        TAPIOFFER_NONE          = 0x00000000, // used to initialize LINEDEVSTATUS.dwOfferingStatus
        TAPIOFFER_OFFERED       = 0x00000001, // device is offering itself as an "inbound channel"
        TAPIOFFER_WAITING       = 0x00000002, // Offering but all "addresses" are busy
        TAPIOFFER_HOLD          = 0x00000003, // TAPI is "holding" the device (call counter of offering "addresses")
    }
    #endregion

    #region CONST_TAPILINE

    /// <summary>
    /// Message codes numbered consecutively from 0x00 to 0x14; compare them for equality, as they
    /// are not flags.
    /// </summary>
    public enum CONST_TAPILINE : uint
    {
        //LINE_ ....
        NONE                    = 0x00000000,
        /// <summary>
        /// LINE_ADDRESSSTATE shares 0 with NONE, so a zero message cannot be told apart from an
        /// unset value by its value alone.
        /// </summary>
        LINE_ADDRESSSTATE       = 0x00000000,
        LINE_CALLINFO           = 0x00000001,
        LINE_CALLSTATE          = 0x00000002,
        LINE_CLOSE              = 0x00000003,
        LINE_DEVSPECIFIC        = 0x00000004,
        LINE_DEVSPECIFICFEATURE = 0x00000005,
        LINE_GATHERDIGITS       = 0x00000006,
        LINE_GENERATE           = 0x00000007,
        LINE_LINEDEVSTATE       = 0x00000008,
        LINE_MONITORDIGITS      = 0x00000009,
        LINE_MONITORMEDIA       = 0x0000000A,
        LINE_MONITORTONE        = 0x0000000B,
        LINE_REPLY              = 0x0000000C,
        LINE_REQUEST            = 0x0000000D,
        LINE_APPNEWCALL         = 0x0000000E,
        LINE_PROXYREQUEST       = 0x0000000F,
        LINE_REMOVE             = 0x00000010,
        LINE_APPNEWCALLHUB      = 0x00000011,
        LINE_CREATE             = 0x00000012,
        LINE_AGENTSTATUS        = 0x00000013,
        LINE_APPNEWCALL2        = 0x00000014
    }

    /// <summary>
    /// Mixes single bits with a multi-bit value: CONFERENCE and TRANSFER are bits 0x1 and 0x2,
    /// while DIALED (0x30) covers the two bits 0x10 and 0x20.
    /// </summary>
    public enum CONST_LINEADDRCAPS : uint
    {
        NONE                    = 0x00000000,
        LINEADDRCAPFLAGS_CONFERENCE = 0x0001,
        LINEADDRCAPFLAGS_TRANSFER   = 0x0002,
        /// <summary>
        /// Because 0x30 has two bits, (flags &amp; DIALED) != 0 is already true when only 0x10 or
        /// only 0x20 is set; test (flags &amp; DIALED) == DIALED to require both.
        /// </summary>
        LINEADDRCAPFLAGS_DIALED		    = 0x00000030,
        /// <summary>
        /// ORIGOFFHOOK, DEST and DESTOFFHOOK are the single bits 0x40, 0x80 and 0x100 and do not
        /// overlap DIALED.
        /// </summary>
        LINEADDRCAPFLAGS_ORIGOFFHOOK	= 0x00000040,
        LINEADDRCAPFLAGS_DEST		    = 0x00000080,
        LINEADDRCAPFLAGS_DESTOFFHOOK	= 0x00000100
    }

    /// <summary>
    /// Only one status bit is named besides NONE.
    /// </summary>
    public enum CONST_LINEADDRSTATUS : uint
    {
        NONE                        = 0x00000000,
        LINEADDRESSSTATE_OTHER		= 0x0002
    }

    /// <summary>
    /// Holds only the zero value; any other privilege value has to be cast in from uint.
    /// </summary>
    public enum CONST_LINE_CALLPRIVS : uint
    {
        NONE			= 0x00000000
    }

    /// <summary>
    /// This and the next four enums each name one value. Any uint can be cast to them, so when a
    /// field may hold further bits, test it against the named bit with &amp;.
    /// </summary>
    public enum CONST_LINEADDRESSMODE : uint
    {
        LINEADDRESSMODE_ADDRESSID = 0x00000001
    }

    public enum CONST_LINECALLINFOSTATE : uint
    {
        /// <summary>
        /// 0x00040000 is a single bit, so it can be tested with &amp; inside a combined state word.
        /// </summary>
        LINECALLINFOSTATE_MEDIAMODE = 0x00040000
    }

    public enum CONST_LINEMEDIAMODE : uint
    {
        LINEMEDIAMODE_INTERACTIVEVOICE	= 0x00000004
    }

    public enum CONST_LINEBEARERMODE : uint
    {
        LINEBEARERMODE_VOICE	= 0x00000001
    }

    /// <summary>
    /// Entries come in pairs: a message identifier followed by its _PARAMS companion. The low byte
    /// of each identifier matches its trailing comment and counts up from 00h to 4Bh. Some
    /// identifiers also carry the top bit 0x80000000, so compare whole values, or mask with 0xFF to
    /// get the index.
    /// </summary>
    public enum CONST_TSPI_MESSAGE : uint
    {
        /// <summary>
        /// Worked example: TSPI_LINECLOSE is 0x80000000, and 0x80000000 &amp; 0xFF gives 00h as in
        /// its comment.
        /// </summary>
        TSPI_LINECLOSE 				= 0x80000000,	        //00h
        /// <summary>
        /// The _PARAMS values are small and repeat across entries, and some equal identifiers
        /// (TSPI_LINEGETDEVCONFIG and TSPI_LINEGETICON_PARAMS are both 0x08). Converting a number
        /// back to a name in this enum is therefore ambiguous.
        /// </summary>
        TSPI_LINECLOSE_PARAMS		= 0x00000000,
        TSPI_LINEDROP 				= 0x80000001,	        //01h
        TSPI_LINEDROP_PARAMS 		= 0x00000004,
        TSPI_LINEGETADDRESSID		= 0x80000002,	        //02h
        TSPI_LINEGETADDRESSID_PARAMS	= 0x00000010,
        TSPI_LINEGETADDRESSSTATUS 	= 0x80000003,	        //03h
        TSPI_LINEGETADDRESSSTATUS_PARAMS 	= 0x00000008,
        TSPI_LINEGETCALLADDRESSID 	= 0x80000004,	        //04h
        TSPI_LINEGETCALLADDRESSID_PARAMS	= 0x00000008,
        TSPI_LINEGETCALLINFO		= 0x80000005,	        //05h
        TSPI_LINEGETCALLINFO_PARAMS	= 0x00000008,
        TSPI_LINEGETCALLSTATUS		= 0x80000006,	        //06h
        TSPI_LINEGETCALLSTATUS_PARAMS	= 0x00000008,
        /// <summary>
        /// First identifier without the top bit. From here on the high bit comes and goes:
        /// TSPI_LINENEGOTIATEEXTVERSION is 0x80000010, while TSPI_LINEOPEN is 0x00000012.
        /// </summary>
        TSPI_LINEGETDEVCAPS 		= 0x00000007,	        //07h
        TSPI_LINEGETDEVCAPS_PARAMS	= 0x00000014,
        TSPI_LINEGETDEVCONFIG 		= 0x00000008,	        //08h
        TSPI_LINEGETDEVCONFIG_PARAMS 	= 0x0000000C,
        TSPI_LINEGETEXTENSIONID		= 0x00000009,	        //09h
        TSPI_LINEGETEXTENSIONID_PARAMS	= 0x00000004,
        TSPI_LINEGETICON 			= 0x0000000A,	        //0Ah
        TSPI_LINEGETICON_PARAMS		= 0x00000008,
        TSPI_LINEGETLINEDEVSTATUS 	= 0x0000000B,           //0Bh
        TSPI_LINEGETLINEDEVSTATUS_PARAMS	= 0x00000004,
        TSPI_LINEMAKECALL			= 0x0000000C,	        //0Ch
        TSPI_LINEMAKECALL_PARAMS		= 0x00000040,
        TSPI_LINEMONITORDIGITS		= 0x0000000D,	        //0Dh
        TSPI_LINEMONITORDIGITS_PARAMS	= 0x0000000C,
        TSPI_LINEMONITORMEDIA 		= 0x0000000E,	        //0Eh
        TSPI_LINEMONITORMEDIA_PARAMS 	= 0x0000000C,
        TSPI_LINEMONITORTONE		= 0x0000000F,	        //0Fh
        TSPI_LINEMONITORTONE_PARAMS 	= 0x0000000C,
        TSPI_LINENEGOTIATEEXTVERSION = 0x80000010,	        //10h
        TSPI_LINENEGOTIATEEXTVERSION_PARAMS = 0x00000010,
        TSPI_LINENEGOTIATETSPIVERSION = 0x80000011,	        //11h
        TSPI_LINENEGOTIATETSPIVERSION_PARAMS = 0x00000010,
        TSPI_LINEOPEN 				= 0x00000012,	        //12h
        TSPI_LINEOPEN_PARAMS 		= 0x00000038,
        /// <summary>
        /// Worked example: 0x80000013 &amp; 0xFF is 0x13, matching the 13h comment.
        /// </summary>
        TSPI_LINEPROVIDERINITIALIZE = 0x80000013,           //13h
        TSPI_LINEPROVIDERINITIALIZE_PARAMS = 0x0000001C,
        TSPI_LINEPROVIDERSHUTDOWN 	= 0x80000014,	        //14h
        TSPI_LINEPROVIDERSHUTDOWN_PARAMS = 0x00000008,
        TSPI_PROVIDERINSTALL		= 0x80000015,	        //15h
        TSPI_PROVIDERINSTALL_PARAMS = 0x00000018,
        TSPI_PROVIDERREMOVE 		= 0x80000016,	        //16h
        TSPI_PROVIDERREMOVE_PARAMS = 0x0000000C,
        TSPI_LINESELECT				= 0x00000017,	        //17h
        TSPI_LINESELECT_PARAMS		= 0x00000008,
        TSPI_LINESENDUSERUSERINFO	= 0x00000018,	        //18h
        TSPI_LINESENDUSERUSERINFO_PARAMS = 0x00000010,
        TSPI_LINESETDEFAULTMEDIADETECTION = 0x80000019,	    //19h
        TSPI_LINESETDEFAULTMEDIADETECTION_PARAMS = 0x00000008,
        TSPI_LINESETDEVCONFIG 		= 0x0000001A,	        //1Ah
        TSPI_LINESETDEVCONFIG_PARAMS	= 0x00000010,
        TSPI_LINESETMEDIACONTROL 	= 0x0000001B,	        //1Bh
        TSPI_LINESETMEDIACONTROL_PARAMS	= 0x0000002C,
        TSPI_LINESETSTATUSMESSAGES = 0x8000001C,	            //1Ch
        TSPI_LINESETSTATUSMESSAGES_PARAMS = 0x00000008,
        TSPI_LINEACCEPT = 0x0000001D,	                        //1Dh
        TSPI_LINEACCEPT_PARAMS = 0x00000010,
        TSPI_LINEADDTOCONFERENCE = 0x0000001E,	                //1Eh
        TSPI_LINEADDTOCONFERENCE_PARAMS 	= 0x00000010,
        TSPI_LINEANSWER = 0x0000001F,	                        //1Fh
        TSPI_LINEANSWER_PARAMS 		= 0x00000130,
        TSPI_LINEBLINDTRANSFER = 0x00000020,	                //20h
        TSPI_LINEBLINDTRANSFER_PARAMS	= 0x00000024,
        TSPI_LINECLOSECALL = 0x00000021,	                    //21h
        TSPI_LINECLOSECALL_PARAMS = 0x00000008,
        TSPI_LINECOMPLETECALL = 0x00000022,	                    //22h
        TSPI_LINECOMPLETECALL_PARAMS 	= 0x0000001C,
        TSPI_LINECOMPLETETRANSFER = 0x00000023,	                //23h
        TSPI_LINECOMPLETETRANSFER_PARAMS 	= 0x00000014,
        TSPI_LINECONDITIONALMEDIADETECTION = 0x80000024,	    //24h
        TSPI_LINECONDITIONALMEDIADETECTION_PARAMS = 0x00000014,
        TSPI_LINEDIAL = 0x00000025,	                            //25h
        TSPI_LINEDIAL_PARAMS 		= 0x00000020,
        /// <summary>
        /// TSPI_LINEDROP_CALL (26h) is a separate identifier from TSPI_LINEDROP (0x80000001, 01h);
        /// the two differ both in index and in the top bit.
        /// </summary>
        TSPI_LINEDROP_CALL = 0x00000026,	                    //26h
        TSPI_LINEDROP_CALL_PARAMS = 0x00000010,
        TSPI_LINEGENERATEDIGITS 	= 0x00000027,	            //27h	
        TSPI_LINEGENERATEDIGITS_PARAMS = 0x00000018,
        TSPI_LINEGENERATETONE		= 0x00000028,	            //28h
        TSPI_LINEGENERATETONE_PARAMS = 0x00000018,
        TSPI_LINEGETCALLID 			= 0x00000029,	            //29h
        TSPI_LINEGETCALLID_PARAMS 		= 0x0000000C,
        /// <summary>
        /// The _2 entries reuse a base name with a new index: TSPI_LINEGETCALLINFO is 0x80000005,
        /// and this one is 0x2A.
        /// </summary>
        TSPI_LINEGETCALLINFO_2 = 0x0000002A,	                //2Ah
        /// <summary>
        /// Companions of the _2 entries are spelled differently, with ID inserted in the name, so
        /// searching for TSPI_LINEGETCALLINFO_2_PARAMS finds nothing.
        /// </summary>
        TSPI_LINEGETIDCALLINFO_PARAMS = 0x00000008,
        TSPI_LINEGETCALLSTATUS_2 = 0x0000002B,	                //2Bh
        TSPI_LINEGETIDCALLSTATUS_PARAMS = 0x0000000C,
        TSPI_LINEGETCONFRELATEDCALLS = 0x0000002C,	            //2Ch
        TSPI_LINEGETCONFRELATEDCALLS_PARAMS 	= 0x0000000C,
        TSPI_LINEGETNUMBEROFPRIORITIES = 0x0000002D,	        //2Dh
        TSPI_LINEGETNUMBEROFPRIORITIES_PARAMS	= 0x0000000C,
        TSPI_LINEGETNUMRINGS 		= 0x0000002E,	        //2Eh
        TSPI_LINEGETNUMRINGS_PARAMS = 0x0000000C,
        TSPI_LINEGETPRIORITYID 		= 0x0000002F,	        //2Fh
        TSPI_LINEGETPRIORITYID_PARAMS = 0x00000014,
        TSPI_LINEGETPRIORITYIDINFO 	= 0x00000030,	        //30h
        TSPI_LINEGETPRIORITYIDINFO_PARAMS = 0x0000000C,
        TSPI_LINEGETQUEUEINFO 		= 0x00000031,	        //31h
        TSPI_LINEGETQUEUEINFO_PARAMS = 0x0000000C,
        TSPI_LINEGETQUEUELIST 		= 0x00000032,	        //32h
        TSPI_LINEGETQUEUELIST_PARAMS = 0x00000014,
        TSPI_LINEGETRING 		    = 0x00000033,	        //33h
        TSPI_LINEGETRING_PARAMS      = 0x00000010,
        TSPI_LINEHOLD			    = 0x00000034,	        //34h
        TSPI_LINEHOLD_PARAMS         = 0x00000008,
        /// <summary>
        /// TSPI_LINEMAKECALL_2 (35h) pairs with TSPI_LINEMAKEIDCALL_PARAMS, not with
        /// TSPI_LINEMAKECALL_PARAMS (0x40).
        /// </summary>
        TSPI_LINEMAKECALL_2 = 0x00000035,	                    //35h
        TSPI_LINEMAKEIDCALL_PARAMS   = 0x0000004C,
        TSPI_LINEMONITORMEDIA_2     = 0x00000036,	            //36h
        TSPI_LINEMONITORIDMEDIA_PARAMS = 0x00000010,
        TSPI_LINEPARK 		        = 0x00000037,	        //37h
        TSPI_LINEPARK_PARAMS         = 0x00000118,
        TSPI_LINEPICKUP 		    = 0x00000038,	        //38h
        TSPI_LINEPICKUP_PARAMS       = 0x00000020,
        TSPI_LINEPICKUPHELD 		= 0x00000039,	        //39h
        TSPI_LINEPICKUPHELD_PARAMS = 0x00000018,
        TSPI_LINEPREPAREADDTOCONFERENCE 	= 0x0000003A,	//3Ah
        TSPI_LINEPREPAREADDTOCONFERENCE_PARAMS = 0x0000001C,
        TSPI_LINEREDIRECT 			= 0x0000003B,	    //3Bh
        TSPI_LINEREDIRECT_PARAMS     = 0x0000010C,
        TSPI_LINERELEASEUSERUSERINFO = 0x0000003C,	        //3Ch
        TSPI_LINERELEASEUSERUSERINFO_PARAMS = 0x0000000C,
        TSPI_LINEREMOVEFROMCONFERENCE = 0x0000003D,	        //3Dh
        TSPI_LINEREMOVEFROMCONFERENCE_PARAMS = 0x0000000C,
        TSPI_LINESECURECALL 		= 0x0000003E,	        //3Eh
        TSPI_LINESECURECALL_PARAMS   = 0x0000000C,
        /// <summary>
        /// Pairs with TSPI_LINESENDUSERUSERINFO2_PARAMS, whose name drops the underscore before 2.
        /// </summary>
        TSPI_LINESENDUSERUSERINFO_2 = 0x0000003F,	        //3Fh
        TSPI_LINESENDUSERUSERINFO2_PARAMS = 0x00000018,
        TSPI_LINESETCALLDATA 		= 0x00000040,	        //40h
        TSPI_LINESETCALLDATA_PARAMS  = 0x00000010,
        TSPI_LINESETCALLPARAMS 		= 0x00000041,	        //41h
        TSPI_LINESETCALLPARAMS_PARAMS = 0x00000020,
        TSPI_LINESETCALLQUALITYOFSERVICE = 0x00000042,	    //42h
        TSPI_LINESETCALLQUALITYOFSERVICE_PARAMS = 0x00000014,
        TSPI_LINESETCALLTREATMENT 	= 0x00000043,	        //43h
        TSPI_LINESETCALLTREATMENT_PARAMS = 0x0000000C,
        TSPI_LINESETLINEDEVSTATUS 	= 0x00000044,	        //44h
        TSPI_LINESETLINEDEVSTATUS_PARAMS = 0x00000018,
        TSPI_LINESETMEDIAMODE 		= 0x00000045,	        //45h
        TSPI_LINESETMEDIAMODE_PARAMS = 0x00000010,
        TSPI_LINESETTERMINAL 		= 0x00000046,           //46h
        TSPI_LINESETTERMINAL_PARAMS  = 0x0000001C,
        TSPI_LINESETUPCONFERENCE 	= 0x00000047,	        //47h
        TSPI_LINESETUPCONFERENCE_PARAMS  = 0x0000012C,
        TSPI_LINESETUPTRANSFER 		= 0x00000048,	        //48h
        TSPI_LINESETUPTRANSFER_PARAMS 	= 0x00000120,
        TSPI_LINESWAPHOLD 		    = 0x00000049,	        //49h
        TSPI_LINESWAPHOLD_PARAMS     = 0x00000010,
        TSPI_LINEUNHOLD 		    = 0x0000004A,	        //4Ah
        TSPI_LINEUNHOLD_PARAMS       = 0x00000008,
        TSPI_LINEUNPARK 		    = 0x0000004B,           //4Bh
        /// <summary>
        /// Last pair: identifiers stop at 4Bh, so a masked index above 0x4B has no name here.
        /// </summary>
        TSPI_LINEUNPARK_PARAMS       = 0x00000114
    }
    #endregion
}
