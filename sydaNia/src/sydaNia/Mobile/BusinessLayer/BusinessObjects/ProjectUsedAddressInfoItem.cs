/*
 * Holds two string lists for a project, one of used functions and one of used processes. The
 * constructor creates neither, so both properties return null until assigned, and callers must set
 * or null-check them before adding entries. The getters return the stored lists themselves, so
 * changes made through them alter this object's data.
 */
using System.Collections.Generic;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    #region Klassendefinition

    /// <summary>
    /// enthaelt Information, welche Adressfunktionen und Planungsleistungen
    /// fuer ein Projekt verwendet werden.
    /// </summary>
    public class ProjectUsedAddressInfoItem
    {
        #region private-declarations

        private List<string> m_projUsedFunctions;
        private List<string> m_projUsedProcesses;

        #endregion private-declarations

        #region constructor

        public ProjectUsedAddressInfoItem()	{}

        #endregion constructor

        #region properties

        public List<string> ProjectUsedFunctions
        {
            get { return m_projUsedFunctions; }
            set { m_projUsedFunctions = value; }
        }
        public List<string> ProjectUsedProcesses
        {
            get { return m_projUsedProcesses; }
            set { m_projUsedProcesses = value; }
        }

        #endregion properties
    }
	
    #endregion Klassendefinition
}
