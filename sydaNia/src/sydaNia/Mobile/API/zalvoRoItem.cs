/*
 * Plain data holder for a dealer's contact details and a list of product entries, each product
 * carrying its own creator contact. No logic runs here: the properties only store what a caller
 * assigns. DataLoaded is a flag the caller sets to mark the other fields as filled.
 */
using System;
using System.Collections.Generic;

namespace sydaNia.Mobile.API
{
    public class zalvoRoItem
    {
        #region Felder
        /// <summary>
        /// Starts false; nothing in this class changes it.
        /// </summary>
        private Boolean m_dataLoaded = false;
        /// <summary>
        /// Null until assigned, so code reading Dealer must allow for null.
        /// </summary>
        private mlbContactInfo m_Dealer = null;
        /// <summary>
        /// Starts as an empty list, so Products is non-null unless a caller assigns null. The
        /// setter stores the given list itself, not a copy.
        /// </summary>
        private List<mlbProductInfo> m_Products = new List<mlbProductInfo>();
        #endregion Felder


        #region Eigenschaften
        public Boolean DataLoaded
        {
            get { return m_dataLoaded; }
            set { m_dataLoaded = value; }
        }

        public mlbContactInfo Dealer
        {
            get { return m_Dealer; }
            set { m_Dealer = value; }
        }

        public List<mlbProductInfo> Products
        {
            get { return m_Products; }
            set { m_Products = value; }
        }
        #endregion Eigenschaften


        #region subclasses
        /// <summary>
        /// Contact record used both for the dealer and for each product's creator; all five fields
        /// stay null until set.
        /// </summary>
        public class mlbContactInfo
        {
            private String m_Name;
            private String m_Address;
            private String m_Phone;
            private String m_URL;
            private String m_eMail;

            public String Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }

            public String Address
            {
                get { return m_Address; }
                set { m_Address = value; }
            }

            public String URL
            {
                get { return m_URL; }
                set { m_URL = value; }
            }

            public String Phone
            {
                get { return m_Phone; }
                set { m_Phone = value; }
            }

            public String eMail
            {
                get { return m_eMail; }
                set { m_eMail = value; }
            }
        }

        /// <summary>
        /// One product entry. Its strings start null, Distribute starts false and Creator starts
        /// null, so Creator must be checked before its fields are read.
        /// </summary>
        public class mlbProductInfo
        {
            private String m_MenuCaption;
            private String m_ProductName;
            private String m_ProductShortDescription;
            private String m_ProductLongDescription;
            private String m_RegPath;
            private Boolean m_Distribute;

            private mlbContactInfo m_Creator;

            public String MenuCaption
            {
                get { return m_MenuCaption; }
                set { m_MenuCaption = value; }
            }

            public String ProductName
            {
                get { return m_ProductName; }
                set { m_ProductName = value; }
            }

            public String ProductShortDescription
            {
                get { return m_ProductShortDescription; }
                set { m_ProductShortDescription = value; }
            }

            public String ProductLongDescription
            {
                get { return m_ProductLongDescription; }
                set { m_ProductLongDescription = value; }
            }

            public String RegPath
            {
                get { return m_RegPath; }
                set { m_RegPath = value; }
            }

            public Boolean Distribute
            {
                get { return m_Distribute; }
                set { m_Distribute = value; }
            }

            public mlbContactInfo Creator
            {
                get { return m_Creator; }
                set { m_Creator = value; }
            }
        }
        #endregion subclasses
    }
}
