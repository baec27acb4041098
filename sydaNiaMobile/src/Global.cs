/*
 * Static helpers that the app's forms call for shared UI chores, registry settings, the trial
 * check, media folders, external device programs and error display. Most dialog helpers follow one
 * pattern: show the wait cursor, create and run a modal form, report any exception through
 * HandleError, and hide the wait cursor in finally. The helpers share state through App.Instance,
 * mainly DataMan (current project folder, protocol, contacts, media) and CurrentMediaOwnerInfo.
 * ShowContactInfo sets CurrentMediaOwnerInfo for the length of its dialog, and ShowMediaList reads
 * it for its header text. HandleError is the common sink that formats, logs and shows every
 * exception caught here.
 */
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Contacts;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using sydaNia.MobileLib.Win32;
using Resco.Controls.AdvancedList;
using Resco.Controls.ImageBox;
using Resco.Controls.OutlookControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Diagnostics;
using Resco.Controls.CommonControls;
using System.Windows.Forms;
using Microsoft.Win32;

namespace sydaNia.Mobile
{
    /// <summary>
    /// Globale Hilfsroutinen für die Anwendung
    /// </summary>
public static class Global
{
    #region Miscs
    #region Public
    public static ImageList ArrowImgList = null;
    /// <summary>
    /// Builds the arrow image list on first use and caches it in ArrowImgList, so later calls
    /// return the same instance. Index 0 holds the normal arrow and index 1 the selected one. In
    /// hi-res mode the image size is doubled from 6x10 to 12x20.
    /// </summary>
    public static ImageList GetArrowImageList()
    {
        if (ArrowImgList == null)
        {
            ArrowImgList = new ImageList();
            ArrowImgList.ImageSize = (App.HiResMode ? new Size(12, 20) : new Size(6, 10));
            ArrowImgList.Images.Add(ImageFactory.GetImage("arrow.png", true));
            ArrowImgList.Images.Add(ImageFactory.GetImage("arrow_sel.png", true));
        }
        return ArrowImgList;
    }
    /// <summary>
    /// Shared RGB tints held in mutable static fields, so any assignment changes them for every
    /// reader.
    /// </summary>
    public static Color BadStartColor = Color.FromArgb(230, 175, 175);
    public static Color BadStartColorLight = Color.FromArgb(230, 216, 216);
    public static Color BadFinishColorLight = Color.FromArgb(255, 185, 185);
    public static Color InfoColorLight = Color.FromArgb(185, 210, 237);

    /// <summary>
    /// Nachricht mit Icon kurz anzeigen
    /// </summary>
    public static void ShowHint(string msg, MessageBoxIcon msgIcon)
    {
        // The hint is shown only while the ShowHints setting is on; otherwise the call does
        // nothing.
        if (App.Instance.ShowHints)
        {
            ShowMessageOld(msg, msgIcon);
        }
    }
    /// <summary>
    /// Alte 'TaskDialog'-MessageBox anzeigen
    /// (oder <see cref="MsgBox.ShowMessage(string)"/>)
    /// </summary>
    public static void ShowMessageOld(string msg, MessageBoxIcon msgIcon)
    {
        // Hides the wait cursor first so it does not stay visible over the modal message box.
        WaitCursor.Show(false);
        MessageBox.Show(msg, App.ProductName, MessageBoxButtons.OK, msgIcon, MessageBoxDefaultButton.Button1);
    }


    public static void UpdateToolbarExImgButton(ExImageButton aBtn, bool aEnable)
    {
        aBtn.Enabled = aEnable;
    }

    public static void UpdateToolbarButton(Button aBtn, bool aInfoExist, bool aEnable)
    {
        // Existing info is marked by a CornflowerBlue background with white text; otherwise the
        // system control colors are restored, so the same button can be switched back and forth.
        if (aInfoExist)
        {
            aBtn.BackColor = Color.CornflowerBlue;
            aBtn.ForeColor = Color.White;
        }
        else
        {
            aBtn.BackColor = SystemColors.Control;
            aBtn.ForeColor = SystemColors.ControlText;
        }
        aBtn.Enabled = aEnable;
    }

    /// <summary>
    /// Same highlighting as the Button overload, but only the background changes; ForeColor is left
    /// as it is.
    /// </summary>
    public static void UpdateToolbarButton(ExImageButton aBtn, bool aInfoExist, bool aEnable)
    {
        if (aInfoExist)
        {
            aBtn.BackColor = Color.CornflowerBlue;
        }
        else
        {
            aBtn.BackColor = SystemColors.Control;
        }
        aBtn.Enabled = aEnable;
    }

    #endregion
    #region Internal

    #region CreateObjects
    /// <summary>
    /// Replaces the caller's variable through ref with a new, hidden date-time picker. In hi-res
    /// mode it is scaled 2x before the properties are set. If an exception occurs, it is reported
    /// through HandleError and the variable may already hold the partly set up control.
    /// </summary>
    public static void CreateOutlookDTPicker(ref OutlookDateTimePickerEx aOutlookDateTimePicker)
    {
        WaitCursor.Show(true);
        try
        {
            aOutlookDateTimePicker = new OutlookDateTimePickerEx();
            ((aOutlookDateTimePicker)).SuspendLayout();

            if (App.HiResMode) { aOutlookDateTimePicker.Scale(new SizeF(2, 2)); };

            aOutlookDateTimePicker.BackColor = SystemColors.Window;
            aOutlookDateTimePicker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            aOutlookDateTimePicker.CalendarTitleVistaStyle = true;
            aOutlookDateTimePicker.Format = Resco.Controls.OutlookControls.DateTimePickerFormat.DateTime;
            aOutlookDateTimePicker.NoneText = "Ohne";
            aOutlookDateTimePicker.ShowNone = true;
            aOutlookDateTimePicker.ShowWeekNumbers = true;
            aOutlookDateTimePicker.TabStop = false;
            aOutlookDateTimePicker.TodayText = "Heute:";
            aOutlookDateTimePicker.Visible = false;

            ((aOutlookDateTimePicker)).ResumeLayout(false);
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "InitOutlDTPicker()", "Fehler beim Initialisieren des Kalender-Controls!");
        }
        finally
        {
            WaitCursor.Show(false);
        }
    }
    #endregion
    #region Protocol&Source Lookup
    /// <summary>
    /// Gibt notfalls die ProtokollID anhand des MediaOwnerType, liefert oder null 
    /// </summary>
    public static string Get_ProtocolIDByMediaOwnerType(MediaOwnerTypes aMediaOwnerType)
    {
        // Media of owner type mpj_ belong to no protocol and yield null. Every other owner type
        // yields the DataMan's current protocol ID.
        switch (aMediaOwnerType)
        {
            case MediaOwnerTypes.mpj_:
                return null;
            default:
                return App.Instance.DataMan.CurrentProtocolID;
        }
    }

    #endregion
    #region AdvancedListExt
    public static void SetRowData(Row aRow, RowDataAction aRowDataAction)
    {
        // Writes the action's data into the row cell at the action's column index.
        aRow[aRowDataAction.CellIndex] = aRowDataAction.CellData;
    }
    #endregion
    #region DateTixtTextLables
    public static string Get_FormattedDateTime(DateTime aDT, DateTimeLabelFormats aDateTimeLabelFormat)
    {
        // DateTime.MinValue means "no date" and, like any format not handled by the switch,
        // results in "-". The "t" specifier is the current culture's short time pattern.
        if (aDT != DateTime.MinValue)
        {
            switch (aDateTimeLabelFormat)
            {
                case DateTimeLabelFormats.ShortWithDay:
                    return Utility.GetShortDateStringWithDay(aDT);
                case DateTimeLabelFormats.ShortWithDayAndTime:
                    return string.Format("{0} {1:t}", Utility.GetShortDateStringWithDay(aDT), aDT);
                case DateTimeLabelFormats.Time:
                    return string.Format("{0:t}", aDT); ;
            }
        }
        return "-";
    }
    public static void Set_DateTimeLabel(ExLabelGDI aExLabelGDI, DateTimePickerInfo aDTLabelInfo, DateTimeLabelFormats aDateTimeLabelFormat)
    {
        // Tag is set in both branches, even to null, so Get_DateTimeFromLabel can read back what
        // was last assigned.
        if (aDTLabelInfo == null || aDTLabelInfo.DateTime == DateTime.MinValue)
        {
            aExLabelGDI.Text = "-";
            aExLabelGDI.Tag = aDTLabelInfo;
        }
        else
        {
            aExLabelGDI.Tag = aDTLabelInfo;
            aExLabelGDI.Text = Get_FormattedDateTime(aDTLabelInfo.DateTime, aDateTimeLabelFormat);
        }
    }
    public static bool Get_DateTimeFromLabel(ExLabelGDI aExLabelGDI, out DateTimePickerInfo dtLabelInfo)
    {
        // Returns true only when the Tag holds a DateTimePickerInfo with a real date. Otherwise
        // the out value is a fresh info set to MinValue, so callers never receive null.
        if (aExLabelGDI.Tag != null && aExLabelGDI.Tag is DateTimePickerInfo)
        {
            dtLabelInfo = (DateTimePickerInfo)aExLabelGDI.Tag;
            return (dtLabelInfo.DateTime != DateTime.MinValue);
        }
        dtLabelInfo = new DateTimePickerInfo();
        dtLabelInfo.DateTime = DateTime.MinValue;
        return false;
    }
    #endregion
    #region Registry
    public static string GetRegistryVersionString()
    {
        string[] verParts = App.ProductVersion.Split('.');
        int[] verPartsInt = new int[4];
        for (int i = 0; i < 4; i++)
        {
            verPartsInt[i] = Utility.GetINTPartFromString(verParts[i], 0);
        }
        return string.Format("{0:00}{1:00}{2:00}{3:00}", verPartsInt[0], verPartsInt[1], verPartsInt[2], verPartsInt[3]);
    }
    public static string GetMLBRegistrySetting(string aSubKey, string aKeyName)
    {
        // Reads the named value under the given HKLM subkey as a string. In debug mode both the
        // key name and the result are logged, and a null or empty result is logged as "[empty]".
        if (App.DebugModeOn)
        {
            DebugLog.Instance.DEBUG3("GetRegValue: " + aKeyName);
        }
        string value = Utility.GetRegistryValueAsString(Registry.LocalMachine, aSubKey, aKeyName);
        if (App.DebugModeOn)
        {
            DebugLog.Instance.DEBUG3("Value= " + (string.IsNullOrEmpty(value) ? "[empty]" : value));
        }
        return value;
    }
    public static bool SetPRPMLBRegistrySetting(object optionValue)
    {
        if (App.DebugModeOn)
        {
            DebugLog.Instance.DEBUG3("SetRegValue: " + "rentanor|sydaNia2" + " [" + optionValue + "]");
        }

        // Writes the value under a fixed HKLM key and value name. A failure is always logged and
        // returns false.
        if (!Utility.SetRegistryValue(Registry.LocalMachine, @"Software\zalvoRo", "rentanor|sydaNia2", optionValue))
        {
            DebugLog.Instance.REPORT("Der Wert konnte nicht gesetzt werden!");
            return false;
        }
        return true;
    }
    public static string GetPRPRegistrySetting(RegPathTypes aRegPathType, string aKeyName)
    {
        if (App.DebugModeOn)
        {
            DebugLog.Instance.DEBUG3("GetRegValue: " + aKeyName);
        }
        // RegPathTypes.CurrentUser selects HKCU. Any other value selects HKLM. The subkey is
        // fixed.
        string value = Utility.GetRegistryValueAsString(aRegPathType == RegPathTypes.CurrentUser ? Registry.CurrentUser : Registry.LocalMachine, @"Software\rentanor\pro-Report 2.0", aKeyName);
        if (App.DebugModeOn)
        {
            DebugLog.Instance.DEBUG3("Value= " + (string.IsNullOrEmpty(value) ? "[empty]" : value));
        }
        return value;
    }
    public static bool SetPRPRegistrySetting(RegPathTypes aRegPathType, string aKeyName, object optionValue)
    {
        if (App.DebugModeOn)
        {
            DebugLog.Instance.DEBUG3("SetRegValue: " + aKeyName + " [" + optionValue + "]");
        }
        // Same hive choice as GetPRPRegistrySetting. Unlike SetPRPMLBRegistrySetting, a failed
        // write is logged only in debug mode.
        if (!Utility.SetRegistryValue(aRegPathType == RegPathTypes.CurrentUser ? Registry.CurrentUser : Registry.LocalMachine, @"Software\rentanor\pro-Report 2.0", aKeyName, optionValue))
        {
            if (App.DebugModeOn) DebugLog.Instance.REPORT("Der Wert konnte nicht gesetzt werden!");
            return false;
        }
        return true;
    }
    public static ushort GetBitOptionMaskFromRegistry()
    {
        // Stays 0 when the key is missing or any step throws, so callers get an empty mask rather
        // than an exception.
        ushort optionMask = 0;
        RegistryKey regKey = null;

        try
        {
            regKey = Registry.CurrentUser.OpenSubKey(@"Software\rentanor\pro-Report 2.0");
            if (regKey != null)
            {
                // When the "Options" value is absent, the FillData bit option is returned. A
                // stored number above 65535 makes Convert.ToUInt16 throw OverflowException, which
                // the catch turns into 0.
                optionMask = Convert.ToUInt16(regKey.GetValue("Options", OptionBitField.BitOption.FillData));
            }
        }
        catch (Exception ex) { DebugLog.Instance.REPORT(ex); }
        finally
        {
            if (regKey != null) regKey.Close();
        }
        return optionMask;
    }
    public static bool SaveBitOptionsMaskToRegistry(OptionBitField aOptionBitField)
    {
        bool result = false;
        if (aOptionBitField == null) return result;

        RegistryKey regKey = null;

        try
        {
            // CreateSubKey opens the HKCU key or creates it if missing. The mask is stored as a
            // DWord under the same "Options" name that GetBitOptionMaskFromRegistry reads.
            regKey = Registry.CurrentUser.CreateSubKey(@"Software\rentanor\pro-Report 2.0");
            regKey.SetValue("Options", aOptionBitField.Mask, RegistryValueKind.DWord);
            result = true;
        }
        catch (Exception ex) { DebugLog.Instance.REPORT(ex); }
        finally
        {
            if (regKey != null) regKey.Close();
            // The outcome is logged in debug mode whether or not the write succeeded.
            if (App.DebugModeOn) DebugLog.Instance.DEBUG3("SaveBitOptions: " + result);
        }
        return result;
    }
    #endregion
    #region EditionCheck
    public static bool CheckPRPEdition()
    {
        // Edition index 4 skips the trial check entirely.
        if (App.PRP_EditionIndex != 4)
        {
            DateTime prp_Date = App.PRP_System;
            if (prp_Date == DateTime.MinValue)
            {
                // On the first run, no start date is stored yet, so today becomes the trial start
                // and the check passes.
                App.PRP_System = DateTime.Today;
            }
            else
            {
                DateTime prp_Expire = prp_Date.AddDays(30);

                // The trial ends 30 days after the stored start. With the start on day 0, the
                // expiry is day 30: day 30 still passes, and from day 31 the message is shown and
                // false is returned.
                if (prp_Expire < DateTime.Today)
                {
                    MsgBox.ShowMessage(string.Format("Der 30-Tage-Testzeitraum von {0} (v{1}) ist abgelaufen! Bitte nehmen Sie Kontakt mit rentanor datentechnik gmbh auf.", App.ProductName, App.ProductVersion));
                    return false;
                }
            }
        }
        return true;
    }
    #endregion
    #region PIM
    public static bool CheckAndAddPIMContact(ContactItem aContactItem)
    {
        // An invalid item is rejected at once. Contacts that are not PIM contacts pass through
        // unchanged.
        if (!BaseItem.IsValid(aContactItem))
        {
            return false;
        }
        if (aContactItem.ContactType == ContactItem.ContactTypes.PIMContact)
        {
            // The PIM contact is matched against the address pool by its SourceID, not by its own
            // ID.
            var c = App.Instance.DataMan.GetContactItem(aContactItem.SourceID, ContactItem.ContactTypes.PIMContact);
            if (c == null)
            {
                if (MsgBox.AskYesNo("Sie haben einen PIM-Kontakt ausgewählt, der noch nicht in den sydaNia-Adresspool aufgenommen wurde.\r\nMöchten Sie den neuen Kontakt nun hinzufügen?",
                                    true, "Ja", "Nein"))
                {
                    // On "Yes", the item gets a fresh compact GUID as its pool ID, and the result
                    // of adding it becomes the return value. On "No", false is returned.
                    aContactItem.ID = Utility.GetNewCompactGUID();
                    return App.Instance.DataMan.Contacts.AddNewPreFilledContact(aContactItem);
                }
                return false;
            }
            else
            {
                // The contact is already in the pool, so its pool ID is copied into the item so
                // later code refers to the pooled entry.
                aContactItem.ID = c.ID;
            }
        }
        return true;
    }


    #endregion

    #region MainForms

    public static void ShowContactInfo(string aContactID, IPageControl aParent, bool aOnlyShow)
    {
        WaitCursor.Show(true);
        try
        {
            // An unknown contact ID returns without showing anything; the finally block still
            // hides the wait cursor.
            var contact = App.Instance.DataMan.GetContactItem(aContactID);
            if (contact == null) return;

            ProjectUsedAddressRoleItem prjAdRole;
            // The project's address roles are collected first. Only when the contact takes part in
            // the current project are its functions and processes attached.
            if (App.Instance.DataMan.CollectAllAddressInfosOfCurProject() && App.Instance.DataMan.ProjectUsedAddressRoles.Items.TryGetValue(aContactID, out prjAdRole))
            {
                if (prjAdRole.ProjectUsedFunctions != null)
                {
                    // Both lists are sorted in place before they are assigned. The contact then
                    // holds the same list objects as the role item.
                    prjAdRole.ProjectUsedFunctions.Sort();
                    contact.ProjectFunctions = prjAdRole.ProjectUsedFunctions;
                }
                if (prjAdRole.ProjectUsedProcesses != null)
                {
                    prjAdRole.ProjectUsedProcesses.Sort();
                    contact.ProjectCrafts = prjAdRole.ProjectUsedProcesses;
                }
            }
            ShowContactInfo(contact, aParent, aOnlyShow);
        }
        finally
        {
            WaitCursor.Show(false);
        }
    }
    public static void ShowContactInfo(ContactItem aContactItem, IPageControl aParent, bool aOnlyShow)
    {
        // Saves the current media owner so the finally block can restore it after the dialog
        // closes or fails.
        var curMediaOwnerInfo = App.Instance.CurrentMediaOwnerInfo;
        try
        {
            frmContactInfo dlg = FormFactory.Create<frmContactInfo>();

            dlg.IParent = aParent;
            // The footer's middle button opens the contact's media and shows whether there are any.
            dlg.ShowFooterMedia = true;
            if (aOnlyShow)
            {
                // When only showing, the owner type is set without an ID. Otherwise the contact's
                // ID is set, so media opened from the dialog belong to this contact.
                App.Instance.CurrentMediaOwnerInfo = new MediaOwnerInfo { MediaOwnerType = MediaOwnerTypes.mad_ };
            }
            else
            {
                App.Instance.CurrentMediaOwnerInfo = new MediaOwnerInfo { MediaOwnerType = MediaOwnerTypes.mad_, MediaOwnerID = aContactItem.ID };
            }
            dlg.ShowContactInfoDialog(aContactItem);
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "ShowContactInfo", string.Format("Fehler beim Anzeigen des Kontaktes:\n{0}", aContactItem.GetCombinedFullName("?")));
        }
        finally
        {
            App.Instance.CurrentMediaOwnerInfo = curMediaOwnerInfo;
        }
    }
    public static ContactItem ShowContactList(ContactSourceTypes aContactSource, ContactChoiceTypes aChoiceType, string aPreselectID)
    {
        WaitCursor.Show(true);
        try
        {
            // Returns the selected contact only when the dialog ends with OK and the choice type
            // is not OnlyShow. Every other outcome, including a caught exception, returns null.
            frmContactList dialog = FormFactory.Create<frmContactList>();

            dialog.ContactChoiceType = aChoiceType;
            dialog.ContactSource = aContactSource;
            dialog.ShowContactListDialog(aPreselectID);
            if (dialog.DialogResult == DialogResult.OK)
            {
                if (aChoiceType != ContactChoiceTypes.OnlyShow)
                {
                    return dialog.SelectedContact;
                }
            }
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "ShowContactList()", "Fehler in der Kontaktauswahl!");
        }
        finally
        {
            WaitCursor.Show(false);
        }
        return null;
    }

        /// <summary>
        /// Zeigt die Medialiste bzw. liefert true, falls der AufnahmeModus per Shortcut-Taste ausgelöst wird
        /// </summary>
    public static bool ShowMediaList(IPageControl aParent, MediaOwnerTypes aMediaOwnerType, string aOwnerID, string aProtocolID)
    {
        // Returns false before any UI work when there is no owner ID or the owner type is Unknown.
        if (string.IsNullOrEmpty(aOwnerID) || aMediaOwnerType == MediaOwnerTypes.Unknown) return false;

        WaitCursor.Show(true);
        try
        {
            frmMediaList dlg = FormFactory.Create<frmMediaList>();
            dlg.IParent = aParent;
            // The header is built from App.Instance.CurrentMediaOwnerInfo, not from the arguments,
            // so it depends on what the caller last set there. An empty result is shown as "?".
            string itemInfo = App.Instance.DataMan.GetItemInfo(App.Instance.CurrentMediaOwnerInfo.MediaOwnerType, App.Instance.CurrentMediaOwnerInfo.MediaOwnerID);
            dlg.HeaderText = (string.IsNullOrEmpty(itemInfo) ? "?" : itemInfo);
            // The folder may be null when no media record or directory exists for the owner; see
            // GetMediaDir.
            dlg.MediaFolder = GetMediaDir(aMediaOwnerType, aOwnerID);
            dlg.CurrentMediaOwnerType = aMediaOwnerType;
            dlg.CurrentMediaOwnerID = aOwnerID;
            dlg.CurrentMediaOwnerProtID = aProtocolID;

            return dlg.ShowMediaListDialog();
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "ShowMediaList()", "Fehler in der Medialiste!");
        }
        finally
        {
            WaitCursor.Show(false);
        }
        return false;
    }

    public static DialogResult ShowPlaceForm(ProtocolReportItem aPtRI, IPageControl aParent, bool aRememberSelectedID)
    {
        var result = DialogResult.Cancel;
        WaitCursor.Show(true);
        try
        {
            // The dialog edits aPtRI directly. On OK and when asked to remember, the chosen place
            // ID is read back from it into LastVisitedPlaceID. Cancel is returned after an
            // exception.
            frmPlaceSystem dialog = new frmPlaceSystem();
            dialog.View = frmPlaceSystem.ViewMode.Place;
            dialog.WorkReportItem = aPtRI;
            result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (aRememberSelectedID)
                {
                    App.Instance.LastVisitedPlaceID = aPtRI.Place_ID;
                }
            }
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "ShowPlaceForm()", "Fehler in der Ortauswahl!");
        }
        finally
        {
            WaitCursor.Show(false);
        }
        return result;
    }
    public static DialogResult ShowSystemForm(ProtocolReportItem aPtRI, IPageControl aParent, bool aRememberSelectedID)
    {
        var result = DialogResult.Cancel;
        WaitCursor.Show(true);
        try
        {
            // Same flow as ShowPlaceForm in System view. On OK, the item's System_ID is stored as
            // LastVisitedSystemID when asked to remember.
            frmPlaceSystem dialog = new frmPlaceSystem();
            dialog.View = frmPlaceSystem.ViewMode.System;
            dialog.WorkReportItem = aPtRI;
            result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (aRememberSelectedID)
                {
                    App.Instance.LastVisitedSystemID = aPtRI.System_ID;
                }
            }
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "ShowSystemForm()", "Fehler in der Systemauswahl!");
        }
        finally
        {
            WaitCursor.Show(false);
        }
        return result;
    }
    public static DialogResult ShowCatalogForm(ProtocolReportItem aPtRI, IPageControl aParent)
    {
        var result = DialogResult.Cancel;
        WaitCursor.Show(true);
        try
        {
            // With a null item, no dialog is shown and Cancel is returned.
            if (aPtRI != null)
            {
                frmCatalog dialog = FormFactory.Create<frmCatalog>();
                dialog.WorkReportItem = aPtRI;
                result = dialog.ShowCatalogDialog(true);
            }
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "ShowCatalogForm()", "Fehler in der Katalogauswahl!");
        }
        finally
        {
            WaitCursor.Show(false);
        }
        return result;
    }
    public static bool ShowCalendarForm(DateTimePickerInfo aDateTimePickerInfo, string aSourceDesc)
    {
        if (aDateTimePickerInfo == null) return false;

        WaitCursor.Show(true);
        try
        {
            frmCalendar dialog = FormFactory.Create<frmCalendar>();
            string caption = null;
            // Maps the picker source to a dialog caption. Sources not listed leave caption null
            // and fall back to "Datum".
            switch (aDateTimePickerInfo.Source)
            {
                case DateTimePickerSource.ProcessRealStart:
                    caption = "IST-Start zu Vorgang";
                    break;
                case DateTimePickerSource.Report_ToDoFrom:
                    caption = "Früheste Beseitigung";
                    break;
                case DateTimePickerSource.Report_ToDo:
                    caption = "Späteste Beseitigung";
                    break;
                case DateTimePickerSource.Report_Done:
                    caption = "Prüfdatum zu Report";
                    break;
                case DateTimePickerSource.Note:
                    caption = "Datum der Wiedervorlage";
                    break;
            }
            dialog.Caption = (string.IsNullOrEmpty(caption)) ? "Datum" : caption;
            dialog.HeaderText = aSourceDesc;
            dialog.Value = aDateTimePickerInfo;
            // The dialog works on the passed DateTimePickerInfo, which is assigned to Value. The
            // method returns the dialog's result, or false after a null argument or an exception.
            return dialog.ShowCalendarDialog();
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "ShowCalendarForm()", "Fehler in der Kalender-Form!");
        }
        finally
        {
            WaitCursor.Show(false);
        }
        return false;
    }
    #endregion

    #region Media
    public static void OpenPCDocumentsDir()
    {
        // Opens the "prpDocuments" subfolder of the current project in the file explorer. A
        // missing subfolder gives an info message, and a missing project folder gives a warning.
        string prjDir = App.Instance.DataMan.CurrentProjectFolder;
        if (Directory.Exists(prjDir))
        {
            string docDir = Path.Combine(prjDir, "prpDocuments");
            if (Directory.Exists(docDir))
            {
                StartFileExplorer(docDir);
            }
            else
            {
                MsgBox.ShowMessage("Für das aktuelle Projekt wurden keine Dokumente übergeben.");
            }
        }
        else
        {
            MsgBox.ShowWarning(String.Format("Projekt-Verzeichnis\r\n{0}\r\nungültig oder nicht vorhanden!", prjDir));
        }
    }
    public static void OpenMediaDir(MediaOwnerTypes aMediaOwnerType, string aOwnerID)
    {
        // Nothing is opened when no media directory can be resolved.
        string mediaDir = GetMediaDir(aMediaOwnerType, aOwnerID);
        if (!string.IsNullOrEmpty(mediaDir))
        {
            StartFileExplorer(mediaDir);
        }
    }
    public static string GetMediaDir(MediaOwnerTypes aMediaOwnerType, string aOwnerID)
    {
        // Looks up the project media record for the owner. When no record exists,
        // GetMediaDir(null) returns null even if a folder is on disk.
        if (string.IsNullOrEmpty(aOwnerID) || aMediaOwnerType == MediaOwnerTypes.Unknown) return null;

        var item = App.Instance.DataMan.ProjectMedias.GetProjectMediaByOwnerID(aOwnerID, aMediaOwnerType.ToString(), null);
        return GetMediaDir(item);
    }
    public static string GetMediaDir(ProjectMediaItem aPJMedI)
    {
        if (aPJMedI != null)
        {
            string prjDir = App.Instance.DataMan.CurrentProjectFolder;
            if (Directory.Exists(prjDir))
            {
                // The folder name is the owner type and owner ID joined with no separator, under
                // the project folder. For example, owner type "mad_" with ID "X1" gives
                // "<project>\mad_X1", the same shape CreateMediaDir produces.
                string dir = aPJMedI.OwnerType + aPJMedI.Owner_ID;
                dir = Path.Combine(prjDir, dir);
                if (Directory.Exists(dir))
                {
                    return dir;
                }
                else
                {
                    // A missing media folder is only logged in debug mode, while a missing project
                    // folder warns the user.
                    if (App.DebugModeOn) DebugLog.Instance.DEBUG3(String.Format("Das Media-Verzeichnis\r\n{0}\r\nist ungültig oder nicht vorhanden!", dir));
                }
            }
            else
            {
                MsgBox.ShowWarning(String.Format("Projekt-Verzeichnis\r\n{0}\r\nungültig oder nicht vorhanden!", prjDir));
            }
        }
        return null;
    }
    /// <summary>
    /// Erstellt ein Verzeichnis für das angegebene Mediaobjekt
    /// </summary>
    /// <param name="aMediaOwnerType"></param>
    /// <param name="aOwnerID"></param>
    /// <returns>Vollständiger Pfad auf das Verzeichnis oder null</returns>
    public static string CreateMediaDir(MediaOwnerTypes aMediaOwnerType, string aOwnerID)
    {
        if (!string.IsNullOrEmpty(aOwnerID) && aMediaOwnerType != MediaOwnerTypes.Unknown)
        {
            string prjDir = App.Instance.DataMan.CurrentProjectFolder;
            if (Directory.Exists(prjDir))
            {
                // The enum name is joined to the owner ID as in GetMediaDir. CreateDirectory also
                // succeeds when the folder already exists, so repeated calls return the same path.
                string dir = Path.Combine(prjDir, string.Format("{0}{1}", aMediaOwnerType, aOwnerID));
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        return null;
    }
    /// <summary>
    /// Erstellt einen Dateinamen für einen Mediafile, welcher aus der aktuellen Protokol-ID generiert wird.
    /// Hat ein <see cref="FileInfo"/>-Objekt einen Wert, wird (wenn möglich) die Extension verwendet.
    /// </summary>
    /// <param name="aFileInfo">Dateiinformation; darf nicht null sein.</param>
    public static string CreateMediaFileName(FileInfo aFileInfo)
    {
        string protIDPart = string.Format("{0}-0000", App.Instance.PDA_ID);      // Fault Protocol ID getting lost

        // The current protocol's ID replaces the "<PDA_ID>-0000" fallback only when a protocol is
        // defined and its ID is not empty.
        if (App.Instance.DataMan.Protocols.CurrentProtocolDefined && !string.IsNullOrEmpty(App.Instance.DataMan.Protocols.CurrentProtocol.Protocol_ID))
        {
            protIDPart = App.Instance.DataMan.Protocols.CurrentProtocol.Protocol_ID;
        }

        if (aFileInfo == null)
        {
            // Without file info, the current time is used and no extension is added, because a
            // null argument formats as empty.
            return string.Format("{0}-{1:yyMMddHHmmss}{2}", protIDPart, DateTime.Now, null);
        }
        // The result has the form "<protocol ID>-yyMMddHHmmss<ext>". A file with extension ".jpg"
        // created at 14:05:09 yields twelve digits ending in "140509", followed by ".jpg".
        return string.Format("{0}-{1:yyMMddHHmmss}{2}", protIDPart, aFileInfo.CreationTime, aFileInfo.Extension);
    }
    public static Image CreateThumbnail(string aImagePath, ImageFormat aImageFormat, Size aThumbSize, int aQuality)
    {
        try
        {
            if (!string.IsNullOrEmpty(aImagePath) && File.Exists(aImagePath))
            {
                Image img;
                // The thumbnail is written next to the image with the same base name and the
                // extension ".tnp". File.Create overwrites an existing thumbnail.
                string thumbFile = Path.GetDirectoryName(aImagePath) + "\\" + Path.GetFileNameWithoutExtension(aImagePath) + ".tnp";
                using (CompactImage ciImg = new CompactImage())
                {
                    // Scales the image into aThumbSize while keeping its aspect ratio. It is then
                    // encoded into the file stream, which is rewound so the Bitmap reads the bytes
                    // just written.
                    ciImg.Load(aImagePath, Color.Transparent, LoadOptions.KeepAspectRatio, aThumbSize);
                    using (var thumbStream = File.Create(thumbFile)) 
                    { 
                        ciImg.Save(thumbStream, aImageFormat, aQuality);
                        thumbStream.Seek(0, SeekOrigin.Begin);
                        img = new Bitmap(thumbStream);
                    }
                }
                return img;
            }
        }
        catch (Exception ex)
        {
            DebugLog.Instance.REPORT("Fehler beim Erstellen des Thumbnails für " + aImagePath + "\r\n " + ex.Message);
        }
        // Reached when the path is empty or missing, or after a logged exception.
        return null;
    }
    public static void CloseCamera()
    {
        try
        {
            // Looks for the camera window by its class name first, then by the window title
            // "Camera". WM_CLOSE is sent only if one of the two is found.
            System.IntPtr phWnd = PInvoke.FindWindow("WCE_IA_Camera_Main", null);

            if (phWnd == System.IntPtr.Zero)
            {
                phWnd = PInvoke.FindWindow(null, "Camera");
            }
            if (phWnd != System.IntPtr.Zero)
            {
                if (App.DebugModeOn) DebugLog.Instance.DEBUG3("Try Closing Camera...");
                PInvoke.SendMessage(phWnd, (int)Msgs.WM_CLOSE, 0, 0);
            }
        }
        catch (Exception ex)
        {   // Fehler beim Zerstören der Kamera
            DebugLog.Instance.REPORT("Fehler beim Zerstören des Kamera-Prozesses!\r\n " + ex.Message);
        }
    }
    public static void StartCamera()
    {
        bool processOK = false;
        try
        {
            // Tries each way of starting the camera in turn. First it brings an already running
            // camera window to the front. Next it uses the path set by the user. Then it tries the
            // three built-in programs, each tried only if the previous one threw. Success at any
            // step sets processOK.
            System.IntPtr phWnd = PInvoke.FindWindow("WCE_IA_Camera_Main", null);
            if (phWnd != System.IntPtr.Zero)
            {
                if (App.DebugModeOn) DebugLog.Instance.DEBUG3("Start Camera per 'FindWindow'");
                PInvoke.SetForegroundWindow(phWnd);    // Is already running, fore to foreground
                processOK = true;
            }
            else if (!string.IsNullOrEmpty(App.Instance.ManualCamAppPath))
            {
                if (App.DebugModeOn) DebugLog.Instance.DEBUG3(string.Format("Start Camera per manual '{0}'", App.Instance.ManualCamAppPath)); 
                Process.Start(App.Instance.ManualCamAppPath, "");
                processOK = true;
            }
            else
            {
                try
                {
                    if (App.DebugModeOn) DebugLog.Instance.DEBUG3(string.Format("Start Camera per '{0}'", @"\windows\camera.exe"));
                    Process.Start(@"\windows\camera.exe", "");
                    processOK = true;
                }
                catch
                {
                    try
                    {
                        if (App.DebugModeOn) DebugLog.Instance.DEBUG3(string.Format("Start Camera per '{0}'", @"\windows\camera.lnk"));
                        Process.Start(@"\windows\camera.lnk", "");
                        processOK = true;
                    }
                    catch
                    {
                        try
                        {
                            if (App.DebugModeOn) DebugLog.Instance.DEBUG3(string.Format("Start Camera per '{0}'", "hpcamapp.exe"));
                            Process.Start("hpcamapp.exe", "");
                            processOK = true;
                        }
                        catch {}
                    }
                }
            }
        }
        catch
        {
        }

        // The warning appears only when every attempt failed or threw.
        if (!processOK)
        {
            MsgBox.ShowWarning("Dieser PDA scheint keine Kamerafunktion zu besitzen!\nSie können alternativ unter <Menü-Einstellungen-Kamera> ein gerätespezifisches Kamera-Programm angeben.");
        }
    }
    public static void StartNewNote()
    {
        try
        {
            // Starts the program and then brings its main window to the front. Any failure is only
            // logged.
            Process dataMediaProcess = Process.Start("notes.exe", null);

            PInvoke.SetForegroundWindow(dataMediaProcess.MainWindowHandle);
        }
        catch (Exception)
        {
            DebugLog.Instance.REPORT("Notes konnte nicht initialisiert werden!");
        }
    }
    public static void StartNewImage()
    {
        try
        {
            Process dataMediaProcess = Process.Start("pimg.exe", "");
            PInvoke.SetForegroundWindow(dataMediaProcess.MainWindowHandle);
        }
        catch (Exception)
        {
            DebugLog.Instance.REPORT("Pimg konnte nicht initialisiert werden!");
        }
    }
    public static void StartFileExplorer(string aDirectory)
    {
        try
        {
            // The directory is passed as the explorer's argument. Failures go through HandleError,
            // so the user sees them.
            Process dataMediaProcess = Process.Start("fexplore.exe", aDirectory);

            PInvoke.SetForegroundWindow(dataMediaProcess.MainWindowHandle);
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "StartFileExplorer", string.Format("Fehler beim Aufruf von fexplore.exe!\nVerz.: {0}", aDirectory));
        }
    }
    public static void ShellExecute(string aPath, MediaTypes aMediaType)
    {
        try
        {
            // For Sound, the prepared Process object runs the player. The Image branch and the
            // default branch start through the static Process.Start instead.
            var p = new Process();
            switch (aMediaType)
            {
                // Sounds are played through sndplay.exe and pictures shown by the picture viewer
                // pimg.exe (the program the device opens them with; Mono's Process.Start opens no
                // documents), each with the path as its argument. All other media types are
                // opened by starting the path itself.
                case MediaTypes.Sound:
                    // Sonderbehandlung wegen DLLNotFoundException bei dynamischer Verwendung von 'PlaySound'
                    var psi1 = new ProcessStartInfo();
                    psi1.FileName = "sndplay.exe";
                    psi1.Arguments = aPath;
                    p.StartInfo = psi1;
                    p.Start();
                    return;
                case MediaTypes.Image:
                    Process.Start("pimg.exe", aPath);
                    return;
                default:
                    // The default branch starts the media path itself with an empty argument
                    // string.
                    p = Process.Start(aPath, "");
                    break;
            }
        }
        catch (Exception ex)
        {
            HandleError(typeof(Global), ex, "ShellExecute", string.Format("Fehler beim Aufruf von {0}", aPath));
        }
    }
    #endregion


    #region AdvancedList
    /// <summary>
    /// Returns whether the cell's check state changes; the out value holds the new state. On and
    /// Off return false when the cell already has that state. Toggle always returns true. An
    /// unlisted change type returns true with result false. The cell must hold a bool, or the cast
    /// throws.
    /// </summary>
    public static bool SwitchCheck(Row aRow, int aColumnIndex, CheckStateChangeTypes changetype, out bool result)
    {
        result = false;
        switch (changetype)
        {
            case CheckStateChangeTypes.Toggle:
                result = !(bool)aRow[aColumnIndex];
                break;
            case CheckStateChangeTypes.On:
                if ((bool)aRow[aColumnIndex]) return false;
                result = true;
                break;
            case CheckStateChangeTypes.Off:
                if (!(bool)aRow[aColumnIndex]) return false;
                result = false;
                break;
        }
        return true;
    }
    #endregion

    public static void AdjustDropDownWidth(ComboBox cboCtl)
    {
        if (cboCtl == null) return;

        // The device context is taken before the try block and released in finally, together with
        // disposal of the Graphics object.
        IntPtr hdc = PInvoke.GetDC(cboCtl.Handle);

        Graphics g = Graphics.FromHdc(hdc);

        try
        {
            int newWidth = -1;
            int cboCtlWdth = cboCtl.Width;

            // Provide some space for vertical scroll bars.
            if (cboCtl.Items.Count > 4)
            {
                // With more than four items, the list shows a scroll bar, so the scroll bar width
                // is removed from the starting width.
                cboCtlWdth -= SystemInformation2.VerticalScrollBarWidth;
            }
            // Find the width of the longest text to make the dropdown wide enough.
            foreach (var cboItem in cboCtl.Items)
            {
                if (cboItem is KeyValuePair<string, string>)
                {
                    // KeyValuePair items are measured by their Value, which is the shown text.
                    // Other items are measured by ToString.
                    cboCtlWdth = Math.Max(cboCtlWdth, (int)g.MeasureString(((KeyValuePair<string, string>)cboItem).Value, cboCtl.Font).Width);
                }
                else
                {
                    cboCtlWdth = Math.Max(cboCtlWdth, (int)g.MeasureString(cboItem.ToString(), cboCtl.Font).Width);
                }
            }

            if (cboCtl.Items.Count > 4)
            {
                // The drop-down is widened only if the longest text exceeds the available width.
                // It then gets 3 × VGAScaleFactor pixels of padding plus the scroll bar width,
                // capped at the screen width. Example: width 100, scroll bar 13, five items,
                // longest text 120, scale 1: the start is 87, grows to 120, and the new width is
                // 120 + 3 + 13 = 136. If no text is wider, -1 is sent.
                newWidth = cboCtlWdth > cboCtl.Width - SystemInformation2.VerticalScrollBarWidth ? cboCtlWdth + (App.VGAScaleFactor * 3) + SystemInformation2.VerticalScrollBarWidth : -1;
                newWidth = Math.Min(newWidth, Display.GetSystemMetrics(SM.CXSCREEN));
            }
            else
            {
                // Same rule without scroll bar space. A text 120 wide in a 100-wide box with scale
                // 1 gives 123, and a text no wider than the box gives -1.
                newWidth = cboCtlWdth > cboCtl.Width ? cboCtlWdth + (App.VGAScaleFactor * 3) : -1;
                newWidth = Math.Min(newWidth, Display.GetSystemMetrics(SM.CXSCREEN));
            }
            // Tell the control to set the width
            PInvoke.SendMessage(cboCtl.Handle, (int)CB.SETDROPPEDWIDTH, newWidth, 0);
        }
        catch
        {
            // Siehe AE 2036, "GPFault-SecurityException with dotnet CF2.0-SP1"
        }
        finally
        {
            g.Dispose();
            PInvoke.ReleaseDC(cboCtl.Handle, hdc);
        }
    }
    #endregion

    #region Erorr
    public static void HandleError(object caller, Exception ex)
    {
        // Both shorter overloads forward with null for the missing parts, so only the full
        // overload builds the message.
        HandleError(caller, ex, null);
    }
    public static void HandleError(object caller, Exception ex, string msg)
    {
        HandleError(caller, ex, null, msg);
    }
    public static void HandleError(object caller, Exception ex, string location, string additionalMsg)
    {
        // Hides the wait cursor and closes the splash screen so neither covers the modal error
        // dialog.
        WaitCursor.Show(false);
        App.CloseSplash();

        const string colon = ":\r\n";
        // Builds sections headed by a label and ":\r\n" in this order: message, additional info,
        // exception type, caller type, location. Null parts are left out.
        StringBuilder msg = new StringBuilder("Fehlermeldung");
        msg.Append(colon);
        msg.Append(ex.Message);
        if (additionalMsg != null) 
        {
            // LastError is updated only when additional info is given.
            App.Instance.LastError = additionalMsg;
            msg.Append("\r\n\r\nZusätzliche Info"); 
            msg.Append(colon); 
            msg.Append(additionalMsg); 
        }
        msg.Append("\r\n\r\nException type"); 
        msg.Append(colon); 
        msg.Append(ex.GetType().FullName);
        if (caller != null) 
        {
            msg.Append("\r\n\r\nCaller type");
            msg.Append(colon); 
            msg.Append(caller.GetType().FullName);
        }
        if (location != null)
        {
            msg.Append("\r\n\r\nLocation");
            msg.Append(colon); 
            msg.Append(location);
        }

        frmError error = new frmError();
        error.ErrorMessage = msg.ToString();
        // The log copy has its blank lines collapsed to single line breaks. The dialog then blocks
        // until the user closes it.
        DebugLog.Instance.REPORT("*** EXCEPTION:\r\n" + error.ErrorMessage.Replace("\r\n\r\n", "\r\n"));
          
        error.ShowDialog();
    }
    #endregion

    #endregion
}
}
