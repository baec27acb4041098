using System;

namespace sydaNia.MobileLib
{
  /// <summary>
  /// Change flags of a protocol row, kept as one byte like ProcessBitField and stored as its
  /// decimal value in the ChangeState column.
  /// </summary>
  public abstract class ChangeBitFieldBase
  {
    public Byte Mask { get; set; }

    protected void SetOn(Byte flg)
    {
      Mask = (Byte)(Mask | flg);
    }
    protected bool IsEqual(Byte flg)
    {
      return Mask == flg;
    }
    public string ToStringDec()
    {
      return string.Format("{0}", Mask);
    }
  }

  public class MemberChangeBitField : ChangeBitFieldBase
  {
    [FlagsAttribute]
    public enum ChangeState : byte
    {
      _Empty = 0,
      NoteChange = 1 << 0
    }
    public void SetOn(ChangeState flg) { SetOn((Byte)flg); }
    public bool IsEqual(ChangeState flg) { return IsEqual((Byte)flg); }
  }

  public class ProcessChangeBitField : ChangeBitFieldBase
  {
    [FlagsAttribute]
    public enum ChangeState : byte
    {
      _Empty = 0,
      Changed = 1 << 0,
      NoteChange = 1 << 1,
      CraftNoteChange = 1 << 2,
      InstructState = 1 << 3
    }
    public void SetOn(ChangeState flg) { SetOn((Byte)flg); }
    public bool IsEqual(ChangeState flg) { return IsEqual((Byte)flg); }
  }

  public class SyncLogChangeBitField : ChangeBitFieldBase
  {
  }
}
