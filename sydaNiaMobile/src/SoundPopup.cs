/*
 * Drives a modal voice-note dialog that either records to one audio file or plays it back,
 * depending on whether the file already exists. RecordAudio and PlayAudio reset the flags, put the
 * dialog in Stopped mode and call ExecuteAction before ShowDialog, so recording or playback starts
 * as soon as the dialog opens. SetMode keeps the two menu buttons, their images and the
 * elapsed-time timer in step with the current mode, and OnMenuButtonClicked uses the recording
 * flags to decide what each button does. Stop, the player's completion event and the recorder's
 * error event all return the dialog to Stopped mode.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using Resco.Audio;

namespace sydaNia.Mobile
{
  public class SoundPopup: MessageBoxEx
  {
    public SoundPopup()
    {
      // Record-Buttons
      m_buttons[0] = new Button("Abspielen", DialogResult.Yes);
      m_buttons[1] = new Button("Schließen", DialogResult.Cancel);

      // Record-Delete-Buttons
      m_delButtons[0] = new Button("Aufnahme löschen", DialogResult.Yes);
      m_delButtons[0].Image = m_buttons[1].Image;
      m_delButtons[1] = new Button("Abbrechen", DialogResult.Cancel);

      m_title.SetText("Sprachnotiz", false, true);

      // The dialog starts with the play/close pair, and SetMode only changes the text and image of
      // these same two buttons.
      this.m_menu.Items = m_buttons;
      this.UpdateSize();
      this.UpdatePosition();

      // Audio
      m_player.AsyncCompleted += new AsynCompletedEventHandler(Player_AsyncCompleted);
      m_recorder.AsyncError += new AsyncErrorEventHandler(Recorder_AsyncError);

      // Timer
      m_timer.Interval = 1000;
      m_timer.Tick += new EventHandler(Timer_Tick);
    }

    /// <summary>
    /// Recording and Playback enable the title timer; Stopped shows either the play button or,
    /// after a recording, the discard/accept pair.
    /// </summary>
    enum Mode
    {
      Recording,
      Stopped,
      Playback
    };

    string m_audioFile;
    Mode m_curMode;
    /// <summary>
    /// True from SetMode(Recording) until Stop or a recorder error; while it is set, either menu
    /// button just stops the recording.
    /// </summary>
    bool m_bFileRecording = false;
    /// <summary>
    /// Set only when Stop closes an open recorder; after that, button 0 deletes the file and button
    /// 1 keeps it.
    /// </summary>
    bool m_bFileRecorded = false;
    bool m_bDeleting = false;

    //
    Button[] m_buttons = new Button[2];
    Button[] m_delButtons = new Button[2];

    // Audio
    AudioPlayer m_player = new AudioPlayer(true);
    AudioRecorder m_recorder = new AudioRecorder(false);

    // Timer
    System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();


    #region Public interface

    /// <summary>
    /// Opens window to record audio file.
    /// </summary>
    public bool RecordAudio(string audioFile)
    {
      m_bFileRecorded = false;
      m_bFileRecording = false;
      m_bFirstPaint = true;

      m_audioFile = audioFile;
      SetMode(Mode.Stopped);
      ExecuteAction();
      // Only the accept button after a finished recording sets DialogResult.OK, so true means a
      // recording was kept.
      return ShowDialog() == DialogResult.OK;
    }

    /// <summary>
    /// Opens player window.
    /// </summary>
    public bool PlayAudio(string audioFile)
    {
      m_bFileRecorded = false;
      m_bFileRecording = false;
      m_bFirstPaint = true;

      m_audioFile = audioFile;
      SetMode(Mode.Stopped);
      // Same steps as RecordAudio, so if the file is missing this also starts recording rather
      // than playback.
      ExecuteAction();
      return ShowDialog() == DialogResult.OK;
    }

    #endregion

    #region Internal functions

    void SetMode(Mode aMode)
    {
      String actBnTxt = null;
      String schlBnTxt = "Schließen";
      String imgName = null;

      m_curMode = aMode;
      switch (m_curMode)
      {
        case Mode.Recording:
          m_bFileRecording = true;
          actBnTxt = "Aufnahme stoppen";
          imgName = "audio_Stop.png"; 
          break;
        case Mode.Stopped:
          if (!m_bFileRecorded)
          {
            actBnTxt = "Abspielen";
            imgName = "audio_Play.png"; 
          }
          else
          {
            actBnTxt = "Aufnahme verwerfen";
            imgName = "audio_Delete.png";
            schlBnTxt = "Aufnahme übernehmen";
          }
          m_title.SetText("Sprachnotiz", false, false);
          this.m_title.Invalidate();
          break;
        case Mode.Playback:
          actBnTxt = "Stop";
          imgName = "audio_Stop.png"; 
          break;
      }

      // The timer runs only while there is elapsed time to show in the title.
      m_timer.Enabled = aMode == Mode.Recording || aMode == Mode.Playback;

      m_buttons[0].Text = actBnTxt;
      m_buttons[0].Image = ImageFactory.GetImage(imgName, false);
      m_buttons[1].Text = schlBnTxt;

      this.m_menu.Invalidate();
    }

    void ExecuteAction()
    {
      switch (m_curMode)
      {
        case Mode.Recording:
        case Mode.Playback:
          Stop();
          break;

        case Mode.Stopped:
          // A missing file means record, and an existing one means play it.
          if (!File.Exists(m_audioFile))
          {
            // The target folder is created first so the recorder can open a file on a path that
            // does not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(m_audioFile));
            //set audio record parameters
            m_recorder.SetRecordParameters((ushort)8, (byte)1, (uint)22050, (byte)0);
            //open output file
            m_recorder.Open(m_audioFile);
            //start recording
            m_recorder.Record();

            SetMode(Mode.Recording);
          }
          else
          {
            m_player.Open(m_audioFile);

            // Waits at most about one second (10 × 100 ms) for the recorder to report Closed, then
            // plays whether or not it did.
            for (int i = 0; i < 10; i++)
            {
              if (m_recorder.State == AudioState.Closed)
              {
                break;
              }
              Thread.Sleep(100);
            }

            m_player.Play();
            SetMode(Mode.Playback);
          }
          break;
      }
    }

    void Stop()
    {
      // Only closing an open recorder marks the file as recorded; stopping playback leaves
      // m_bFileRecorded unchanged.
      if (m_recorder.State != AudioState.Closed)
      {
        m_recorder.Close();
        m_bFileRecording = false;
        m_bFileRecorded = true;
      }
      if (m_player.State != AudioState.Closed)
      {
        m_player.Close();
      }
      SetMode(Mode.Stopped);
    }

    #endregion

    #region Overriden

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The fields are set to null so that a second Dispose call skips them.
        if (m_recorder != null)
        {
          m_recorder.Dispose();
          m_recorder = null;
        }
        if (m_player != null)
        {
          m_player.Dispose();
          m_player = null;
        }
      }
      base.Dispose(disposing);
    }


    protected override void OnMenuButtonClicked(int obj)
    {
      // During recording, either button stops it; the dialog stays open and switches to the
      // discard/accept pair.
      if (m_bFileRecording)
      {
        Stop();
        return;
      }
      else if (m_bFileRecorded)
      {
        if (obj == 0)
        {
          if (File.Exists(m_audioFile))
          {
            File.Delete(m_audioFile);
          }
          this.DialogResult = DialogResult.Cancel;
          return;
        }
        else if (obj == 1)
        {
          // The kept recording gets the Archive attribute before the dialog closes with OK.
          if (File.Exists(m_audioFile))
          {
            FileInfo fi = new FileInfo(m_audioFile);
            fi.Attributes |= FileAttributes.Archive;
          }
          this.DialogResult = DialogResult.OK;
          return;
        }
      }
      else
      {
        if (obj == 0)
        {
          ExecuteAction();
          return;
        }
        else if (obj == 1)
        {
          // Any running playback is stopped before the dialog closes with Cancel.
          Stop();
          this.DialogResult = DialogResult.Cancel;
        }
      }
    }

    /// <summary>
    /// Shows elapsed time of current operation in the title.
    /// </summary>
    void Timer_Tick(object sender, EventArgs e)
    {
      int secs;
      String txt;

      if (m_curMode == Mode.Playback)
      {
        // Position and Length are divided by 1000 and shown as minutes and seconds; for example
        // 75000 gives 75 s, shown as "Abspielen: [01:15]".
        secs = m_player.Position / 1000;
        txt = "Abspielen";
      }
      else if (m_curMode == Mode.Recording)
      {
        secs = m_recorder.Length / 1000;
        txt = "Aufnahme";
      }
      else
      {
        return;
      }

      this.m_title.SetText(string.Format("{2}: [{0:00}:{1:00}]",
        secs / 60,
        secs % 60,
        txt), false, false);

      this.m_title.Invalidate();
    }

    #endregion

    #region Audio event handlers

    void Player_AsyncCompleted(object sender, AsyncCompletedEventArgs e)
    {
      // A Paused state from the player is treated as the end of playback and returns the dialog to
      // Stopped.
      if (e.State == AudioState.Paused)
      {
        Stop();
      }
    }

    void Recorder_AsyncError(object sender, AsyncErrorEventArgs e)
    {
      // Both flags are cleared so the dialog goes back to the plain play/close buttons instead of
      // offering to keep a failed recording.
      m_bFileRecording = false;
      m_bFileRecorded = false;

      m_recorder.Close();
      SetMode(Mode.Stopped);
    }
    
    #endregion
  }
}
