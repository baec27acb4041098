namespace sydaNia.Mobile {
  using System;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Windows.Forms;
  using MobileLib;
  using InTheHand.Windows.Forms;
  using Microsoft.WindowsCE.Forms;
  using sydaNia.MobileLib.Win32;

  /// <summary>
  /// Event-Handler für die Ausnahmebehandlung
  /// </summary>
  internal sealed class App {

    #region Member-Vars

    /// <summary>
    /// Ausnahme
    /// </summary>
    private static Exception Exception = null;

    /// <summary>
    /// Instanz dieser Klasse
    /// </summary>
    internal static readonly App Instance = new App();

    internal static frmSplash splash = null;

    /// <summary>
    /// Datenmanager
    /// </summary>
    private static Mobile.Data.DataManager m_DM = null;

    /// <summary>
    /// currently focused medie owner
    /// </summary>
    private static MediaOwnerInfo m_curMediaOwnerInfo = null;


    private string m_lastError = null;
    private string m_myappdatapath = null;
    private static string m_pdaid = null;
    private static PRPEditionTypes m_PRP_Edition = PRPEditionTypes._Unknown;
    private static int m_PRP_EditionIndex = -1;

    /// <summary>
    /// Debug on?
    /// </summary>
    private static bool m_debugOn = false;
    private int m_debugLevel = -1;
    private int m_cl_rowview = -1;
    private int m_cl_rowtemplate = -1;
    private static bool m_hires = false;
    private static bool m_preload = false;
    private static bool m_appclosed = false;
    /// <summary>
    /// Fensteranzeige-Status
    /// </summary>
    private static bool m_isActive = false;
    /// <summary>
    /// Low- oder Hires-Modus? VGA
    /// </summary>
    private static int m_scalefactor = 1;
    private static int m_handle = -1;
    private static ScreenOrientation m_scrOrient = ScreenOrientation.Angle0;
    private static OptionBitField m_BitOptions = null;
    #endregion

    [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
    public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);

    private App() { }

    /// <summary>
    /// Debug-Version?
    /// </summary>
    public bool DebugBuild
    {
      get
      {
#if DEBUG
        return true;
#else
        return false;
#endif
      }
    }
    #region Main, SplashScreen, BaseForm, Call/Close

    /// <summary>
    /// Haupteinsprungpunkt der Anwendung.
    /// </summary>
    [MTAThread]
    private static void Main() {
      IntPtr nPipe = IntPtr.Zero;
      try {
        // 
        // Schauen, ob Prog schon läuft
        // 
        nPipe = PInvoke.CreateEvent(IntPtr.Zero, false, false, "sydaNiaPP_EVENT");
        if (Marshal.GetLastWin32Error() != 0) {
          // searching for own window process
          IntPtr hwndApp = PInvoke.FindWindow(null, "frmMain");

          if (hwndApp != IntPtr.Zero) {
            // The wanted window was found
            DebugLog.Instance.DEBUG3("Prog already started...");
            PInvoke.SetForegroundWindow(hwndApp);
          }

          return;
        }

        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

        #region INIT - APP

        HiResMode = Static.IsHighDpi;

        string exepath = Instance.EXEPath = InTheHand.Windows.Forms.ApplicationHelper.ExecutablePath;
        CurScreenOrientation = SystemSettings.ScreenOrientation;

        m_preload = Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "PreloadPages").CompareTo("1") == 0;

        // 
        // Abfrage, ob SI-Sync noch nicht abgeschlossen ist!
        // 
        while (SyncInProgress)
        {
          DialogResult dlgAbort = MessageBox.Show("Die Synchronisation wurde noch nicht abgeschlossen oder unterbrochen!\r\nBitte warten Sie bis der Vorgang abgeschlossen wurde.",
                                                  ProductName, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);

          switch (dlgAbort)
          {
            case DialogResult.Abort:
              return;
            case DialogResult.Ignore:
              SyncInProgress = false;
              break;
          }
        }

        // 
        // Wenn keine Edition gesetzt ist, Programm nicht starten
        // 
        if (Global.CheckPRPEdition() == false)
        {
          return;
        }
        #endregion
        #region LOG

        // 
        // Debug-Informationen nach Wunsch
        // 
        if (Instance.DebugLevel > 0)
        {
          m_debugOn = true;
          DebugLog.Instance.BeginLog((Path.Combine(Path.GetDirectoryName(exepath),
                                                   (Path.GetFileNameWithoutExtension(exepath) + "PPC.txt"))),
                                     Instance.DebugLevel, ApplicationHelper.CompanyName, ProductName, ProductVersion,
                                     true, true);
          DebugLog.Instance.DEBUG1("StartMain...");
        }
        #endregion

        // 
        // Splash-Screen anzeigen
        // 
        new Thread(new ThreadStart(StartSplash))
          {
            Priority = ThreadPriority.AboveNormal,
            // The splash ends with the program, also when the program exits before its close arrives.
            IsBackground = true
          }.Start();

        do
        {
          Thread.Sleep(50);
          Application.DoEvents();
        } while (splash == null || !splash.splashReady);

        splash.UIThreadInvoke(splash.IncrementStatusLoadPoint);		// 1.split
        // 
        // CurrentOwner - Verwaltung 
        // 
        splash.UIThreadInvoke(splash.IncrementStatusLoadPoint);		// 2.split
        m_curMediaOwnerInfo = new MediaOwnerInfo();
        m_curMediaOwnerInfo.MediaOwnerIDChanged += new EventHandler(m_curMediaOwnerInfo_MediaOwnerIDChanged);

        #region Main-Start

        Application.Run(new frmMain());

        #endregion
      }
      catch (Exception ex)
      {
        // 
        // An exception has occoured. Show the exception on separate therad with STA.
        // 
        Exception = ex;
        Thread ThreadST = new Thread(new ThreadStart(CurrentDomain_UnhandledException));
        ThreadST.Start();
        ThreadST.Join();
      }
      finally
      {
        try
        {
          // 
          // Handlewert in der Registry löschen, da das Prog ja beendet ist,
          // somit kann auch ein neuer Start erfolgen.
          // 
          ResetHandle();
          DebugLog.Instance.EndLog();
          // Copy away the LogFile
          try
          {
            if (DebugLog.Instance.ExceptionsOccured && File.Exists(DebugLog.Instance.InstanceFileName))
            {
              File.Copy(DebugLog.Instance.InstanceFileName,
                        String.Format("{0}_{1:yyyy-MM-ddTHH-mm-ss}.txt",
                                      Path.Combine(Instance.AppPath, @"LogFile"), DateTime.Now), true);
            }
          }
          catch { }
        }
        catch { }
        finally
        {
          if (nPipe != IntPtr.Zero)
            PInvoke.CloseHandle(nPipe);
        }
      }
    }

    private static void CurrentDomain_UnhandledException()
    {
      CurrentDomain_UnhandledException(null, new UnhandledExceptionEventArgs(Exception, true));
    }

    private static void CurrentDomain_UnhandledException(Object sender, UnhandledExceptionEventArgs e)
    {
      Exception ex = e.ExceptionObject as Exception;

      if (ex != null)
      {
        DebugLog.Instance.REPORT(ex);

        Global.ShowMessageOld("Unbehandelte Ausnahme:\r\n" + ex.Message, MessageBoxIcon.Exclamation);
      }
    }

    /// <summary>
    /// Startet den Splash-Screen dieser Anwendung.
    /// </summary>
    public static void StartSplash() {            
      splash = new frmSplash();  
      Application.Run(splash);
    }

    #region SplashScreen

    /// <summary>
    /// aktualisiert die Ladeleiste im Splash.
    /// </summary>
    public static void UpdateSplashLoad() {

      if (splash == null)
        return;

      splash.UIThreadInvoke(splash.IncrementStatusLoadPoint);
    }

    /// <summary>
    /// Schliesst den SplashScreen.
    /// </summary>
    public static void CloseSplash() {
      if (splash == null)
        return;

      try {
        // Start the closing of splash screen in separate thread (because else it will wait for 
        // main screen to close before nearing...
        Thread ThreadStartClose = new Thread(new ThreadStart(CloseSplashTask));
        ThreadStartClose.IsBackground = true;
        ThreadStartClose.Priority = ThreadPriority.BelowNormal;
        ThreadStartClose.Start();
      }
      catch (Exception) { }
    }

    private static void CloseSplashTask() {

      if (splash == null)
        return;

      splash.Invoke(new EventHandler(splash.KillMe));
      splash.Dispose();
      splash = null;
    }
    #endregion

    #endregion

    #region Properties

    #region Paths, Exe, Apps

    /// <summary>
    /// Applikations-Pfad.
    /// </summary>
    public string AppPath
    {
      get { return InTheHand.Windows.Forms.ApplicationHelper.StartupPath; }
    }

    /// <summary>
    /// Applikations-Daten-Pfad.
    /// </summary>
    public string AppDataPath
    {
      get
      {
        if (m_myappdatapath == null)
          m_myappdatapath = Instance.DATAPath;
        return m_myappdatapath;
      }
      set { m_myappdatapath = value; }
    }


    /// <summary>
    /// Produktname
    /// </summary>
    public static string ProductName
    {
      get { return InTheHand.Windows.Forms.ApplicationHelper.ProductName; }
    }
    /// <summary>
    /// Produktversion
    /// </summary>
    public static string ProductVersion
    {
      get { return InTheHand.Windows.Forms.ApplicationHelper.ProductVersion; }
    }

    /// <summary>
    /// Assembly-Info: sprechende Version (sehr kurz)
    /// </summary>
    public string AssemblyVersionVeryShort
    {
      get
      {
        Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        return string.Format("v{0}.{1}", ver.Major, ver.Minor);
      }
    }
    /// <summary>
    /// Assembly-Info: sprechende Version (kurz)
    /// </summary>
    public string AssemblyVersionShort
    {
      get
      {
        Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        return string.Format("Version {0}.{1}", ver.Major, ver.Minor);
      }
    }

    /// <summary>
    /// Assembly-Info: sprechende Version (mittel)
    /// </summary>
    public string AssemblyVersionMid
    {
      get
      {
        Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        return string.Format("Version {0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
      }
    }

    /// <summary>
    /// Assembly-Info: sprechende Version (lang)
    /// </summary>
    public string AssemblyVersionLong
    {
      get
      {
        Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        return string.Format("{0}.{1}.{2}.{3}", ver.Major, ver.Minor, ver.Build, ver.Revision);
      }
    }


    /// <summary>
    /// Gibt an welcher Kunden-Besitzer gerade im Fokus hat (und damit die Medien anzeigen will)
    /// </summary>
    public MediaOwnerInfo CurrentMediaOwnerInfo
    {
      get { return m_curMediaOwnerInfo; }
      set
      {
        if (m_curMediaOwnerInfo != value)
        {
          m_curMediaOwnerInfo = value;
          OnMediaOwnerInfoChanged(m_curMediaOwnerInfo);
        }
      }
    }

    /// <summary>
    /// Der letzte Fehler als String
    /// </summary>
    public string LastError
    {
      get
      {
        if (m_lastError == null || m_lastError.Length == 0)
          return "Unbekannter Fehler!";
        else
          return m_lastError;
      }
      set { m_lastError = value; }
    }

    public string LastVisitedPlaceID { get; set; }

    public string LastVisitedSystemID { get; set; }

    public string LastUsedExecuterID { get; set; }

    #region Pfade und EXE´s updaten
    /// <summary>
    /// Der Pfad der Exe
    /// </summary>
    public string EXEPath
    {
      get
      {
        return Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "ExePath");
      }
      set
      {
        Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "ExePath", value);
        Global.SetPRPMLBRegistrySetting(value);
      }
    }

    /// <summary>
    /// Der Exe-Datenpfad
    /// </summary>
    public string DATAPath
    {
      get
      {
        return Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "DataPath");
      }
      set
      {
        Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "DataPath", value);
        m_myappdatapath = value;
      }
    }

    /// <summary>
    /// manuell gesetzte Pfad zur Kamera-Exe
    /// </summary>
    public string ManualCamAppPath
    {
      set
      {
        Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "CamAppPath", value);
      }
      get
      {
        return Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "CamAppPath");
      }
    }


    #endregion

    /// <summary>
    /// PocketPC-ID welche im Registry-Setting im Setup-Programm gesetzt wurde (und jeder PocketPC
    /// hat eine andere ID).
    /// </summary>
    public string PDA_ID
    {
      get
      {
        if (m_pdaid == null)
        {
          string strPPCID = Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "CEDevice_ID");

          if (strPPCID.Length == 0)
            m_pdaid = "P00";
          else
            m_pdaid = String.Format("P{0:00}", Utility.GetINTFromString(strPPCID, 0));
        }
        return m_pdaid;
      }
    }

    /// <summary>
    /// Verwendete Edition der letzten SI. Always up-to-date!
    /// </summary>
    public static int PRP_EditionIndex
    {
      get
      {
        if (m_PRP_EditionIndex == -1)
        {
          string indexstr = Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "PPC_Edition");
          m_PRP_EditionIndex = Utility.GetINTFromString(indexstr, 0);
        }

        return m_PRP_EditionIndex;
      }
    }

    /// <summary>
    /// für Synchro mit Registry
    /// </summary>
    public static PRPEditionTypes PRP_Edition
    {
      get
      {
        /* the retrieved values do not map to the old style numbering,
         * so they have to be checked, interpreted and remapped
         * */
        if (m_PRP_Edition == PRPEditionTypes._Unknown)
        {
          // 
          // assume ppc-lite as default
          // 
          if (m_PRP_EditionIndex == 0)
          {
            m_PRP_Edition = PRPEditionTypes.Standard;
          }
          else if (m_PRP_EditionIndex >= (int)PRPEditionTypes.Enterprise)
          {
            m_PRP_Edition = PRPEditionTypes.Enterprise;
          }
          else
          {
            m_PRP_Edition = (PRPEditionTypes)m_PRP_EditionIndex;
          }
        }

        return m_PRP_Edition;
      }
    }

    /// <summary>
    /// Stand-Datum der letzten SI
    /// </summary>
    public static DateTime PRP_System
    {
      get
      {
        // 
        // Fehler bei der Conversion wird als leeres Datum (In-Order-Archieve) behandelt
        // 
        try
        {
          string dat = Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "PPC_System");
          return (dat.Length == 0) ? DateTime.MinValue : DateTime.FromOADate(double.Parse(dat));
        }
        catch
        {
          return DateTime.MinValue;	
        }
      }
      set { Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "PPC_System", value.ToOADate().ToString()); }
    }

    /// <summary>
    /// aktueller Versionsstand
    /// </summary>
    public static string PRP_Version25
    {
      get { return Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "PPC_Version25"); }
      set { Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "PPC_Version25", value); }
    }

    #endregion

    #region Neuanzeige, HomeScreen, HintButton


    /// <summary>
    /// Setzt/prüft ob das Programm zuletzt upgedated wurde, und daher ev. ein Infotext beinhaltet werden muss.
    /// </summary>
    public bool FirstStartAfterInstall
    {
      get { return GetBoolOption(OptionBitField.BitOption.FirstStart); }
      set { SetBoolOption(OptionBitField.BitOption.FirstStart, value); }
    }

    /// <summary>
    /// Tooltips im HomeScreen anzeigen?
    /// </summary>
    public bool ShowHints
    {
      get { return GetBoolOption(OptionBitField.BitOption.ShowHints); }
      set { SetBoolOption(OptionBitField.BitOption.ShowHints, value); }
    }

    /// <summary>
    /// Soll der Kameraprozess nach dem Rückspeichern des Bildes geschlossen werden?
    /// </summary>
    public bool CloseCamOnExit
    {
      get { return GetBoolOption(OptionBitField.BitOption.CloseCamOnExit); }
      set { SetBoolOption(OptionBitField.BitOption.CloseCamOnExit, value); }
    }

    #endregion

    #region Registry Settings

    /// <summary>
    /// GERÄTE: Tastatur automatisch einblenden.
    /// </summary>
    public bool AutoShowSIP
    {
      get { return GetBoolOption(OptionBitField.BitOption.AutoShowSIP); }
      set { SetBoolOption(OptionBitField.BitOption.AutoShowSIP, value); }
    }

    /// <summary>
    /// GERÄTE: Hochkant erzwingen: Standard = FALSE 
    /// </summary>
    public bool ForcePortraitMode
    {
      get { return GetBoolOption(OptionBitField.BitOption.ForcePortraitMode); }
      set { SetBoolOption(OptionBitField.BitOption.ForcePortraitMode, value); }
    }

    /// <summary>
    /// GERÄTE: „Bild wird gespeichert“-Dialog beim Medienabgleich mit FTP: Standard = FALSE
    /// </summary>
    public bool ShowMediaTrackDialog
    {
      get { return GetBoolOption(OptionBitField.BitOption.ShowMediaTrackDialog); }
      set { SetBoolOption(OptionBitField.BitOption.ShowMediaTrackDialog, value); }
    }

    #region Multimedia

    /// <summary>
    /// MULTIMEDIA : Klickgeräusch aktivieren/deaktivieren
    /// </summary>
    public bool ClickTone
    {
      get { return GetBoolOption(OptionBitField.BitOption.ClickTone); }
      set { SetBoolOption(OptionBitField.BitOption.ClickTone, value); }
    }

    /// <summary>
    /// smaXt/PPC : Fotoaufnahme aktivieren/deaktivieren
    /// </summary>
    public bool MultiMediaCapture
    {
      get { return GetBoolOption(OptionBitField.BitOption.MultiMediaCapture); }
      set { SetBoolOption(OptionBitField.BitOption.MultiMediaCapture, value); }
    }
    /// <summary>
    /// Standortauswahl im MediaManager anzeigen? Standardmäßig anzeigen =TRUE
    /// </summary>
    public bool AlwaysPlaceSelect
    {
      get { return GetBoolOption(OptionBitField.BitOption.AlwaysPlaceSelect); }
      set { SetBoolOption(OptionBitField.BitOption.AlwaysPlaceSelect, value); }
    }
    #endregion

    #region KUNDEN-Screen
    /// <summary>
    /// KUNDEN: Wetteranzeige: Standard = TRUE
    /// </summary>
    public bool ShowWeather
    {
      get { return GetBoolOption(OptionBitField.BitOption.ShowWeather); }
      set { SetBoolOption(OptionBitField.BitOption.ShowWeather, value); }
    }

    /// <summary>
    /// KUNDEN: Besitzeranzeige (d.h. verwendet der Kunde den Auf-Zu-Schalter?): Standard = TRUE
    /// </summary>
    public bool ShowMembers
    {
      get { return GetBoolOption(OptionBitField.BitOption.ShowMember); }
      set { SetBoolOption(OptionBitField.BitOption.ShowMember, value); }
    }


    /// <summary>
    /// KUNDEN: Geschäftsprozessbutton: Standard = TRUE 
    /// </summary>
    public bool ShowProcesses
    {
      get { return GetBoolOption(OptionBitField.BitOption.ShowProcess); }
      set { SetBoolOption(OptionBitField.BitOption.ShowProcess, value); }
    }


    /// <summary>
    /// KUNDEN: Geschäftsbeziehungsbutton: Standard = TRUE 
    /// </summary>
    public bool ShowCompanies
    {
      get { return GetBoolOption(OptionBitField.BitOption.ShowCompany); }
      set { SetBoolOption(OptionBitField.BitOption.ShowCompany, value); }
    }

    /// <summary>
    /// KUNDEN: Spezielle Berichtanzeige: Standard = TRUE
    /// </summary>
    public bool ShowReports
    {
      get { return GetBoolOption(OptionBitField.BitOption.ShowReport); }
      set { SetBoolOption(OptionBitField.BitOption.ShowReport, value); }
    }


    #endregion

    #endregion

    #region Debugging, TableView ROW Settings

    /// <summary>
    /// Debug-Level
    /// </summary>
    public int DebugLevel
    {
      get
      {
        if (m_debugLevel == -1)
        {
          string dlevel = Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "DebugLevel");

          if (dlevel.Length == 0)
            return DebugLevel = 0;
          else
            m_debugLevel = Utility.GetINTFromString(dlevel, 0);
        }
        return m_debugLevel;
      }
      set
      {
        if (m_debugLevel != value)
        {
          m_debugLevel = value;
          Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "DebugLevel", value);
        }
        m_debugOn = (m_debugLevel > 0);
      }
    }

    /// <summary>
    /// aktuelle Ansichtseinstellung für Zeilenaufbau
    /// </summary>
    public int CL_RowView
    {
      get
      {
        if (m_cl_rowview == -1)
        {
          string viewpos = Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "CL_View");

          if (viewpos.Length == 0)
            return CL_RowView = 1;
          else
            m_cl_rowview = Utility.GetINTFromString(viewpos, 1);
        }
        return m_cl_rowview;
      }
      set
      {
        if (m_cl_rowview != value)
        {
          m_cl_rowview = value;
          Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "CL_View", value);
        }
      }
    }

    /// <summary>
    /// aktuelle Template Setting für Zeilenaufbau
    /// </summary>
    public int CL_RowTemplate
    {
      get
      {
        if (m_cl_rowtemplate == -1)
        {
          string rowtemplatepos = Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "CL_Template");

          if (rowtemplatepos.Length == 0)
            return CL_RowTemplate = 2;
          else
            m_cl_rowtemplate = Utility.GetINTFromString(rowtemplatepos, 2);
        }
        return m_cl_rowtemplate;
      }
      set
      {
        if (m_cl_rowtemplate != value)
        {
          m_cl_rowtemplate = value;
          Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "CL_Template", value);
        }
      }
    }

    /// <summary>
    /// Application Handle welches durch die Prozesse selbstständig schaltbar ist
    /// </summary>
    public static int ApplicationHandle
    {
      get { return m_handle; }
    }

    public static bool ApplicationCloseRequest
    {
      get { return m_appclosed; }
      set { m_appclosed = value; }
    }

    #endregion

    #region Debug, Hiresmode

    /// <summary>
    /// Gibt an ob die Debugging-Modus on ist
    /// </summary>
    public static bool DebugModeOn
    {
      get { return m_debugOn; }
    }

    /// <summary>
    /// Gibt an ob der HiresMode On ist.
    /// </summary>
    public static bool HiResMode
    {
      get { return m_hires; }
      set 
      { 
        m_hires = value;
        m_scalefactor = (m_hires) ? 2 : 1;
      }
    }

    /// <summary>
    /// Gibt an ob das Fenster gerade aktiv angezeigt wird
    /// </summary>
    public static bool IsActiveApplication
    {
      get { return m_isActive; }
      set { m_isActive = value; }
    }

    public static int VGAScaleFactor
    {
      get { return m_scalefactor; }
    }

    public static ScreenOrientation CurScreenOrientation
    {
      get { return m_scrOrient; }
      set { m_scrOrient = value; }
    }

    public static OptionBitField BoolOptions
    {
      get { return m_BitOptions; }
      set { m_BitOptions = value; }
    }

    #endregion

    #region LT/SmaXT/VL Software

    /// <summary>
    /// Gibt ob eine Übertragung in Arbeit ist
    /// </summary>
    public static bool SyncInProgress
    {
      get { return Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, "SyncState").CompareTo("1") == 0; }
      set { Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "SyncState", (value ? 1 : 0)); }
    }

    /// <summary>
    /// Gibt ob PreLoading bzw. PostLoading der MainPages verboten wird
    /// </summary>
    public static bool PreloadPages
    {
      get { return m_preload; }
    }

    #endregion

    #endregion

    #region Datenmanager

    /// <summary>
    /// Datenmanager.
    /// </summary>
    public Data.DataManager DataMan
    {
      get { return m_DM; }
      set { m_DM = value; }
    }


    #endregion

    #region Boolsche Optionen

    /// <summary>
    /// Gibt ob mehrere bzw. eine der setOn-Optionen aktiv sind
    /// </summary>
    public bool GetBoolOption(OptionBitField.BitOption abBitOption)
    {

      try
      {
        if (m_BitOptions == null)
        {
          m_BitOptions = new OptionBitField();
          m_BitOptions.Mask = Global.GetBitOptionMaskFromRegistry();
        }

        return m_BitOptions.AnyOn(abBitOption);
      }
      catch (Exception ex)
      {
        DebugLog.Instance.REPORT(ex);
      }
      return false;
    }

    /// <summary>
    /// Enabled/Disabled key
    /// </summary>
    public bool GetBoolOption(string aRegKeyValue, bool setOn)
    {

      try
      {
        return (Global.GetPRPRegistrySetting(RegPathTypes.LocalMachine, aRegKeyValue).CompareTo("1") == 0);
      }
      catch (Exception ex)
      {
        DebugLog.Instance.REPORT(ex);
      }

      return false;
    }

    /// <summary>
    /// Speichert eine einzelne Boolsche Option in der Registry.
    /// </summary>
    /// <param name="aRegKeyValue"></param>
    /// <param name="setOn"></param>
    /// <returns></returns>
    public bool SetBoolOption(string aRegKeyValue, bool setOn)
    {
      try
      {
        return Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, aRegKeyValue, (setOn ? 1 : 0));
      }
      catch (Exception ex)
      {
        DebugLog.Instance.REPORT(ex);
      }
      return false;
    }

    /// <summary>
    /// Setzt eine einzelne Boolsche Option, ohne sie zu speichern
    /// </summary>
    /// <param name="abBitOption"></param>
    /// <param name="setOn"></param>
    /// <returns></returns>
    public bool SetBoolOption(OptionBitField.BitOption abBitOption, bool setOn)
    {
      try
      {
        if (m_BitOptions == null)
        {
          m_BitOptions = new OptionBitField();
          m_BitOptions.Mask = Global.GetBitOptionMaskFromRegistry();
        }

        if (setOn)
          m_BitOptions.SetOn(abBitOption);
        else
          m_BitOptions.SetOff(abBitOption);

        return true;
      }
      catch (Exception ex)
      {
        DebugLog.Instance.REPORT(ex);
      }

      return false;
    }

    /// <summary>
    /// Speichert Boolschen Options-Bitmaske
    /// </summary>
    public bool SaveBitOptions()
    {
      return Global.SaveBitOptionsMaskToRegistry(m_BitOptions);
    }
    #endregion

    static void m_curMediaOwnerInfo_MediaOwnerIDChanged(object sender, EventArgs e)
    {
      OnMediaOwnerInfoChanged(m_curMediaOwnerInfo);
    }


    #region EVENTHANDLING

    /// <summary>
    /// MediaOwner geändert (für Medien-Fokus auf Ansichten)
    /// </summary>
    public static event OwnerInfoChangeEventHandler MediaOwnerInfoChanged;

    private static void OnMediaOwnerInfoChanged(MediaOwnerInfo aInfo)
    {
      if (MediaOwnerInfoChanged != null)
        MediaOwnerInfoChanged(aInfo);
    }
    #endregion

    #region SetHandle

    public static void SetHandle(int val)
    {
      if (val != m_handle)
      {
        Global.SetPRPRegistrySetting(RegPathTypes.LocalMachine, "Handle", val);
        m_handle = val;
      }
    }

    public static void ResetHandle()
    {
      SetHandle(0);
    }
    #endregion
  }
}
