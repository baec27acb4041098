/*
 * Gathers static helpers for a Windows CE device program: string slicing and lenient parsing with
 * fallback values, registry access that reports failures to DebugLog, device identity read through
 * TAPI and the registry, bitmap and text-layout helpers, native tree view messages, week and
 * working-day arithmetic, and network reachability checks. Most helpers stand alone, but a few
 * chain: GetThemeColor passes the hex text from GetRegistryValueAsString2 to GetColorfromHexRGB,
 * and SetPPC_GUID reads a stored id, else tries GetIMEI, else GetNewCompactGUID, and writes the
 * result with SetRegistryValue. DaysNeeded builds on TotalDaysBetween, which subtracts WeekendDays
 * computed by the nested Weekend class. GetFirstDateOfWeek and GetLastDateOfWeek step day by day
 * until GetWeekNumber changes. No fields keep state between calls.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Win32;
using OpenNETCF.Tapi;
using Microsoft.WindowsCE.Forms;
using InTheHand;
using IImaging;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using sydaNia.MobileLib.Win32;

namespace sydaNia.MobileLib
{
    public static class Utility
    {
        /// <summary>
        /// Scans only the top-level entries of the root folder and returns the full path of the
        /// first one whose attributes include both Directory and Temporary, or null when none does;
        /// subfolders are not searched.
        /// </summary>
        public static string FindStorageCard()
        {
            string storage = null;   // default value
            // create a new DirectoryInfo object
            DirectoryInfo di = new DirectoryInfo(@"\");
            // create a constant containing the flag we look for
            FileAttributes contains = FileAttributes.Directory | FileAttributes.Temporary;
            // iterate folders at \
            foreach (FileSystemInfo fi in di.GetFileSystemInfos())
            {
                // Comparing against the whole mask requires both bits: an ordinary folder has
                // Directory alone, which differs from Directory|Temporary, so it is skipped.
                if ((fi.Attributes & contains) == contains)
                {
                    // the folder is the storage card
                    storage = fi.FullName;
                    break;
                }
            }
            return storage;
        }

        /// <summary>
		/// Call a "Beep" function. Uses Speaker class of the OpenNetCF library.
		/// </summary>
		public static void Beep()
        {
            Speaker.Beep(Speaker.Tones.MB_OK);
        }

        /// <summary>
        /// Convert Rectangle to String
        /// </summary>
        public static string RectangleToString(Rectangle rc)
        {
            // Example: a rectangle at 5,10 sized 20 by 30 gives "{X=5,Y=10,Width=20,Height=30}".
            return "{X=" + rc.X + ",Y=" + rc.Y + ",Width=" + rc.Width + ",Height=" + rc.Height + "}";
        }

        /// <summary>
        /// Format "N" gives the 32 hex digits with no hyphens or braces, and ToUpper turns the
        /// letters a–f into A–F, so the result is always 32 characters.
        /// </summary>
        public static string GetNewCompactGUID()
        {
            Guid guid = GuidHelper.NewGuid();
            return guid.ToString("N").ToUpper();
        }

        /// <summary>
		/// Get the date value of a string.
		/// </summary>
		public static bool GetDate(string value, out DateTime dt)
        {
            // DateTime.Parse reads the text with the current culture, so the same string can parse
            // differently under another device locale; null, empty or unparsable input all set dt
            // to DateTime.MinValue and return false.
            if (!String.IsNullOrEmpty(value))
            {
                try
                {
                    dt = DateTime.Parse(value);
                    return true;
                }
                catch
                {

                }
            }
            dt = DateTime.MinValue;
            return false;
        }

        /// <summary>
		/// Returns a string representation of a datetime that uses the universal sorting format.
		/// This format is much less ambiguous than the regional formats.
		/// </summary>
		/// <param name="aDateTime">The datetime to convert</param>
		/// <returns>A string representation of the date in universally-recognizable format</returns>
		public static string GetSortableDateTimeString(DateTime aDateTime)
        {
            try
            {
                String result = null;
                // DateTime.MinValue is treated as "no date" and yields null; any other value gives
                // the "s" pattern yyyy-MM-ddTHH:mm:ss with no time zone, which sorts correctly as
                // plain text.
                if (aDateTime != DateTime.MinValue)
                {
                    result = aDateTime.ToString("s");
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
		/// Get the Left side of the string
		/// </summary>
		public static string Left(string param, int length)
        {
            // Substring throws ArgumentOutOfRangeException when length is negative or larger than
            // param.Length, and a null param throws as well; the length is not clamped.
            string result = param.Substring(0, length);

            return result;
        }

        /// <summary>
		/// Get the Right side of the string
		/// </summary>
		public static string Right(string param, int length)
        {
            // Takes the last length characters, e.g. Right("abcdef", 2) gives "ef"; a length above
            // param.Length makes the start index negative and throws.
            string result = param.Substring(param.Length - length, length);

            return result;
        }

        /// <summary>
        /// Get a part of the string from a start position with a determined length
        /// </summary>
        public static string Mid(string param, int startIndex, int length)
        {
            try
            {
                // startIndex is 1-based: Mid("abcdef", 2, 3) starts at index 1 and returns "bcd".
                // Any out-of-range position, or a null param, is caught and the string "0" is
                // returned instead.
                string result = param.Substring(startIndex - 1, length);
                return result;
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// Return all of the string in a start position
        /// </summary>
        public static string Mid(string param, int startIndex)
        {
            // Uses the same 1-based start as the three-argument overload, e.g. Mid("abcdef", 3)
            // gives "cdef", but an out-of-range start throws to the caller instead of returning
            // "0".
            string result = param.Substring(startIndex - 1);
            return result;
        }

        /// <summary>
        /// Reads one value beneath aSubKey and formats it by its registry kind; an absent subkey
        /// gives "", and any exception is reported to DebugLog and also gives "".
        /// </summary>
        public static string GetRegistryValueAsString2(RegistryKey aRegKey, string aSubKey, string aKeyName)
        {
            string result = "";
            try
            {
                // The parameter is replaced by the opened subkey, so the finally block closes that
                // subkey after the value has been read.
                aRegKey = aRegKey.OpenSubKey(aSubKey);

                if (aRegKey == null)
                {
                    return result;
                }

                RegistryValueKind registryValueKind = aRegKey.GetValueKind(aKeyName);
                switch (registryValueKind)
                {
                    case RegistryValueKind.Binary:
                        byte[] databinary = (byte[])aRegKey.GetValue(aKeyName);
                        var sb = new System.Text.StringBuilder(databinary.Length);
                        for (int i = 0; i < databinary.Length; i++)
                        {
                            // Each byte becomes a space plus two upper-case hex digits, so bytes
                            // 0x1F, 0xA0 give " 1F A0"; TrimEnd removes nothing at the front, so
                            // the leading space stays.
                            sb.Append(string.Format(" {0:X2}", databinary[i]));
                        }
                        return sb.ToString().TrimEnd();

                    case RegistryValueKind.MultiString:
                        string[] mstrings = (string[])aRegKey.GetValue(aKeyName);
                        // A multi-string value is joined with ", ", e.g. the strings a and b give
                        // "a, b".
                        return string.Join(", ", mstrings);

                    default:
                        // Any other kind, such as a string or DWORD, goes through ToString.
                        result = aRegKey.GetValue(aKeyName, "").ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                DebugLog.Instance.REPORT(ex);
            }
            finally
            {
                if (aRegKey != null)
                {
                    aRegKey.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Same lookup as GetRegistryValueAsString2, but every kind goes through ToString, so a
        /// binary value comes back as the array's type name ("System.Byte[]") and not its bytes.
        /// </summary>
        public static string GetRegistryValueAsString(RegistryKey aRegKey, string aSubKey, string aKeyName)
        {
            string result = "";
            try
            {
                aRegKey = aRegKey.OpenSubKey(aSubKey);

                if (aRegKey == null)
                {
                    return result;
                }

                result = aRegKey.GetValue(aKeyName, "").ToString();
            }
            catch (Exception ex)
            {
                DebugLog.Instance.REPORT(ex);
            }
            finally
            {
                if (aRegKey != null)
                {
                    aRegKey.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// CreateSubKey opens the subkey or creates it when absent, so writes also work for a new
        /// path. Returns true only when both calls complete; an exception is reported to DebugLog
        /// and gives false.
        /// </summary>
        public static bool SetRegistryValue(RegistryKey aRegKey, string aSubKey, string aKeyName, object optionValue)
        {
            bool result = false;
            try
            {
                aRegKey = aRegKey.CreateSubKey(aSubKey);
                aRegKey.SetValue(aKeyName, optionValue);

                result = true;
            }
            catch (Exception ex)
            {
                DebugLog.Instance.REPORT(ex);
            }
            finally
            {
                if (aRegKey != null)
                {
                    aRegKey.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// The enum member's integer value is used as the value name under Software\Microsoft\Color
        /// in HKEY_LOCAL_MACHINE; Color.Empty is returned when that lookup gives an empty string.
        /// </summary>
        public static Color GetThemeColor(ThemeColors aThemeColor)
        {
            // HKEY_LOCAL_MACHINE\Software\Microsoft\Color\13
            string colorValue = GetRegistryValueAsString2(Registry.LocalMachine, @"Software\Microsoft\Color", ((int)aThemeColor).ToString());

            if (!String.IsNullOrEmpty(colorValue))
            {
                // Assumes the value is a binary value that GetRegistryValueAsString2 turns into a
                // hex string. The first six hex digits are then read as RRGGBB, and a shorter
                // string throws here.
                colorValue = colorValue.Replace(" ", "").Substring(0, 6);
                return GetColorfromHexRGB(colorValue);
            }

            return Color.Empty;
        }

        /// <summary>
        /// The owner getters read HKEY_CURRENT_USER and, like GetDeviceName, return "" when the key
        /// or value is absent.
        /// </summary>
        public static string GetDeviceOwnerName()
        {
            return GetRegistryValueAsString(Registry.CurrentUser, @"ControlPanel\Owner", "Name");
        }

        public static string GetDeviceOwnerMail()
        {
            return GetRegistryValueAsString(Registry.CurrentUser, @"ControlPanel\Owner", "E-mail");
        }

        public static string GetDeviceOwnerPhone()
        {
            return GetRegistryValueAsString(Registry.CurrentUser, @"ControlPanel\Owner", "Telephone");
        }

        public static string GetDeviceName()
        {
            return GetRegistryValueAsString(Registry.LocalMachine, @"Ident", "Name");
        }

        /// <summary>
        /// Reads IMEI Number
        /// Original Source: http://www.opennetcf.com/library/sdf/html/2001dee7-66eb-1dce-eca6-5806d6d78840.htm
        /// Read Tapi Operators
        /// </summary>
        public static string GetIMEI()
        {
            // Returns the serial number reported for TAPI line device 0, with trailing NUL
            // characters removed, or null when TAPI cannot be initialised, the line cannot be
            // opened or the query fails.
            string TelID = null;
            try
            {
                Tapi m_Tapi = new Tapi();
                m_Tapi.Initialize();

                try
                {
                    Line m_Line = m_Tapi.CreateLine(0, LINEMEDIAMODE.INTERACTIVEVOICE, LINECALLPRIVILEGE.MONITOR | LINECALLPRIVILEGE.OWNER);

                    LINEGENERALINFO m_GenInfo = new LINEGENERALINFO(1024);
                    // Store runs before lineGetGeneralInfo and Load runs after it, around the same
                    // 1024-byte Data buffer that the native call receives, so SerialNumber is read
                    // only after the call has returned.
                    m_GenInfo.Store();

                    CellTSP.lineGetGeneralInfo(m_Line.hLine, m_GenInfo.Data);
                    m_GenInfo.Load();

                    // Return the ID
                    TelID = m_GenInfo.SerialNumber.TrimEnd(new char[] { '\0' });
                }
                catch (TapiException)
                {

                }

                // A TapiException from opening or querying the line is caught inside, so Shutdown
                // still runs; any other exception goes to the outer catch.
                m_Tapi.Shutdown();
            }
            catch
            {
            }
            return TelID;
        }

        /// <summary>
        /// Reads the phone number
        /// Original Source: http://www.opennetcf.com/library/sdf/html/2001dee7-66eb-1dce-eca6-5806d6d78840.htm
        /// Read Tapi Operators
        /// </summary>
        public static string GetPhoneNumber()
        {
            // Walks every TAPI line device and, for the first one whose provider name is the
            // cellular TAPI service provider, decodes the number from its address capabilities;
            // null when no device matches or anything throws.
            string strPhoneNumber = null;
            string Temp;

            try
            {
                Tapi m_Tapi = new Tapi();
                m_Tapi.Initialize();
                for (int i = 0; i < m_Tapi.NumDevices; i++)
                {
                    LINEDEVCAPS m_DevCaps = new LINEDEVCAPS(1024);
                    m_DevCaps.Store();
                    // The version is negotiated per device, and that device's version is passed to
                    // both lineGetDevCaps and lineGetAddressCaps.
                    int API = m_Tapi.NegotiateVersion(i);
                    int result = NativeTapi.lineGetDevCaps(m_Tapi.hLineApp, i, API, 0, m_DevCaps.Data);
                    // A non-negative result means lineGetDevCaps succeeded; a failing device is
                    // skipped, and the loop goes on to the next one.
                    if (result >= 0)
                    {
                        m_DevCaps.Load();

                        if ((m_DevCaps != null) && (m_DevCaps.ProviderName == "Cellular TAPI Service Provider"))
                        {
                            LINEADDRESSCAPS m_AddCaps = new LINEADDRESSCAPS(1024);
                            m_AddCaps.Store();
                            result = NativeTapi.lineGetAddressCaps(m_Tapi.hLineApp, i, 0,
                                                                   API, 0, m_AddCaps.Data);
                            m_AddCaps.Load();

                            // The address is UTF-16 text stored inside Data at dwAddressOffset and
                            // dwAddressSize bytes long; trailing NULs are removed on the next
                            // line.
                            Temp = System.Text.Encoding.Unicode.GetString(m_AddCaps.Data,
                                m_AddCaps.dwAddressOffset, m_AddCaps.dwAddressSize);

                            strPhoneNumber = Temp.TrimEnd(new char[] { '\0' });

                            m_AddCaps = null;
                            // Only the first matching device is used.
                            break;
                        }
                    }
                }
                m_Tapi.Shutdown();
            }
            catch
            {
            }
            return strPhoneNumber;
        }

        /// <summary>
        /// Returns a device identifier and stores it: unless aForceNew is set, a stored PPC_GUID
        /// value is reused; otherwise the IMEI is tried, then a new 32-character GUID, and the
        /// result is written back under the same key in HKEY_LOCAL_MACHINE.
        /// </summary>
        public static string SetPPC_GUID(bool aForceNew)
        {
            string guid;
            if (!aForceNew)
            {
                guid = GetRegistryValueAsString(Registry.LocalMachine, @"Software\rentanor\pro-Report 2.0", "PPC_GUID");
                if (!string.IsNullOrEmpty(guid))
                {
                    // Trailing NUL characters are removed, the same trimming GetIMEI applies to
                    // its result.
                    return guid.TrimEnd(new char[] { (char)0 });
                }
            }

            // A readable IMEI gives the same id on every call, while GetNewCompactGUID gives a
            // different one each time.
            guid = GetIMEI();
            if (string.IsNullOrEmpty(guid))
            {
                guid = GetNewCompactGUID();
            }

            SetRegistryValue(Registry.LocalMachine, @"Software\rentanor\pro-Report 2.0", "PPC_GUID", guid);

            return guid;
        }

        /// <summary>
        /// Copies bmp into a new bitmap of the same size and skips every pixel that matches the
        /// top-left pixel's colour, so those areas show cBackground, or the new bitmap's initial
        /// pixels when cBackground is Color.Empty.
        /// </summary>
        public static Bitmap FakeTransparent(Bitmap bmp, Color cBackground)
        {
            Bitmap bmpNew = new Bitmap(bmp.Width, bmp.Height);
            ImageAttributes imgAttr = new ImageAttributes();
            Graphics g = Graphics.FromImage(bmpNew);

            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);

            if (cBackground != Color.Empty)
            {
                SolidBrush sb = new SolidBrush(cBackground);
                g.FillRectangle(sb, rect);
            }

            Color color = bmp.GetPixel(0, 0);
            // A colour-key range from color to color makes DrawImage skip exactly that one colour.
            imgAttr.SetColorKey(color, color);

            Rectangle rc = new Rectangle(0, 0, bmp.Width, bmp.Height);
            g.DrawImage(bmp, rc, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, imgAttr);

            return bmpNew;
        }

        /// <summary>
        /// CF2 Thumb alternative
        /// 
        /// http://www.codeproject.com/KB/cs/OpaqueOrTransparentImage.aspx
        /// </summary>
        public static Bitmap GetThumbnail_Managed(Bitmap image, int width, int height)
        {
            // Stretches the whole image to exactly width by height without keeping the aspect
            // ratio, so a 640×480 image drawn into 100×100 is squeezed more horizontally than
            // vertically. The caller owns the returned bitmap.
            Bitmap resizedimage = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(resizedimage);
            g.DrawImage(image, new Rectangle(0, 0, width, height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            g.Dispose();

            return resizedimage;
        }

        /// <summary>
        /// Decoding and scaling are left to ImageUtils.FromStreamNative; a null stream or any
        /// exception yields null.
        /// </summary>
        public static Bitmap GetThumbnail_Native(Stream aImageStream, Size aThumbSize)
        {
            try
            {
                if (aImageStream != null)
                {
                    return ImageUtils.FromStreamNative(aImageStream, aThumbSize.Width, aThumbSize.Height);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }


        /// <summary>
        /// Works like the stream overload but takes a file path; a null, empty or missing path
        /// returns null without calling ImageUtils.
        /// </summary>
        public static Bitmap GetThumbnail_Native(string aImagePath, Size aThumbSize)
        {
            try
            {
                if (!String.IsNullOrEmpty(aImagePath) && File.Exists(aImagePath))
                {
                    return ImageUtils.FromFileNative(aImagePath, aThumbSize.Width, aThumbSize.Height);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Estimates the size of text wrapped to desWidth by simulating word wrap one character at
        /// a time. The returned width is always desWidth, and the height is the single-line height
        /// of the whole text plus one lineHeight for each extra line.
        /// </summary>
        public static SizeF MeasureStringExtend(Graphics g, string text, Font font, int desWidth)
        {
            string calcText = text;
            string testText;
            int calcIndex = 1;
            int lineCounter = 0;

            SizeF a = g.MeasureString(text, font);

            SizeF b = g.MeasureString("A", font);
            float lineHeight = b.Height;

            // Text that already fits leaves lineCounter at 0, so the height is just a.Height.
            if (a.Width > desWidth)
            {
                while (calcText.Length > 0)
                {
                    // Reaching the end of the remaining text counts its last line.
                    if (calcIndex > calcText.Length)
                    {
                        lineCounter++;
                        break;
                    }

                    testText = calcText.Substring(0, calcIndex);
                    int lineWidth = (int)g.MeasureString(testText, font).Width;
                    if (lineWidth > desWidth)
                    {
                        // On overflow the line ends at the last space in the prefix, and that
                        // space is dropped. With no space after position 0, the whole prefix,
                        // including the character that overflowed, becomes the line. calcIndex is
                        // reset to 0, and the increment below makes it 1 for the next line.
                        int index = testText.LastIndexOf(" ");
                        if (index > 0)
                        {
                            calcText = calcText.Substring(index + 1, calcText.Length - (index + 1));
                            lineCounter++;
                            calcIndex = 0;
                        }
                        else
                        {
                            calcText = calcText.Substring(calcIndex, calcText.Length - calcIndex);
                            lineCounter++;
                            calcIndex = 0;
                        }
                    }

                    calcIndex++;
                }
            }

            // Example: three wrapped lines give lineCounter 3, so the height is 2 * lineHeight +
            // a.Height.
            return new SizeF(desWidth, Math.Max(lineCounter - 1, 0) * lineHeight + a.Height);
        }

        /// <summary>
        /// Counts wrapped lines by adding words one at a time and returns the line count times the
        /// height of "A". The Graphics passed in is disposed in finally, so the caller must not use
        /// it afterwards; any exception returns 0.
        /// </summary>
        public static int GetTextHeight(Graphics g, string text, Font font, int width)
        {
            bool edited = true;
            int charactorHeight = (int)g.MeasureString("A", font).Height;
            int textHeight = 0;
            string aux = "";
            SizeF length;

            // Padding each "\r\n" with spaces makes it a separate word, so an explicit line break
            // shows up as its own token.
            string[] words = text.Replace("\r\n", " \r\n ").Split(' ');

            try
            {
                for (int i = 0; i < words.Length; i++)
                {
                    aux = aux + words[i] + " ";
                    length = g.MeasureString(aux.TrimEnd(new char[0]), font);

                    // A line ends at a break token or when the text so far is wider than width. If
                    // the overflowing word followed words that fit (edited false), i is stepped
                    // back so that word starts the next line. A word too wide to fit on a line by
                    // itself (edited true) is counted as its own line and not retried.
                    if (words[i] == "\r\n" || length.Width > width)
                    {
                        if (words[i] != "\r\n" && !edited)
                        {
                            i--;
                        }
                        aux = string.Empty;
                        edited = true;
                        textHeight += charactorHeight;
                    }
                    else
                    {
                        edited = false;
                    }
                }
                // Counts the last, unfinished line, so an empty string still gives one line
                // height.
                textHeight += charactorHeight;

                return textHeight;
            }
            catch
            {
                return 0;
            }
            finally
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Breaks text into lines no wider than width: at line breaks, else at the last space that
        /// fits (aBreakWords: at the last character that fits). A word wider than width is cut.
        /// Lines are slices of text without the spaces at the break.
        /// </summary>
        public static WrapTextData WrapText(Graphics g, string text, Font font, int width, bool aBreakWords)
        {
            // Null text is treated as empty, which yields no lines.
            text = text ?? string.Empty;
            var lines = new System.Collections.Generic.List<DrawLineData>();
            float maxWidth = 0;
            int pos = 0;
            while (pos < text.Length)
            {
                // Each pass of the outer loop handles one paragraph, ending at '\n' or at the end
                // of the text; paraEnd leaves out a '\r' just before the '\n', and pos then moves
                // past the '\n'.
                int end = text.IndexOf('\n', pos);
                if (end < 0)
                    end = text.Length;
                int paraEnd = (end > pos && text[end - 1] == '\r') ? end - 1 : end;
                int start = pos;
                // An empty paragraph still runs the do-loop once: hi is 0, fit stays 0, and a
                // zero-length line is added, so blank lines keep their place. A final '\n' adds no
                // empty line, because pos then equals text.Length.
                do
                {
                    // Longest prefix that fits (at least one character).
                    int lo = 1, hi = paraEnd - start, fit = Math.Min(1, hi);
                    // Binary search on prefix length, based on width growing with length. With hi
                    // 10 and room for 6 characters: mid 5 fits and lo becomes 6; mid 8 fails and
                    // hi becomes 7; mid 6 fits and lo becomes 7; mid 7 fails; fit is 6. Since fit
                    // starts at 1, a single over-wide character still advances.
                    while (lo <= hi)
                    {
                        int mid = (lo + hi) / 2;
                        if (g.MeasureString(text.Substring(start, mid), font).Width <= width)
                        {
                            fit = mid;
                            lo = mid + 1;
                        }
                        else
                            hi = mid - 1;
                    }
                    int len = fit;
                    if (!aBreakWords && start + fit < paraEnd)
                    {
                        // LastIndexOf searches backwards from start+fit, the first character that
                        // did not fit, over fit+1 characters, so a space right after the fitting
                        // prefix also counts. Example: "hello world" with fit 9 finds the space at
                        // 5 and gives the line "hello". A space only at start is not used, and the
                        // line is cut at fit.
                        int space = text.LastIndexOf(' ', start + fit, fit + 1);
                        if (space > start)
                            len = space - start;
                    }
                    // Trailing spaces are trimmed from the stored line, and the next line's
                    // leading spaces are skipped below, so the spaces at a break belong to no
                    // line; DrawLineData gets the start offset and the trimmed length.
                    string line = text.Substring(start, len).TrimEnd(' ');
                    lines.Add(new DrawLineData(start, line.Length));
                    maxWidth = Math.Max(maxWidth, g.MeasureString(line, font).Width);
                    start += len;
                    while (start < paraEnd && text[start] == ' ')
                        start++;
                } while (start < paraEnd);
                pos = end + 1;
            }
            // The line height is measured on "Ag", which has an ascender and a descender, and
            // rounded up; the widest line is also rounded up.
            int lineHeight = (int)Math.Ceiling(g.MeasureString("Ag", font).Height);
            return new WrapTextData(lines.ToArray(), font, lineHeight, (int)Math.Ceiling(maxWidth));
        }

        /// <summary>
        /// Check a input for int16 value
        /// </summary>
        public static bool IsValidNumberInput(string input)
        {
            // Null or empty input counts as valid; otherwise the text must parse within the Int16
            // range -32768..32767, so "40000" or "12a" return false.
            if (!String.IsNullOrEmpty(input))
            {
                try
                {
                    Convert.ToInt16(input);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        public static decimal GetDECPartFromString(string aString, decimal aReturnValueIfNull)
        {
            if (!String.IsNullOrEmpty(aString))
            {
                try
                {
                    // Every '.' becomes ',' before parsing with the current culture and
                    // NumberStyles.Number, so the result depends on the device culture: where ','
                    // is the decimal separator, "12.5" reads as 12.5. Unparsable text returns
                    // aReturnValueIfNull.
                    return decimal.Parse(aString.Replace('.', ','), System.Globalization.NumberStyles.Number);
                }
                catch (Exception)
                {
                }
            }
            return aReturnValueIfNull;
        }

        /// <summary>
        /// Get a INT32 part of a string
        /// </summary>
        public static int GetINTPartFromString(string aString, int aReturnValueIfNull = 0)
        {
            if (!String.IsNullOrEmpty(aString))
            {
                try
                {
                    // All digits are joined, and every other character, including a minus sign, is
                    // skipped: "a1-2b3" gives 123, and text without digits gives 0, not
                    // aReturnValueIfNull. Going past int.MaxValue throws inside checked and
                    // returns aReturnValueIfNull.
                    int money = 0;
                    foreach (char c in aString)
                        if (Char.IsDigit(c))
                            money = checked(money * 10 + (c - '0'));
                    return money;
                }
                catch (Exception)
                {
                }
            }
            return aReturnValueIfNull;
        }

        /// <summary>
        /// Get a BYTE value from string
        /// </summary>
        public static byte GetBYTEFromString(string aString, byte aReturnValueIfNullOrError)
        {
            if (!String.IsNullOrEmpty(aString))
            {
                try
                {
                    // byte.Parse accepts only 0 to 255, so "256" or "-1" return the default.
                    return byte.Parse(aString);
                }
                catch (Exception)
                {
                }
            }
            return aReturnValueIfNullOrError;
        }

        /// <summary>
        /// Get a INT32 value from string
        /// </summary>
        public static int GetINTFromString(string aString, int aReturnValueIfNullOrError)
        {
            // A lone "-" returns the default before parsing. NumberStyles.Integer allows
            // surrounding whitespace and a leading sign, so " -42 " gives -42.
            if (!String.IsNullOrEmpty(aString) && aString != "-")
            {
                try
                {
                    return Int32.Parse(aString, System.Globalization.NumberStyles.Integer);
                }
                catch (Exception)
                {
                }
            }
            return aReturnValueIfNullOrError;
        }

        /// <summary>
        /// Builds a number from all digits in the object's string form, negated when that string
        /// starts with '-' and ignoreSign is false: "-12a3" gives -123, or 123 with ignoreSign.
        /// null and DBNull give 0. On overflow the catch keeps x as built from the digits before
        /// it.
        /// </summary>
        public static int GetNumericalPartFromObject(object myObject, bool ignoreSign)
        {
            int x = 0;
            bool sign = false;
            if (myObject != null && myObject != DBNull.Value)
            {
                try
                {
                    if (myObject.ToString() != string.Empty)
                    {
                        sign = (myObject.ToString()[0] == '-');
                        foreach (char c in myObject.ToString())
                        {
                            if (Char.IsDigit(c))
                            {
                                x = checked(x * 10 + (c - '0'));
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            if (ignoreSign)
            {
                return x;
            }

            return sign ? -x : x;
        }

        /// <summary>
		/// Return a value if the object is a valid input
		/// </summary>
		/// <param name="myObject">Object</param>
		/// <returns>Object</returns>
		public static object GetValueFromObject(object myObject)
        {
            // Only null and DBNull.Value map to null; every other object, including an empty
            // string, comes back unchanged, since a non-empty string's ToString is the same text.
            object result = null;
            try
            {
                if (myObject != null && myObject != DBNull.Value)
                {
                    if (myObject.GetType() == typeof(string) && myObject.ToString().Length != 0)
                    {
                        result = myObject.ToString();
                    }
                    else
                    {
                        result = myObject;
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
		/// Check a string for a boolean value
		/// </summary>
		public static bool CheckBoolString(string myString, bool aReturnValueIfNull)
        {
            if (String.IsNullOrEmpty(myString))
            {
                return aReturnValueIfNull;
            }

            try
            {
                // Convert.ToBoolean accepts only "True" or "False" in any letter case, with
                // surrounding whitespace allowed; "1" or "yes" return aReturnValueIfNull.
                return Convert.ToBoolean(myString);
            }
            catch
            {
                return aReturnValueIfNull;
            }
        }

        /// <summary>
        /// Returns a string if a value is a valid input
        /// </summary>
        public static string CheckNullString(string myString, string aReturnValueIfNull = null)
        {
            // Null and "" both map to aReturnValueIfNull; whitespace-only text is returned
            // unchanged.
            if (String.IsNullOrEmpty(myString))
            {
                return aReturnValueIfNull;
            }
            return myString;
        }

        /// <summary>
		/// Returns a string if a value is a valid string
		/// </summary>
		public static string GetStringFromObject(object myObject, string defaultValue)
        {
            // Only a non-empty string object is returned; null, DBNull, "" and any non-string
            // value such as an int give defaultValue.
            string result = defaultValue;

            try
            {
                if (myObject != null && myObject != DBNull.Value)
                {
                    if (myObject is string)
                    {
                        result = myObject.ToString();
                        if (result.Length == 0)
                        {
                            result = defaultValue;
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Get the string for day and date
        /// </summary>
        public static string GetShortDateStringWithDay(DateTime dt)
        {
            try
            {
                // ShortestDayNames is indexed by DayOfWeek, where Sunday is 0; an index error or
                // any other exception gives null.
                return string.Format("{0} {1}", new object[]
				{
					Static.ShortestDayNames[(int)dt.DayOfWeek],
					dt.ToShortDateString()
				});
            }
            catch
            {
                return null;
            }
        }

        public static string GetShortDateAndTimeStringWithDay(DateTime dt, string aSeparator)
        {
            try
            {
                // {1:d} and {1:t} format the same DateTime as the current culture's short date and
                // short time, with aSeparator between them; the day name comes first, followed by
                // one space.
                return string.Format("{0} {1:d}{2}{1:t}", new object[]
				{
					Static.ShortestDayNames[(int)dt.DayOfWeek],
					dt,
					aSeparator
				});
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// hexvalue is read as a base-16 integer and passed to Color.FromArgb(int), whose top byte
        /// is alpha, so six digits such as "FF8000" give alpha 0 with red 255, green 128 and blue
        /// 0. Null or empty gives Color.Transparent, and non-hex text throws.
        /// </summary>
        public static Color GetColorfromHexRGB(string hexvalue)
        {
            if (String.IsNullOrEmpty(hexvalue))
            {
                return Color.Transparent;
            }
            return Color.FromArgb(Convert.ToInt32(hexvalue, 16));
        }

        /// <summary>
		/// Zeichnet eine Kontaktadresse aus Adredssen- und Ansprechpartner
		/// </summary>
		public static string GetCombinedAddressText(AddressViewTypes aAddressViewType, string aAddressPerson, string aAddressName, string aNullText, char aSeparator)
        {
            // When only one of person or name is present, it is returned alone and the view type
            // is ignored; with neither, aNullText is returned. With both, the view type sets the
            // order around aSeparator, e.g. "Name;Person", and any other view type also yields
            // aNullText.
            if (String.IsNullOrEmpty(aAddressPerson))
            {
                if (String.IsNullOrEmpty(aAddressName))
                {
                    return aNullText;
                }
                return aAddressName;
            }
            if (String.IsNullOrEmpty(aAddressName))
            {
                return aAddressPerson;
            }
            if (aAddressViewType == AddressViewTypes.AddressName_AddressPerson)
            {
                return string.Format("{0}{2}{1}", aAddressName, aAddressPerson, aSeparator);
            }
            if (aAddressViewType == AddressViewTypes.AddressPerson_AddressName)
            {
                return string.Format("{0}{2}{1}", aAddressPerson, aAddressName, aSeparator);
            }
            return aNullText;
        }

        /// <summary>
        /// Writes every manifest resource name of the executing assembly, one per line, to DebugLog
        /// at DEBUG3 level.
        /// </summary>
        public static void ShowAllResources()
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string[] resNames = myAssembly.GetManifestResourceNames();
            string resList = "";
            foreach (string resName in resNames)
                resList += resName + "\n";
            DebugLog.Instance.DEBUG3(resList);
        }

        public static T StringToEnum<T>(string name, bool ignoreCase)
        {
            // Enum.Parse throws ArgumentException for a name that is not a member, and when T is
            // not an enum type.
            return (T)Enum.Parse(typeof(T), name, ignoreCase);
        }

        public static Enum[] EnumToArray(Type enumType)
        {
            // An enum's public static fields are its members, so GetValue(null) on each gives one
            // boxed value per member; a non-enum type is rejected with ArgumentException.
            if (enumType.BaseType != typeof(Enum))
                throw new ArgumentException("enumType parameter is not an System.Enum");

            System.Reflection.FieldInfo[] fields = enumType.GetFields(System.Reflection.BindingFlags.Static |
                                                                       System.Reflection.BindingFlags.Public);
            Enum[] values = new Enum[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                values[i] = (Enum)fields[i].GetValue(null);
            return values;
        }

        #region "TreeView Helper Code..."

        public static TreeNode TreeNodeFindText(TreeNodeCollection NodesCollection, string Text)
        {
            // Searches only the direct children in NodesCollection, compares ignoring case, and
            // returns the first match or null.
            foreach (TreeNode oNode in NodesCollection)
            {
                if (String.Compare(oNode.Text, Text, true) == 0)
                    return oNode;
            }
            return null;
        }

        public static void SetNodeEmphasis(TreeNode aNode, bool bold)
        {
            // Only the BOLD bit is in stateMask, so the node's other state bits are left as they
            // are; state 0 clears bold.
            var tvitem = new Win32.STRUCTs.TVITEM
            {
                hItem = aNode.Handle,
                mask = ENUMs.TVIF.STATE | ENUMs.TVIF.HANDLE,
                state = (bold) ? ENUMs.TVIS.BOLD : 0,
                stateMask = ENUMs.TVIS.BOLD
            };

            // The structure is pinned so its address stays fixed while the native tree view reads
            // it, and the handle is freed after SendMessage returns.
            var h = GCHandle.Alloc(tvitem, GCHandleType.Pinned);
            {
                Microsoft.WindowsCE.Forms.Message m = Microsoft.WindowsCE.Forms.Message.Create(aNode.TreeView.Handle, 0x113F, IntPtr.Zero, h.AddrOfPinnedObject()); // TVM_SETITEMW
                MessageWindow.SendMessage(ref m);
                h.Free();
            }
        }

        public static void SetNodesWithChildsBold(TreeNodeCollection aNodeCollection)
        {
            try
            {
                // Only nodes directly in aNodeCollection are examined; deeper levels are not
                // visited, and any failure ends the loop silently.
                foreach (TreeNode aNode in aNodeCollection)
                {
                    if (aNode.Nodes.Count > 0)
                    {
                        SetNodeEmphasis(aNode, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Depth-first search of TopNode's descendants, not TopNode itself: only string tags match,
        /// compared exactly and case-sensitively, and the first hit in pre-order is returned.
        /// </summary>
        public static TreeNode TreeNodeFindTag(TreeNode TopNode, string Tag)
        {
            foreach (TreeNode oNode in TopNode.Nodes)
            {
                if (oNode.Tag != null && oNode.Tag.GetType() == typeof(string) && oNode.Tag.ToString() == Tag)
                    return oNode;
                TreeNode resultsNode = TreeNodeFindTag(oNode, Tag);
                if (resultsNode != null)
                    return resultsNode;
            }
            return null;
        }

        public static void FastClearTreeView(TreeView aTreeView)
        {
            PInvoke.SendMessage(aTreeView.Handle, 0x1101, 0, 0xFFFF0000L); // TVM_DELETEITEM, TVI_ROOT = FFFF0000H
        }

        public static void SetHideSelectionMode(TreeView aTreeView, bool aHideSelection)
        {
            try
            {
                // The style is read, one bit is changed and the style is written back, so every
                // other style bit is kept; failures are swallowed.
                int temp = PInvoke.GetWindowLong(aTreeView.Handle, -16); // GWL_STYLE
                if (aHideSelection)
                {
                    temp &= ~0x20; // TVS_SHOWSELALWAYS
                }
                else
                {
                    temp |= 0x20; // TVS_SHOWSELALWAYS
                }
                PInvoke.SetWindowLong(aTreeView.Handle, -16, temp);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Sorts the items in a TreeView.
        /// </summary>
        /// <param name="NodesCollection">Defines which TreeView items to sort. Pass TreeView.Nodes Or TreeNode.Nodes.</param>
        /// <param name="Ascending">True sorts in ascending order. False sorts in descending order."/></param>
        /// <param name="SortChildNodes">True sorts the child nodes of all nodes in the provided NodesCollection.</param>
        /// <remarks></remarks>
        public static void SortNodes(TreeNodeCollection NodesCollection, bool Ascending, bool SortChildNodes)
        {
            // The is the bubble sort method, one of the slowest but easiest to code.

            TreeNode oNode = default(TreeNode);
            TreeNode CompareNode = default(TreeNode);
            int i = 0;
            int j = 0;
            int CompareResult = 0;

            // When SortChildNodes is set, the children of each node are sorted first, recursively,
            // before this level is ordered.
            if (SortChildNodes)
            {
                for (i = 0; i <= NodesCollection.Count - 1; i++)
                {
                    SortNodes(NodesCollection[i].Nodes, Ascending, SortChildNodes);
                }
            }


            for (i = 0; i <= NodesCollection.Count - 1; i++)
            {
                // Each node's text at position i is written to the console as its pass starts.
                System.Console.WriteLine(NodesCollection[i].Text);
                // For each i, the inner loop compares position i with every later position j, from
                // the end down to i, and swaps when they are out of order, so after the pass
                // position i holds the lowest text (ascending) or the highest. String.CompareTo
                // compares culture-sensitively.
                for (j = NodesCollection.Count - 1; j >= i; j--)
                {
                    oNode = NodesCollection[i];
                    CompareNode = NodesCollection[j];
                    CompareResult = oNode.Text.CompareTo(CompareNode.Text);
                    if ((Ascending & CompareResult > 0) || (!Ascending & CompareResult < 0))
                    {
                        // The swap removes both nodes and reinserts them: after both removals,
                        // inserting CompareNode at i and then oNode at j puts each at the other's
                        // former position, since j > i. When j equals i, the result is 0 and
                        // nothing moves.
                        NodesCollection.Remove(oNode);
                        NodesCollection.Remove(CompareNode);
                        NodesCollection.Insert(i, CompareNode);
                        NodesCollection.Insert(j, oNode);
                    }
                }
            }
        }

        #endregion

        #region "Weekend computation..."
        /// <summary>
        /// Counts Saturdays and Sundays from startDate up to but not including endDate, with days
        /// numbered Monday=1 to Sunday=7.
        /// </summary>
        public static class Weekend
        {
            private const int MONDAY = 1, TUESDAY = 2, WEDNESDAY = 3, THURSDAY = 4, FRIDAY = 5, SATURDAY = 6, SUNDAY = 7;


            public static void GetWeekendDaysBetween(DateTime startDate, DateTime endDate, out int saturdays, out int sundays)
            {
                saturdays = 0; sundays = 0;

                // invalid date range
                if (endDate < startDate) return;

                TimeSpan span = endDate.Subtract(startDate);

                // Each whole week in the span holds one Saturday and one Sunday; the leftover 0–6
                // days are handled by comparing the weekday numbers of both ends.
                int weeksBetween = span.Days / 7;
                sundays = weeksBetween;
                saturdays = weeksBetween;

                int startDayNumber = GetDayOfWeekNumber(startDate.DayOfWeek);
                int endDayNumber = GetDayOfWeekNumber(endDate.DayOfWeek);

                // Worked cases: Saturday to the next Monday (span 2, no whole week) has start 6 >
                // end 1, adding one Sunday and one Saturday for a total of 2; Monday to Sunday
                // (span 6) has start 1 < end 7 and adds only the Saturday, total 1; equal weekday
                // numbers mean a remainder of 0 days.
                if (startDayNumber > endDayNumber)
                {
                    sundays++;
                    saturdays += (startDayNumber < SUNDAY ? 1 : 0);
                }
                else if (startDayNumber < endDayNumber)
                {
                    saturdays += (endDayNumber == SUNDAY ? 1 : 0);
                }
            }

            /// <summary>
            /// Maps DayOfWeek, where Sunday is 0, onto 1 to 7 with Sunday last, so the comparisons
            /// above treat a week as Monday to Sunday.
            /// </summary>
            private static int GetDayOfWeekNumber(DayOfWeek day)
            {
                switch (day)
                {
                    case DayOfWeek.Monday: return 1;
                    case DayOfWeek.Tuesday: return 2;
                    case DayOfWeek.Wednesday: return 3;
                    case DayOfWeek.Thursday: return 4;
                    case DayOfWeek.Friday: return 5;
                    case DayOfWeek.Saturday: return 6;
                    case DayOfWeek.Sunday: return 7;
                    default: throw new ArgumentException("Invalid day!");
                }
            }
        }
        #endregion

        public static int WeekendDays(DateTime aStart, DateTime aEnd)
        {
            // Counts the Saturdays and Sundays from aStart to aEnd, both dates included.
            int saturdays, sundays;
            // Dropping the time with Date and adding one day to aEnd turns the inclusive end into
            // the exclusive end that GetWeekendDaysBetween expects; aEnd before aStart gives 0.
            Weekend.GetWeekendDaysBetween(aStart.Date, aEnd.Date.AddDays(1), out saturdays, out sundays);
            return saturdays + sundays;
        }

        public static int DaysNeeded(DateTime aStart, DateTime aEnd, int aProgress)
        {
            // aProgress is a percentage. Example: 10 working days at 50 gives 10 * (100 / 50) =
            // 20. Zero progress gives int.MaxValue, as no end can be foreseen.
            if (aProgress == 0) return int.MaxValue;
            // Convert.ToInt32 rounds a half to the even integer: 5 working days at 40 give 12.5,
            // which becomes 12, while 3 at 40 give 7.5, which becomes 8.
            return Convert.ToInt32(TotalDaysBetween(aStart, aEnd, true) * (100d / aProgress));
        }

        public static int TotalDaysBetween(DateTime aStart, DateTime aEnd, bool aWorkingDaysOnly)
        {
            // Both ends are counted: the same day gives 1, and Monday to Sunday gives 7, or 5 with
            // aWorkingDaysOnly. aEnd before aStart gives 0 or a negative count.
            int tmpDiff = (aEnd.Date - aStart.Date).Days + 1;

            // reduce weekenddays
            if (aWorkingDaysOnly)
            {
                tmpDiff -= WeekendDays(aStart, aEnd);
            }
            return tmpDiff;
        }

        /// <summary>
		/// Berechnet die KW eines bestimmten Datums. Leider funktioniert die .Net Funktion
		/// Calendar.GetWeekOfYear(DateTime time, CalendarWeekRule rule, DayOfWeek firstDayOfWeek)
		/// unter W3K nicht korrekt. Deshalb wird auf eigene Berechnung zurückgegriffen
		/// </summary>
		/// <param name="date">Datum</param>
		/// <returns>KW</returns>
		public static int GetWeekNumber(DateTime date)
        {
            // Weekdays are renumbered Monday=1 to Sunday=7, and daysInFirstWeek counts the days
            // from January 1 through the first Sunday. The week holding January 1 counts as week 1
            // only when it has at least 4 days in the year, which means January 1 falls Monday to
            // Thursday.
            bool firstWeekIsFullWeek = false;

            int dayOfYear = date.DayOfYear;
            int weekDayOfFirstDay = (int)(new DateTime(date.Year, 1, 1)).DayOfWeek;
            int weekDayOfLastDay = (int)(new DateTime(date.Year, 12, 31)).DayOfWeek;

            if (weekDayOfFirstDay == 0) weekDayOfFirstDay = 7;
            if (weekDayOfLastDay == 0) weekDayOfLastDay = 7;

            int daysInFirstWeek = 8 - weekDayOfFirstDay;

            if (weekDayOfFirstDay == 4 || weekDayOfLastDay == 4)
            {
                firstWeekIsFullWeek = true;
            }

            // Example: a year starting on Thursday has daysInFirstWeek 4, so January 1 gives
            // tempDaysInYear -3, ceiling 0, and the increment makes it week 1. A year starting on
            // Friday has daysInFirstWeek 3, so January 1 gets week 0 and falls back to the
            // previous year's last week.
            int tempDaysInYear = dayOfYear - daysInFirstWeek;
            double tempWeeksInYear = Math.Ceiling(tempDaysInYear / 7.0);

            int week = (int)tempWeeksInYear;

            if (daysInFirstWeek >= 4)
            {
                week++;
            }

            // A week above 52 is kept only when the year starts or ends on a Thursday; otherwise
            // those last days are given week 1.
            if (week > 52 && !firstWeekIsFullWeek)
            {
                week = 1;
            }

            if (week == 0)
            {
                // The recursion goes one level deep, since December 31 is late in its year and
                // cannot give week 0.
                week = GetWeekNumber(new DateTime(date.Year - 1, 12, 31));
            }
            return week;
        }

        /// <summary>
        /// Returns the first date of the week for a given date.
        /// (Monday)
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime GetFirstDateOfWeek(DateTime date)
        {
            // MinValue is returned unchanged, because stepping one day back from it would leave
            // the DateTime range.
            if (date == DateTime.MinValue)
                return date;

            int currentWeek = GetWeekNumber(date);

            // Steps back one day at a time while the week number stays the same, then returns the
            // day after the first day that has a different number.
            while (currentWeek == GetWeekNumber(date))
            {
                date = date.AddDays(-1);
            }

            return date.AddDays(1);
        }

        /// <summary>
        /// Returns the last date of the week for a given date
        /// (Sunday)
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime GetLastDateOfWeek(DateTime date)
        {
            // MaxValue is returned unchanged, because stepping forward from it would leave the
            // DateTime range.
            if (date == DateTime.MaxValue)
                return date;

            int currentWeek = GetWeekNumber(date);

            // Mirrors GetFirstDateOfWeek: steps forward while the week number is unchanged and
            // returns the last day that still had it.
            while (currentWeek == GetWeekNumber(date))
            {
                date = date.AddDays(1);
            }

            return date.AddDays(-1);
        }
        #region "Network"
        /// <summary>
        /// Groups the reachability checks; the protected constructor keeps code outside the class
        /// and its subclasses from creating instances, and every member is static.
        /// </summary>
        public class Net
        {
            /// <summary>
            /// P/Invoke into wininet.dll; if that library or entry point is absent, the call throws
            /// and IsWebAccessibleAPI reports false.
            /// </summary>
            [DllImport("wininet.dll")]
            private extern static bool InternetGetConnectedState(ref uint flags, uint dwReserved);

            protected Net() { }


            /// <summary>
            /// Requests aHost, or a fixed default site when aHost is null or empty, and returns
            /// true only when a response arrives; any exception, including a WebException for an
            /// HTTP error status, gives false.
            /// </summary>
            public static bool IsWebAccessible(string aHost)
            {
                if (String.IsNullOrEmpty(aHost))
                {
                    aHost = "http://www.microsoft.com/";
                }

                WebRequest request = null;
                WebResponse response = null;
                bool result = false;

                try
                {
                    request = WebRequest.Create(aHost);
                    response = request.GetResponse();
                    response.GetResponseStream().Close();
                    result = true;
                }
                catch (System.Net.WebException)
                {
                    result = false;
                }
                catch (System.Exception)
                {
                    result = false;
                }
                finally
                {
                    request = null;
                    response = null;
                }

                return result;
            }

            /// <summary>
            /// Checks by Hostname and DNS Mode
            /// </summary>
            public static bool IsWebAccessible2()
            {
                try
                {
                    System.Net.IPHostEntry host;
                    string localip = null;
                    string localhost = null;

                    localhost = System.Net.Dns.GetHostName();

                    host = System.Net.Dns.GetHostEntry(localhost);

                    localip = host.AddressList[0].ToString();
                    if (!localip.Equals(System.Net.IPAddress.Parse("127.0.0.1").ToString()))
                    {
                        return true;
                    }
                    return false;
                }
                catch
                {
                }
                return false;
            }

            public static bool IsWebAccessibleAPI
            {
                get
                {
                    try
                    {
                        uint Flags = 0;
                        // Flags receives connection details but is never read; only the returned
                        // bool is used.
                        return InternetGetConnectedState(ref Flags, 0);
                    }
                    catch
                    {
                    }
                    return false;
                }
            }
        }
        #endregion
    }
}
