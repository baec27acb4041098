using System;
using System.IO;
using OpenNETCF.IO;
using System.Collections;


namespace sydaNia.MobileLib
{
    /// <summary>
    /// Wraps an OpenNETCF DriveInfo so that lists can show a readable name through ToString.
    /// </summary>
    public class DriveInfoEx
    {
        private OpenNETCF.IO.DriveInfo m_driveInfo;

        ///<summary>Das DriveInfo Object das Informationen des jeweiligen 
        ///   Datenträgers bereithält.</summary>
        public OpenNETCF.IO.DriveInfo DriveInfo
        {
            get { return m_driveInfo; }
            set { m_driveInfo = value; }
        }

        //////////////////////////////////////////////////////////////////////

        #region I N I T I A L I S I E R T

        public DriveInfoEx(string driveName)
        {
            m_driveInfo = new OpenNETCF.IO.DriveInfo(driveName);
        }

        #endregion

        //////////////////////////////////////////////////////////////////////

        #region S T A T I C

        /// <summary>
        /// kapselt <see cref="DriveInfo.GetDrives"/> und gibt ein Array von
        /// DriveInfoEx zurück.
        /// </summary>
        /// <returns>Einen Array von Objekten des Types DriveInfoEx</returns>
        public static DriveInfoEx[] GetDrives()
        {
            string[] drives = Storage.GetFlashCardNames();
            // The capacity is only a hint. The final count is the non-empty card names plus the
            // root.
            ArrayList liste = new ArrayList(drives.Length);
            // The root always comes first, so the array has at least one entry even without
            // storage cards.
            liste.Add(new DriveInfoEx(@"\"));
            foreach (string drive in drives)
            {
                // Empty card names are skipped; otherwise a second root entry "\" would appear.
                if (!string.IsNullOrEmpty(drive))
                {
                    // For example, a card named "Storage Card" becomes "\Storage Card".
                    liste.Add(new DriveInfoEx(@"\" + drive));
                }
            }
            return (DriveInfoEx[])liste.ToArray(typeof(DriveInfoEx));
            
        }

        /// <summary>
        /// Gibt die Speicherkartenverzeichnisse in einem Array von Objekten des
        /// Types DirectoryInfo zurück.
        /// </summary>
        /// <returns>Einen Array von Objekten des Types DirectoryInfo</returns>
        public static DirectoryInfo[] GetStorageCards()
        {
            // Only root folders carrying both the Directory and Temporary attributes are returned,
            // which is how Windows CE marks mounted storage cards.
            FileAttributes fA = FileAttributes.Directory | FileAttributes.Temporary;
            ArrayList liste = new ArrayList();
            DirectoryInfo root = new DirectoryInfo(@"\");
            foreach(DirectoryInfo dI in root.GetDirectories())
            {
                if ((dI.Attributes & (fA)) == (fA))
                {
                    liste.Add(dI);
                }
            }
            return (DirectoryInfo[])liste.ToArray(typeof(DirectoryInfo));
        }

        /// <summary>
        /// kapselt <see cref="DriveInfo.ToString"/>, damit der "leere" VolumeName abgefangen wird und
        /// es keinen ParameterAusnahmeFehler gibt, da die statischen Methoden GetDrives() bzw. GetStorageCards()
        /// eine eigene Instanz des jeweiligen Types instantiieren.
        /// </summary>
        /// <param name="aDriveInfo">Au ausführende Objekt</param>
        public static string GetName(OpenNETCF.IO.DriveInfo aDriveInfo)
        {
            try
            {
                string s = aDriveInfo.ToString();
                // An empty name is replaced by "Hauptspeicher".
                return string.IsNullOrEmpty(s) ? "Hauptspeicher" : s;
            }
            catch
            { }
            // Any exception from ToString yields an empty string instead of propagating.
            return "";
        }

        #endregion

        //////////////////////////////////////////////////////////////////////

        public override string ToString()
        {
            try
            {
                return GetName(this.m_driveInfo);
            }
            catch { }
            return "";
        }
    }

}
