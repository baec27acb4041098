/*
 * Shows a modal prompt that closes itself with OK after a countdown unless the user declines.
 * ShowAutoClosePopup sets the text and buttons, starts a worker thread that creates a
 * System.Threading.Timer, and then blocks in ShowDialog. Each tick marshals to the UI thread to
 * refresh the count on the first button and, once the count runs out, to set OK. The first button
 * stops the timer and swaps in a yes/no confirmation, whose answer then gives Cancel or OK.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;

using sydaNia.Mobile;



namespace sydaNia.Mobile
{
  public class TrackedMediaPopup : MessageBoxEx
  {
    int m_AutoCloseDelay;
    /// <summary>
    /// True while the confirmation buttons are shown, which changes what each button index means.
    /// </summary>
    bool m_bAborting;
    int m_countVal;
    bool m_canceled;
    System.Threading.Timer m_CountDownTimer;


    public TrackedMediaPopup()
    {
      m_buttons[0] = new Button("Nicht Zuordnen", DialogResult.No);
      m_buttons[1] = new Button("Zuordnen", DialogResult.Yes);

      // In the confirmation, "Ja" (index 0) leads to Cancel and "Nein (Zuordnen)" (index 1) leads
      // to OK in OnMenuButtonClicked.
      m_questbuttons[0] = new Button("Ja", DialogResult.No);
      m_questbuttons[1] = new Button("Nein (Zuordnen)", DialogResult.Yes);

      this.m_menu.Items = m_buttons;
      this.UpdateSize();
      this.UpdatePosition();
    }

    Button[] m_buttons = new Button[2];
    Button[] m_questbuttons = new Button[2];

    protected override void OnMenuButtonClicked(int obj)
    {
      if (m_bAborting)
      {
        DestroyCountdownTimer();
        m_bAborting = false;

        if (obj == 0)
        {
          this.DialogResult = DialogResult.Cancel;
          return;
        }
        else if (obj == 1)
        {
          this.DialogResult = DialogResult.OK;
          return;
        }
      }
      else
      {
        if (obj == 0)
        {
          // The countdown is stopped before asking, so the confirmation does not close by itself.
          DestroyCountdownTimer();
          m_bAborting = true;

          this.m_title.SetText("Die neuen Medien sollen nicht zugeordnet werden?", true, false);
          this.m_title.Invalidate();

          this.m_menu.Items = m_questbuttons;
          this.m_menu.Invalidate();

          sydaNia.MobileLib.Controls.MessageBoxEx.PlaySound(MessageBoxIcon.Question);
          return;
        }
        else if (obj == 1)
        {
          DestroyCountdownTimer();
          this.DialogResult = DialogResult.OK;
        }
      }
    }

    public void ShowAutoClosePopup(string aInfoText, int aAutoCloseDelay)
    {
      m_bFirstPaint = true;

      this.m_title.SetText(aInfoText, true, true);
      m_bAborting = false;

      this.m_menu.Items = m_buttons;
      this.m_menu.Invalidate();

      this.UpdateSize();
      this.UpdatePosition();

      // Start autoclose countdown
      m_AutoCloseDelay = aAutoCloseDelay;

      // The timer is created on a separate thread because ShowDialog below blocks this one until
      // the dialog closes.
      Thread t = new Thread(this.StartDelayedClose);
      t.Start();

      this.ShowDialog();
    }

    private void DestroyCountdownTimer()
    {
      try
      {
        if (null != m_CountDownTimer)
        {
          m_CountDownTimer.Change(Timeout.Infinite, Timeout.Infinite);
          m_CountDownTimer.Dispose();
        }
      }
      catch { }
    }

    public void StartDelayedClose()
    {
      DestroyCountdownTimer();
      // At least 1, so the button shows a count before the dialog closes.
      m_countVal = Math.Max(1, m_AutoCloseDelay);
      // A due time of 0 and a period of 1000 make the first tick immediate and each later one a
      // second apart.
      m_CountDownTimer = new System.Threading.Timer(new TimerCallback(Countdown_Callback), m_AutoCloseDelay, 0, 1000);
    }

    private void Countdown_Callback(Object stateInfo)
    {
      // Invoke runs the update on the dialog's UI thread, because timer callbacks arrive on a
      // thread-pool thread.
      this.Invoke(new EventHandler(this.UpdateCountdownText));
      // Post-decrement: with a delay of 3 the ticks show 3, 2, 1, 0, and the tick showing 0 sets
      // OK, about three seconds after the start.
      if (m_countVal-- <= 0)
      {
        this.Invoke(new EventHandler(this.SignalOK));
      }
    }

    private void UpdateCountdownText(Object sender, EventArgs e)
    {
      this.m_buttons[0].Text = string.Format("Nicht Zuordnen [{0:00}]", m_countVal);
      this.m_menu.Invalidate();
    }

    private void SignalOK(Object sender, EventArgs e)
    {
      DestroyCountdownTimer();
      this.DialogResult = DialogResult.OK;
    }
  }
}
