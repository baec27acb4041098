using System;

namespace sydaNia.MobileLib.Contacts
{
    /// <summary>
    /// EventArgs für Fenster, dass eine Aktion ausgelöst wurde
    /// </summary>
    public class ContactActionEventArgs : EventArgs
    {
        private readonly CI_Action m_Action;
        private readonly string m_ActionLabel;

        /// <summary>
        /// Erstellt ein EventArgs Argument
        /// </summary>
        /// <param name="anActionType">Auszuführende Aktion</param>
        public ContactActionEventArgs(CI_Action anActionType)
        {
            m_Action = anActionType;
            // The label is fixed once here from the action type.
            m_ActionLabel = ConvertAction(m_Action);
        }

        /// <summary>
        /// Gibt die Auszuführende Aktion als Text zurück
        /// </summary>
        public string ActionLabel
        {
            get { return m_ActionLabel; }
        }

        /// <summary>
        /// Gibt die Auszuführende Aktion zurück
        /// </summary>
        public CI_Action ActionType
        {
            get { return m_Action; }
        }

        /// <summary>
        /// Maps each action to its German display label; any other value gives an empty string, so
        /// callers must expect an empty label.
        /// </summary>
        private static string ConvertAction(CI_Action anActionType)
        {
            switch (anActionType)
            {
                case CI_Action.MakeCall:
                    return "Anrufen";
                case CI_Action.SendSMS:
                    return "SMS";
                case CI_Action.SendEmail:
                    return "E-Mail";
                case CI_Action.BrowseWeb:
                    return "Durchsuchen";
            }
            return string.Empty;
        }
    }
} 
