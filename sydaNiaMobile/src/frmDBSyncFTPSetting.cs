/*
 * Edits the FTP connection settings of the DBInfoItem passed in through DBInfo, which the caller
 * must set before calling ShowFTPSettingDialog. That method loads the values into the detail view,
 * clears every item's Tag, registers the text-box items, disables the accept button and shows the
 * form modally. While the user edits, ItemValidating sets or clears per-item error messages, and
 * ItemChanged tags items that changed without error and enables accept. On accept,
 * GetCurrentErrors rechecks every item, and SetDBInfos then copies only the tagged items back into
 * DBInfo if the view reports itself dirty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using sydaNia.MobileLib;

namespace sydaNia.Mobile
{
    public partial class frmDBSyncFTPSetting : sydaNia.MobileLib.Controls.BaseForm
    {
        /// <summary>
        /// Stays false unless an accepted save copies the view's IsDirty into it.
        /// ShowFTPSettingDialog returns it, so cancelling or a failed load returns false.
        /// </summary>
        private bool m_bDirty = false;

        /// <summary>
        /// A null value makes LoadDBInfos and SetDBInfos return false, so the dialog is never
        /// shown.
        /// </summary>
        public MobileLib.BusinessObjects.DBInfoItem DBInfo { get; set; }    // aktuelle DB, welche für die Bearbeitung über die Mainform reinkommt

        #region Construction

        public frmDBSyncFTPSetting()
        {
            InitializeComponent();

            // Spezialled absetups für den Dialog die im Designer nicht möglich sind
            Resco.Controls.DetailView.Item ri = dvExDBSet.Items["Mode"];
            // Builds a radio-button item from the designer's Mode item. Option index 0 is Aktiv
            // and 1 is Passiv, which is the mapping LoadDBInfos and SetDBInfos use.
            MobileLib.RescoEx.ItemRadioButton ir = new MobileLib.RescoEx.ItemRadioButton(ri);
            ir.Options = new string[] { "Aktiv", "Passiv" };
            ir.OptionsPerLine = 2;
            // Replaces the item under the same name, so every later lookup of "Mode" gets the
            // radio item.
            dvExDBSet.Items["Mode"] = ir;
        }

        private void frmDBSyncSetting_Load(object sender, EventArgs e)
        {
            // DetailView Events registrieren
            dvExDBSet.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(dvExDBSet_ItemGotFocus);
            dvExDBSet.ItemLostFocus += new Resco.Controls.DetailView.ItemEventHandler(dvExDBSet_ItemLostFocus);
            dvExDBSet.ItemLabelClick += new Resco.Controls.DetailView.ItemEventHandler(dvExDBSet_ItemLabelClick);
            dvExDBSet.ItemValidating += new Resco.Controls.DetailView.ItemValidatingEventHandler(dvExDBSet_ItemValidating);
            dvExDBSet.ItemChanged += new Resco.Controls.DetailView.ItemEventHandler(dvExDBSet_ItemChanged);
            WaitCursor.Show(false);
        }
        #endregion

        #region Form Handling
        public bool ShowFTPSettingDialog()
        {
            try
            {
                // A load failure only shows a warning and skips ShowDialog, so the method returns
                // the false set at construction.
                if (!LoadDBInfos())
                {
                    MsgBox.ShowWarning("Einstellungen können nicht geladen werden.");
                }
                else
                {
                    // Only ItemTextBox items are registered, so the Mode radio item and the plain
                    // Description and separator items are left out.
                    foreach (Resco.Controls.DetailView.Item item in dvExDBSet.Items)
                    {
                        if (item is Resco.Controls.DetailView.ItemTextBox)
                            base.RegisterInputControl(item);
                    }
                    // Accept stays disabled until ItemChanged sees an edit without an error
                    // message.
                    EnableDisableFooterButton(FooterButton.Left, false);
                    m_bDirty = false;
                    this.ShowDialog();
                }
            }
            catch (Exception errExc)
            {
                // After an exception the current m_bDirty value is still returned.
                Global.HandleError(this, errExc, "ShowFTPSettingDialog()", "Fehler beim Anzeigen des Dialogs!");
            }
            return m_bDirty;
        }

        protected override void OnFooterButton(FooterButton button)
        {
            if (button == FooterButton.Right)
            {
                // Cancel closes the dialog without touching DBInfo, so m_bDirty stays false.
                DialogResult = DialogResult.Cancel; return;
            }
            else if (button == FooterButton.Left)
            {
                // A null result means no item carries an error message.
                string strErrors = GetCurrentErrors();
                if (strErrors != null)
                {
                    MsgBox.ShowWarning("Folgende Angaben sind ungültig!\r\n" + strErrors);
                }
                else if (SetDBInfos())
                {
                    // This is reached only when SetDBInfos found a DBInfo. Otherwise the dialog
                    // stays open.
                    DialogResult = DialogResult.OK;
                }
            }
        }
        #endregion

        #region DetailView Events
        private void dvExDBSet_ItemGotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            e.item.LabelBackColor = Color.LightGray;
        }

        private void dvExDBSet_ItemLostFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            e.item.LabelBackColor = Color.Transparent;
        }

        private void dvExDBSet_ItemLabelClick(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            MobileLib.Win32.PInvoke.SipShowIM(0); // Soft Input Panel einblenden
        }

        private void dvExDBSet_ItemValidating(object sender, Resco.Controls.DetailView.ValidatingEventArgs e)
        {
            // Only these four items are checked by name. Edits to any other item are never
            // rejected here.
            switch (e.item.Name)
            {
                case "HostAddress":     // Hostname
                case "InDir":           // Input Verzeichnis
                case "OutDir":          // Output Verzeichnis
                    if (string.IsNullOrEmpty(e.NewText))
                        e.item.ErrorMessage = "Darf nicht leer sein!";
                    else
                        e.item.ErrorMessage = "";
                    break;
                case "HostPort":        // Port
                    // An empty port gets the same message as an out-of-range port.
                    if (string.IsNullOrEmpty(e.NewText)) e.item.ErrorMessage = "Port-Bereich ungültig! (0-65535)";
                    else
                    {
                        try
                        {
                            // A parsable number is kept as an int in NewValue for SetDBInfos. For
                            // example, "70000" parses but gets the range message, while "abc" or a
                            // number too large for int throws and the catch cancels the edit
                            // instead of setting a message.
                            e.NewValue = int.Parse(e.NewText);
                            if ((int)e.NewValue < 0 || (int)e.NewValue > 65535) e.item.ErrorMessage = "Port-Bereich ungültig! (0-65535)";
                            else e.item.ErrorMessage = "";
                        }
                        catch { e.Cancel = true; }
                    }
                    break;
            }
        }

        private void dvExDBSet_ItemChanged(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // An item with a pending error is neither tagged nor enables accept. Accept stays
            // enabled, though, once an earlier valid change has turned it on.
            if (!string.IsNullOrEmpty(e.item.ErrorMessage)) return;
            // Geänderte Daten merken für späteren Datenupdate
            e.item.Tag = true;
            // Erst wenn Daten verändert wurden darf der Save Footerbutton aktiv werden (nur wenn keine Fehler auf der DetailView vorhanden sind)
            EnableDisableFooterButton(FooterButton.Left, true);
        }
        #endregion

        #region Datenverarbeitung
        private bool LoadDBInfos()
        {
            if (DBInfo != null)
            {
                dvExDBSet.Items["Description"].Text = DBInfo.ToString();
                dvExDBSet.Items["HostAddress"].Text = DBInfo.HostAddress;
                dvExDBSet.Items["HostPort"].Text = DBInfo.HostFTPPort.ToString();
                dvExDBSet.Items["User"].Text = DBInfo.HostFTPUser;
                dvExDBSet.Items["Password"].Text = DBInfo.HostFTPPW;
                dvExDBSet.Items["StartDir"].Text = DBInfo.HostFTPStartDir;
                dvExDBSet.Items["InDir"].Text = DBInfo.HostFTPInDir;
                dvExDBSet.Items["OutDir"].Text = DBInfo.HostFTPOutDir;
                dvExDBSet.Items["HostMail"].Text = DBInfo.HostMail;
                // Active becomes index 0 and every other mode becomes 1, matching the option order
                // set in the constructor.
                dvExDBSet.Items["Mode"].Value = DBInfo.HostFTPMode == FTPModes.Active ? 0 : 1;
                // Alle Item Tags wieder auf NULL zurücksetzen
                foreach (Resco.Controls.DetailView.Item item in dvExDBSet.Items)
                    item.Tag = null;
                return true;
            }
            return false;
        }

        private bool SetDBInfos()
        {
            if (DBInfo != null)
            {
                // If the view is not dirty, nothing is written, yet the method still returns true
                // and the dialog closes with OK.
                m_bDirty = dvExDBSet.IsDirty;
                // Alle erfassten Parameter zurück in die DB-Info übernehme. (Alles NULL Behandelt)
                if (m_bDirty)
                {
                    // Each field is written back only when ItemChanged set its Tag, so untouched
                    // fields keep their DBInfo values even if others changed.
                    if (dvExDBSet.Items["HostAddress"].Tag != null)
                        DBInfo.HostAddress = Utility.CheckNullString(dvExDBSet.Items["HostAddress"].Text, null);
                    if (dvExDBSet.Items["HostPort"].Tag != null)
                        DBInfo.HostFTPPort = Utility.GetINTFromString(dvExDBSet.Items["HostPort"].Value.ToString(), 21);
                    if (dvExDBSet.Items["User"].Tag != null)
                        DBInfo.HostFTPUser = Utility.CheckNullString(dvExDBSet.Items["User"].Text, null);
                    if (dvExDBSet.Items["Password"].Tag != null)
                        DBInfo.HostFTPPW = Utility.CheckNullString(dvExDBSet.Items["Password"].Text, null);
                    if (dvExDBSet.Items["StartDir"].Tag != null)
                        DBInfo.HostFTPStartDir = Utility.CheckNullString(dvExDBSet.Items["StartDir"].Text, null);
                    if (dvExDBSet.Items["InDir"].Tag != null)
                        DBInfo.HostFTPInDir = Utility.CheckNullString(dvExDBSet.Items["InDir"].Text, null);
                    if (dvExDBSet.Items["OutDir"].Tag != null)
                        DBInfo.HostFTPOutDir = Utility.CheckNullString(dvExDBSet.Items["OutDir"].Text, null);
                    if (dvExDBSet.Items["HostMail"].Tag != null)
                        DBInfo.HostMail= Utility.CheckNullString(dvExDBSet.Items["HostMail"].Text, null);
                    // A non-Int32 value falls back to Passive. An int of 0 gives Active and any
                    // other int gives Passive.
                    if (dvExDBSet.Items["Mode"].Tag != null)
                        DBInfo.HostFTPMode = (dvExDBSet.Items["Mode"].Value is Int32) ? (((Int32)dvExDBSet.Items["Mode"].Value == 0) ? FTPModes.Active : FTPModes.Passive) : FTPModes.Passive;
                    // The modification time is stamped only when the dirty branch runs.
                    DBInfo.Modified(System.DateTime.Now);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// This catches required items that are empty but were never edited, so the validating
        /// handler never ran for them. It only adds a message when none is set and never clears
        /// one. The port range is not rechecked, so an unedited port such as 99999 passes.
        /// </summary>
        private void ValidateUncheckedItem(Resco.Controls.DetailView.Item aDVItem)
        {
            switch (aDVItem.Name)
            {
                case "HostAddress":     // Hostname
                case "InDir":           // Input Verzeichnis
                case "OutDir":          // Output Verzeichnis
                    if (string.IsNullOrEmpty(aDVItem.ErrorMessage) && string.IsNullOrEmpty(aDVItem.Text))
                        aDVItem.ErrorMessage = "Darf nicht leer sein!";
                    break;
                case "HostPort":        // Port
                    if (string.IsNullOrEmpty(aDVItem.ErrorMessage) && string.IsNullOrEmpty(aDVItem.Text))
                        aDVItem.ErrorMessage = "Port-Bereich ungültig! (0-65535)";
                    break;
            }
        }

        private string GetCurrentErrors()
        {
            // Starting from null keeps the result null when no item reports an error. C#
            // concatenation treats the null as empty on the first +=.
            string strError = null;
            // Alle Detailviews durchgehen um jeden einzelnen direkt nocheinmal anzusprechen (speziell die noch nicht geänderten Items können so bereits vorhandene ErrorMsg löschen/setzen)
            foreach (Resco.Controls.DetailView.Item item in dvExDBSet.Items)
            {
                // Running this before reading ErrorMessage lets an empty required item that was
                // never edited show up in the list.
                ValidateUncheckedItem(item);
                // Each error adds a line such as "[FTP-Server] - Darf nicht leer sein!", which
                // OnFooterButton shows under its warning header.
                if (!string.IsNullOrEmpty(item.ErrorMessage)) strError += string.Format("[{0}] - {1}\r\n", item.Label, item.ErrorMessage);
            }
            return strError;
        }
        #endregion
    }
}
