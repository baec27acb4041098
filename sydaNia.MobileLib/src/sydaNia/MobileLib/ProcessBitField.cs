/*
 * Wraps one byte as a set of ProcessState flags. The Set methods change bits of Mask, the On and
 * Is members test them, and the ToString methods show Mask as letters, decimal, hex or binary.
 * DecimalToFlag turns a bit number into the matching single flag.
 */
using System;
using System.Text;

namespace sydaNia.MobileLib
{
  public class ProcessBitField
  {
    [FlagsAttribute]
    public enum ProcessState : byte
    {
      _Empty = 0,
      StartIsBad = 1 << 0, 
      FinishIsBad = 1 << 1,
      Info = 1 << 2,
      AlreadyChecked = 1 << 3,
      Completed = 1 << 4
         
    }
    public Byte Mask { get; set; }

    public ProcessBitField()
    {
      ClearField();
    }
    public void ClearField()
    {
      SetField(ProcessState._Empty);
    }
    public void FillField()
    {
      // 255 sets all eight bits, including the three that have no named flag.
      SetField((ProcessState)(Byte)255);
    }
    private void SetField(ProcessState flg)
    {
      Mask = (Byte)flg;
    }
    public void SetOn(ProcessState flg)
    {
      Mask = (Byte)(Mask | (Byte)flg);
    }
    public void SetOff(ProcessState flg)
    {
      // Clears only the given bits, so Mask 7 with FinishIsBad (2) gives 5.
      Mask = (Byte)(Mask & (Byte)~((Byte)flg));
    }
    public void SetToggle(ProcessState flg)
    {
      Mask = (Byte)(Mask ^ (Byte)flg);
    }
    public bool AnyOn(ProcessState flg)
    {
      // AnyOn needs one shared bit and AllOn needs all of them. Mask 5 with StartIsBad|FinishIsBad
      // (3) gives AnyOn true, since 5 & 3 = 1, and AllOn false, since 1 is not 3.
      return (Mask & (Byte)flg) != 0;
    }
    public bool AllOn(ProcessState flg)
    {
      return (Mask & (Byte)flg) == (Byte)flg;
    }
    public bool IsEqual(ProcessState flg)
    {
      return Mask == (Byte)flg;
    }
    public bool IsEmpty
    {
      get
      {
        return Mask == 0;
      }
    }

    public static ProcessState DecimalToFlag(Decimal dec)
    {
      ProcessState result = ProcessState._Empty;

      UInt32 bitflagvalue = 0;
      try
      {
        // The decimal is cut to a byte, so fractions are dropped (3.7 gives 3). Values outside 0
        // to 255 throw OverflowException, which is caught below and leaves _Empty.
        UInt32 bitcount = (UInt32)(Byte)dec;
        if (bitcount > 0 && bitcount <= 64)
          bitflagvalue = ((UInt32)1) << ((Int32)(bitcount-1));
        result = (ProcessState)(Byte)bitflagvalue;
      } 
      catch (OverflowException e )
      {
        Console.WriteLine("Exception caught in DecimalToFlag: {0}", e);
      }

      return result;
    }


    public string ToStringFirstLetter()
    {
      try
      {
        // Mask 0 gives an empty string. Otherwise the result has three characters, one per flag:
        // StartIsBad|Info gives 'S I', and Completed alone gives three spaces.
        if (Mask != 0)
        {
          StringBuilder strRes = new StringBuilder(4);
          strRes.Append(AnyOn(ProcessState.StartIsBad) ? "S" : " ");
          strRes.Append(AnyOn(ProcessState.FinishIsBad) ? "E" : " ");
          strRes.Append(AnyOn(ProcessState.Info) ? "I" : " ");
          return strRes.ToString();
        }
      }
      catch (ArgumentNullException e)
      {
        Console.WriteLine("Exception caught in ToStringFirstLetter: {0}", e);
      }
      catch (FormatException e)
      {
        Console.WriteLine("Exception caught in ToStringFirstLetter: {0}", e);
      }
      return "";
    }
    public string ToStringDec()
    {
      string strRes = "";
      try
      {
        strRes =  string.Format("{0}", Mask);
      }
      catch (ArgumentNullException e)
      {
        Console.WriteLine("Exception caught in ToStringDec: {0}", e);
      }
      catch (FormatException e)
      {
        Console.WriteLine("Exception caught in ToStringDec: {0}", e);
      }

      return strRes;
    }
    public string ToStringHex()
    {
      string strRes = "";
      try
      {
        // x8 pads to eight hex digits, so Mask 20 gives '00000014'.
        strRes = string.Format("{0:x8}", Mask);
      }
      catch (ArgumentNullException e)
      {
        Console.WriteLine("Exception caught in ToStringHex: {0}", e);
      }
      catch (FormatException e)
      {
        Console.WriteLine("Exception caught in ToStringHex: {0}", e);
      }

      return strRes;
    }
    public string ToStringBin()
    {
      string strRes = "";
      try
      {
        // No padding is added, so Mask 5 gives '101'.
        strRes = Convert.ToString(Mask, 2);    
      }
      catch (InvalidCastException e)
      {
        Console.WriteLine("Exception caught in ToStringBin: {0}", e);
      }
      catch (OverflowException e)
      {
        Console.WriteLine("Exception caught in ToStringBin: {0}", e);
      }
      catch (ArgumentNullException e)
      {
        Console.WriteLine("Exception caught in ToStringBin: {0}", e);
      }
      catch (FormatException e)
      {
        Console.WriteLine("Exception caught in ToStringBin: {0}", e);
      }
      return strRes;

    }

  }
}
