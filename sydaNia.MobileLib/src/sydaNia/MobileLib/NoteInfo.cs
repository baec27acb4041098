using System;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// Stores informations indicating which Note is assigned to which item and has been modified.
    /// </summary>
    public class NoteInfo
    {
        #region Member-Variablen

        public bool Changed;
        public string NoteFileName;
        public string NoteFilePath;
        public string NoteID;

        #endregion

        //============================================================

        #region Constructor

        /// <summary>
        /// Constructor to create a new NoteInfo Object.
        /// </summary>
        public NoteInfo(string aNoteID, string aNoteFilePath, string aNoteFileName)
        {
            NoteID = aNoteID;
            NoteFilePath = aNoteFilePath;
            NoteFileName = aNoteFileName;
            // A new NoteInfo always starts as unchanged. Changed is only set by callers.
            Changed = false;
        }

        #endregion

        //============================================================

    }
}
