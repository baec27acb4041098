/*
 * Defines a project place or system entry on top of BaseItem. It adds a Name field, and the
 * single-argument constructor sets default Description, RowPos and PlaceType values.
 */
using System;
using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Projektsystem BusinessObject
    /// </summary>
    public partial class ProjectPlaceItem : BaseItem
    {
        #region private properties

        #region data 

            /// <summary>
            /// Stored and returned only. The collection's file load and save do not map this field
            /// to any column.
            /// </summary>
            string m_Name;





        #endregion data

         


        #endregion private properties


        #region public properties

        #region data

        /// <summary>
        /// Die Kurzbezeichnung ist here useless
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }



        #endregion data 


        #endregion properties


        #region init /forced overrides

               

            /// <summary>
            /// Gives a new item the description "*anonym*", an empty RowPos and an unknown
            /// PlaceType until a loader or creator overwrites them.
            /// </summary>
            public ProjectPlaceItem(string id)
                : base(id)
            {
                Description = "*anonym*";
                RowPos = "";
                PlaceType = PlaceTypes._Unknown;
            }

            /// <summary>
            /// Unlike the constructor above, this one leaves Description, RowPos and PlaceType
            /// unset.
            /// </summary>
            public ProjectPlaceItem(string id, System.Object tag)
                : base(id, tag)
            {
            }

        #endregion init /forced overrides

    }

}
