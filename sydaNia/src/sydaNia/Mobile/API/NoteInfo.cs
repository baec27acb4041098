namespace sydaNia.Mobile.API
{
    /// <summary>Core class for notes information.</summary>
    public class NoteInfo
    {
        /// <summary>ID der Notiz.</summary>
        public string NoteID;

        /// <summary>Speicherort der Notiz-Datei.</summary>
        public string NoteFilePath;

        /// <summary>Name der Notiz-Datei.</summary>
        public string NoteFileName;

        /// <summary>Gibt an, ob die Notiz gewechselt wurde.</summary>
        public bool Changed;

        /// <summary>Initialisiert eine neue Intanz der NoteInfo-Klasse mit definierten Eigenschaften.</summary>
        /// <param name="aNoteID">ID der Notiz.</param>
        /// <param name="aNoteFilePath">Speicherort der Notiz-Datei.</param>
        /// <param name="aNoteFileName">Name der Notiz-Datei.</param>
        public NoteInfo(string aNoteID, string aNoteFilePath, string aNoteFileName)
        {
            NoteID = aNoteID;
            NoteFilePath = aNoteFilePath;
            NoteFileName = aNoteFileName;
            // Changed always starts as false. The path and name are stored as given, without any
            // checks.
            Changed = false;
        }
    }
}
