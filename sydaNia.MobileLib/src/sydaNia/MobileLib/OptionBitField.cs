using System;

namespace sydaNia.MobileLib
{
        /// <summary>
    /// Common option bit field (sub: 16 bit)
    /// </summary>
    public class OptionBitField
    {
        #region properties

            #region data

        [Flags]
            public enum BitOption : ushort
            {
                /// <summary>
                /// Each option is one bit of a 16-bit mask; new options must use a free power of
                /// two at or below 0x8000.
                /// </summary>
                _Nothing        = 0x00,
                FirstStart      = 0x01,       
                CloseCamOnExit  = 0x02, 
                ShowHints       = 0x04,           
                ShowWeather     = 0x08,           
                ShowMember      = 0x10,            
                ShowCompany     = 0x20,           
                ShowProcess     = 0x40,           
                ShowReport      = 0x80,            
                AutoShowSIP     = 0x100,         // Deprecated Version >3.44    
                ForcePortraitMode = 0x200,           
                ShowMediaTrackDialog = 0x400,     // Deprecated Version >4.20
                ClickTone  = 0x800,               
                MultiMediaCapture = 0x1000,
                AlwaysPlaceSelect = 0x2000,
                FillData = 0xFFFF,          // every option on, as FillField sets them
            }



            public ushort Mask { get; set; }



            #endregion data




        #endregion properties


        #region init

            public OptionBitField()
            {
                // A new field starts with every option off, so Mask is 0.
                ClearField();
            }


            #endregion init




        #region Methods



            #region data



            /// <summary>
            /// initial - set all to off ( no option selected)
            /// </summary>
            public void ClearField()
            {
                SetField(OptionBitField.BitOption._Nothing);
            }


            /// <summary>
            /// inverse clear - set all options on (sub: 65535d )
            /// </summary>
            public void FillField()
            {
                // Sets all 16 bits, including the ones that no named option uses yet.
                SetField((OptionBitField.BitOption)ushort.MaxValue);
            }

      
            /// <summary>
            /// set (without OR!) the whole option bit field to a certain setting
            /// </summary>
            /// <param name="flg"></param>
            private void SetField(OptionBitField.BitOption flg)
            {
                Mask = (ushort)flg;
            }

           

            /// <summary>
            /// set a flt option on method2
            /// </summary>
            /// <param name="flg"></param>
            public void SetOn(OptionBitField.BitOption flg)
            {
                Mask |= (ushort)flg; 
            }
            
            /// <summary>
            /// clear a flg option on method2
            /// </summary>
            /// <param name="flg"></param>
            public void SetOff(OptionBitField.BitOption flg)
            {
                // The inner cast is needed because ~ promotes to int; for example, clearing
                // ShowHints (0x04) ANDs the mask with 0xFFFB.
                Mask &= ((ushort)~(ushort)flg);
            }

            /// <summary>
            /// toggle a flt option on method3
            /// </summary>
            /// <param name="flg"></param>
            public void SetToggle(OptionBitField.BitOption flg)
            {
                Mask ^= (ushort)flg;
            }

            /// <summary>
            /// test for any matching bits of the mask 
            /// </summary>
            /// <param name="flg"></param>
            /// <returns>result</returns>
            public bool AnyOn(OptionBitField.BitOption flg)
            {
                // True if at least one bit of flg is set; a zero flg always gives false.
                return (Mask & (ushort)flg) != 0;
            }

            /// <summary>
            ///  test for all matching bits of the mask
            /// </summary>
            /// <param name="flg"></param>
            public bool AllOn(OptionBitField.BitOption flg)
            {
                // True only if every bit of flg is set; a zero flg always gives true.
                return (Mask & (ushort)flg) == (ushort)flg;
            }


            /// <summary>
            /// test if the two options are identical 
            /// </summary>
            /// <param name="flg"></param>
            public bool IsEqual(OptionBitField.BitOption flg)
            {
                return Mask == (ushort)flg;
            }


            /// <summary>
            /// convert a decimal to flag enum
            /// </summary>
            /// <param name="dec"></param>
            /// <returns>returns the bitoption, called with zero returns no option</returns>
            public static OptionBitField.BitOption DecimalToFlag(decimal dec )
            {
                OptionBitField.BitOption oFlag= OptionBitField.BitOption._Nothing;
                uint ret = 0;


                try
                {
                    // The explicit decimal-to-byte conversion throws OverflowException when the
                    // value is outside 0..255 after truncation, and the catch below then returns
                    // _Nothing.
                    byte out16 = (byte)dec;

                    // Only positions 1..16 produce a bit that survives the ushort cast; 17..32
                    // shift the bit above 16 and the cast drops it to 0. Above 32 the shift count
                    // wraps modulo 32, so 33 gives 1 again.
                    if (out16 > 0 && out16 <= 64)
                    {
                        // Maps position to bit, e.g. dec 3 gives 1 << 2 = 0x04 (ShowHints), and
                        // dec 0 leaves 0.
                        ret = 1U << out16 - 1;
                    }

                    oFlag = (OptionBitField.BitOption)(ushort)ret;

                }
                catch (System.OverflowException e)
                {
                    Console.WriteLine("Exception caught in DecimalToFlag: {0}", e);
                }

                return oFlag;
            }

            /// <summary>
            /// dec display for this flag
            /// </summary>
            /// <returns>dec</returns>
            public string ToStringDec()
            {
                string ret = "";

                try
                {
                    ret = String.Format("{0}", Mask);
                }
                catch (ArgumentNullException e)
                {
                    Console.WriteLine("Exception caught in ToStringDec: {0}", e);
                }
                catch (FormatException e)
                {
                    Console.WriteLine("Exception caught in ToStringDec: {0}", e);
                }

                return ret;
            }

            /// <summary>
            /// hex display for this flag
            /// </summary>
            /// <returns>hex</returns>
            public string ToStringHex()
            {
                string ret = "";

                try
                {
                    // Note that the 'x' in the format string results in lowercase output for
                    // any hexadecimal digits > 9. Use 'X' instead to get uppercase output.
                    ret = String.Format("{0:x8}", Mask);
                }
                catch (ArgumentNullException e)
                {
                    Console.WriteLine("Exception caught in ToStringHex: {0}", e);
                }
                catch (FormatException e)
                {
                    Console.WriteLine("Exception caught in ToStringHex: {0}", e);
                }

                return ret;
            }

            /// <summary>
            /// binary displacy for this flag
            /// </summary>
            /// <returns>bin</returns>
            public string ToStringBin()
            {
                string ret = ""; ;

                try
                {
                    // Gives no leading zeros, so 5 becomes "101" and 0 becomes "0".
                    ret = Convert.ToString(Mask, 2); ;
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

                return ret;
            }




            #endregion data


        #endregion Methods


    }
}
