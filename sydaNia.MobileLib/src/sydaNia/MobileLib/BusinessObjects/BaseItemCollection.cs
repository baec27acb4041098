using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Basis Collection 
    /// </summary>
    public abstract class BaseItemCollection : IItemCollection
    {
        private string m_dbID;

        /// <summary>
        /// Datastruktur des Items.
        /// </summary>
        public Data.TagFileStructInfo SingleItemFileStruct { get; set; }

        /// <summary>
        /// Gibt an, dass alle Daten in die Collection geladen wurden. 
        /// </summary>
        public bool DataLoaded { get; set; }

        /// <summary>
        /// Datenbank-Key
        /// </summary>
        public string DB_ID 
        {
            get { return m_dbID; }
            set
            {
                m_dbID = value;
                // Rebuilt on every set, even with the same value, from the current time in
                // current-culture format; two sets within one second can give the same text.
                DB_ID_Exact = m_dbID + "_" + DateTime.Now;
            }
        }
        public string DB_ID_Exact { get; private set; }

        /// <summary>
        /// Änderungen speichern.
        /// </summary>
        public abstract void AcceptChanges();

        /// <summary>
        /// Hat die Collection Änderungen zum Speichern?
        /// </summary>
        /// <returns></returns>
        public abstract bool HasChanges();
    }
}
