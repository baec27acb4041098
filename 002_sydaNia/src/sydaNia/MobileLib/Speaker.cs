using System.Media;

namespace sydaNia.MobileLib
{
  /// <summary>
  /// Plays the system sound that belongs to a message-box tone.
  /// </summary>
  public static class Speaker
  {
    public enum Tones
    {
      MB_OK = 0x00,
      MB_ICONHAND = 0x10,
      MB_ICONQUESTION = 0x20,
      MB_ICONEXCLAMATION = 0x30,
      MB_ICONASTERISK = 0x40
    }

    public static void Beep(Tones aTone)
    {
      switch (aTone)
      {
        case Tones.MB_ICONHAND: SystemSounds.Hand.Play(); break;
        case Tones.MB_ICONQUESTION: SystemSounds.Question.Play(); break;
        case Tones.MB_ICONEXCLAMATION: SystemSounds.Exclamation.Play(); break;
        case Tones.MB_ICONASTERISK: SystemSounds.Asterisk.Play(); break;
        default: SystemSounds.Beep.Play(); break;
      }
    }
  }
}
