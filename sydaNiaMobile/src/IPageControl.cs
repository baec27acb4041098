using System.Windows.Forms;
using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.Contacts;

namespace sydaNia.Mobile
{
    /// <summary>
    /// Lets report pages reach the main form's navigation, toolbar, footer and save features
    /// without depending on the form class itself.
    /// </summary>
    public interface IPageControl
    {
        BaseForm I_GetForm();

        int I_GetFormWidth();

        /// <summary>
        /// aReportProgress selects whether loading reports its progress to the user.
        /// </summary>
        void I_LoadOtherProtocolData(bool aReportProgress);

        void I_ShowNoteEditorForm(string aPJMedID);

        void I_ShowContactListForm(ContactSourceTypes aContactSource,
                        ContactChoiceTypes aChoiceType,
                        string aPreselectID);

        void I_ShowMemberPageAndSelect(string aMemberID);

        void I_ShowCompanyPageAndSelect(string aPCID, string aAddressID);

        void I_ShowProcessPageAndSelectNode(string aPCID);

        void I_ShowReportPageAndSelectNode(string aPCID);

        void I_SelectTabPage(TabControlPages aPage);

        void I_PerformSave(bool aShowSuccess);

        /// <summary>
        /// aAutoHideDelay is the time after which the info text is hidden again; I_AutoHideInfo
        /// hides it.
        /// </summary>
        void I_ShowAutoHideInfo(string aInfoText, int aAutoHideDelay);

        void I_AutoHideInfo();

        /// <summary>
        /// Returns a bool that callers can test before leaving an edited page.
        /// </summary>
        bool I_CheckEditState();

        void I_UpdateToolbarState(TabActivationStates aActivationState);

        void I_ShowHideTitleItem(BaseForm.TitleItem aTitleItem, bool aShow);

        void I_EnableDisableFooterButton(BaseForm.FooterButton aButton, bool aEnable);

        /// <summary>
        /// Tries to update media toolbar button state and return true in case media data exist.
        /// </summary>
        /// <param name="aMediaOwnerType">
        /// defines table of projectmedia in which TOC and media info should be searched
        /// </param>
        /// <param name="aOwnerID">
        /// actually pjman,pjmed...
        /// </param>
        /// <param name="aProtocolID">
        /// if not empty - then overwrites the id from given owner 
        /// (used for fiven protocol PMID in media view, previous, detail, etc)
        /// </param>
        bool I_UpdateMediaToolbarButton(MediaOwnerTypes aMediaOwnerType, string aOwnerID, string aProtocolID);

        TabControlPages I_GetSelectedPageType();

        void I_SetCaption(string aCaption);
    }

    /// <summary>
    /// The bool result lets the handler report back whether the owner info change was accepted or
    /// handled.
    /// </summary>
    public delegate bool OwnerInfoChangeEventHandler(MediaOwnerInfo  Info);
	/// <summary>
	/// Result of a media update: Error flags a failure, MediaInfoExist tells whether media data
	/// were found.
	/// </summary>
	public struct MediaUpdateInfo
	{
		public bool Error;
		public bool MediaInfoExist;
	}
}
