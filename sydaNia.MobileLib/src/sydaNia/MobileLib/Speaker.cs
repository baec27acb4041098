using System.Runtime.InteropServices;

namespace sydaNia.MobileLib
{
  /// <summary>
  /// Plays the system sound that belongs to a message-box tone: the tones are MessageBeep's types,
  /// and the system plays the sound while the call returns at once.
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

    [DllImport("coredll.dll")]
    private static extern bool MessageBeep(Tones uType);

    public static void Beep(Tones aTone)
    {
      MessageBeep(aTone);
    }
  }
}
