/*
 * Shows one contact in a maximized dialog whose content area is filled by a ContactInfo control.
 * The control's events feed back into the form: a change of action relabels the left footer
 * button, and before certain actions the current project's description is attached. The left
 * button runs the selected line's action, the middle button opens the contact's media list, and
 * any other button closes the dialog with Cancel. ShowContactInfoDialog loads the contact, updates
 * the media indicator, shows the dialog modally and always resets the control's data when it
 * closes.
 */
namespace sydaNia.Mobile
{
  using System.Windows.Forms;
  using System.Drawing;
  using MobileLib;
  using MobileLib.BusinessObjects;
  using MobileLib.Controls;
  using MobileLib.Contacts;
  using TButtons = MobileLib.Controls.BaseForm.FooterButton;

  public class frmContactInfo : BaseForm
  {
    #region Member-Vars

    /// <summary>
    /// Der Designer
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Unser Parent-Control (für die Mediensicht)
    /// </summary>
    private IPageControl m_parent = null;

    /// <summary>
    /// Irgendeine Änderung erfolgt?
    /// </summary>
    private bool m_bDirty = false;

    /// <summary>
    /// Kontaktinfo
    /// </summary>
    private ContactInfo contactInfo1;

    #endregion

    #region Dispose

    /// <summary>
    /// Notwendig, um alle belegten Ressourcen freizugeben.
    /// </summary>        
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) components.Dispose();
      base.Dispose(disposing);
    }

    #endregion

    #region InitializeComponent

    /// <summary>
    /// Designer-generierter Code
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // toolbarAppTitle
      // 
      this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
      this.toolbItem_TitleMiddle.Text = "Kontakt";
      // 
      // toolbarFooter
      // 
      this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
      this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
      this.toolbItem_FooterMiddle.Enabled = true;
      this.toolbItem_FooterRight.Text = "Schließen";
      // 
      // m_content
      // 
      this.m_content.Size = new System.Drawing.Size(240, 263);
      // 
      // frmContactInfo
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Caption = "Kontakt";
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "frmContactInfo";
      this.RightButtonLabel = "Schließen";
      this.Text = "Adresse";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.ResumeLayout(false);

    }

    #endregion

    #region Properties

    /// <summary>
    /// Interface-Referenz des Parents
    /// </summary>
    public IPageControl IParent
    {
      set { m_parent = value; }
      get { return m_parent; }
    }

    #endregion

    #region Construction and Destruction

    /// <summary>
    /// Construction
    /// </summary>
    public frmContactInfo()
    {
      // InitContactInfo adds the control to m_content, so it runs after the designer setup has
      // sized that panel.
      InitializeComponent();
      InitContactInfo();
    }
    #endregion

    #region ContactInfo

    void contactInfo1_ContactActionChanged(object sender, ContactActionEventArgs e)
    {
      // The left footer button label follows whatever action the control currently offers for the
      // selected line.
      LeftButtonLabel = e.ActionLabel;
    }

    void contactInfo1_ContactActionBeforePerform(object sender, ContactActionEventArgs e)
    {
      switch (e.ActionType)
      {
        // The vCard text gets a trailing newline and the e-mail text does not; neither is set when
        // no current project is defined.
        case CI_Action.VCard:	// VCard
          if (App.Instance.DataMan.Projects.CurrentProjectDefined)
          {
            contactInfo1.AdditionalActionInfo = string.Format("pro-Report - [{0}]\n",
                                                              App.Instance.DataMan.Projects.CurrentProject.Description);
          }
          break;
        case CI_Action.SendEmail:	 // Email
          if (App.Instance.DataMan.Projects.CurrentProjectDefined)
          {
            contactInfo1.AdditionalActionInfo = string.Format("pro-Report - [{0}]",
                                                              App.Instance.DataMan.Projects.CurrentProject.Description);
          }
          break;
      }
    }

    #endregion

    #region FooterButton

    /// <summary>
    /// FooterButton-Event
    /// </summary>
    protected override void OnFooterButton(FooterButton button)
    {
      if (button == TButtons.Left)
      {
        // 
        // Kontakt private user actions (call, write mail, sms etc.)
        // 
        if (contactInfo1 != null)
        {
          contactInfo1.DoActionForSelectedLine();
        }

      }
      else if (button == TButtons.Middle)
      {
        // 
        // Medien bearbeiten...
        // 
        if (contactInfo1 != null && contactInfo1.CurrentContact != null)
        {
          // The contact's ID is the media owner key, with owner type mad_. After the media list
          // returns, the footer indicator is refreshed so it reflects media added or removed
          // there.
          Global.ShowMediaList(m_parent, MediaOwnerTypes.mad_,
                          contactInfo1.CurrentContact.ID, null);
          CheckMediaExist();

        }
      }
      else
      {
        this.DialogResult = DialogResult.Cancel;
      }
    }

    #endregion

    private void InitContactInfo()
    {
      contactInfo1 = new ContactInfo(null);
      this.contactInfo1.SuspendLayout();

      this.contactInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
      m_content.Controls.Add(this.contactInfo1);
      // BringToFront keeps the fill-docked control above any other children of m_content.
      contactInfo1.BringToFront();

      this.contactInfo1.TabIndex = 0;

      contactInfo1.ResumeLayout(false);
      // The image list is built for the current resolution mode, so hi-res devices get 36x36 icons
      // instead of 18x18.
      contactInfo1.ImageListTypes = GetContactImageList(App.HiResMode);

      this.contactInfo1.ContactActionChanged += new ContactInfo.ContactActionChangedHandler(contactInfo1_ContactActionChanged);
      this.contactInfo1.ContactActionBeforePerform += new ContactInfo.ContactActionPerformHandler(contactInfo1_ContactActionBeforePerform);
    }

    private ImageList GetContactImageList(bool hires)
    {
      var imglist = new ImageList { ImageSize = hires ? new Size(36, 36) : new Size(18, 18) };

      // Images are added in ascending numeric order of the four handled CI_LinkIcon values, and
      // other values add nothing. The image indexes therefore follow the order of those four
      // values.
      for (int i = 0; i <= Utility.EnumToArray(typeof(CI_LinkIcon)).Length; i++)
      {
        switch ((CI_LinkIcon)i)
        {
          case CI_LinkIcon.MobileTel:
            imglist.Images.Add(ImageFactory.GetImage("contMobileTel.png", false));
            break;
          case CI_LinkIcon.Phone:
            imglist.Images.Add(ImageFactory.GetImage("contWorkTel.png", false));
            break;
          case CI_LinkIcon.SMS:
            imglist.Images.Add(ImageFactory.GetImage("contSMS.png", false));
            break;
          case CI_LinkIcon.Email:
            imglist.Images.Add(ImageFactory.GetImage("contEmail.png", false));
            break;
        }
      }

      return imglist;
    }

    public void CheckMediaExist()
    {
      // The lookup runs only when the footer shows the media button and a contact is loaded;
      // otherwise FooterMediaExist keeps its previous value.
      if (ShowFooterMedia && contactInfo1 != null && contactInfo1.CurrentContact != null)
      {
        FooterMediaExist = App.Instance.DataMan.ProjectMedias.GetProjectMediaByOwnerID(contactInfo1.CurrentContact.ID, null, null) != null;
      }
    }

    public bool ShowContactInfoDialog(ContactItem aContactItem)
    {
      try
      {
        contactInfo1.CurrentContact = aContactItem;
        contactInfo1.RefreshList(true);
        CheckMediaExist();

        WaitCursor.Show(false);
        // The flag is reset before the modal show, and its value is returned after the dialog
        // closes.
        m_bDirty = false;

        base.ShowDialog();

      }
      finally
      {
        // In the finally block the control's data is reset even if loading or showing throws.
        ClearDialog();
      }
      return m_bDirty;
    }

    private void ClearDialog()
    {
      contactInfo1.ResetData();
    }
    private void SetFilter()
    {
    }
  }
}
