/*
 * Keeps counter items keyed by project id and hands out the next protocol and report numbers.
 * Items come from stored rows through AddProjectAutoIncrementItemByFields, or are created on the
 * first increment for a project. Each increment raises an Additional value, stamps the item New or
 * Modified and returns its Current value. GetProjectAutoIncrementFields turns an item back into a
 * row ordered by a file structure. AcceptChanges copies Current into Saved and clears additions
 * and dirty state, whereas RejectChanges only drops the additions of dirty items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using sydaNia.MobileLib.Data;


namespace sydaNia.MobileLib.BusinessObjects
{
    public class ProjectAutoIncrementCollection : BaseItemCollection
    {
        #region Private Fields

        /// <summary>
        /// Row layout used unless a caller passes another: the name ProjectAutoIncrement, then the
        /// three counter fields and ModifyDate. The constructor makes it the SingleItemFileStruct.
        /// </summary>
        public static TagFileStructInfo DefaultFileStruct = new TagFileStructInfo(
            "ProjectAutoIncrement",
            new String[]
                {
                    Const.ProjectAutoIncrementField._01Project_GUID,
                    Const.ProjectAutoIncrementField._02Protocol_IncValue,
                    Const.ProjectAutoIncrementField._03Report_IncValue,
                    Const.GlobalField.ModifyDate
                }
        );
        #endregion

        public bool HasProjectAutoIncrements { get { return (this.Items.Count > 0); } }
        public List<ProjectAutoIncrementItem> Items = new List<ProjectAutoIncrementItem>();

        public ProjectAutoIncrementCollection()
        {
            this.SingleItemFileStruct = DefaultFileStruct;
        }


        #region reset/clear data, init file struct from fields parameter
        /// <summary>
        /// Items are emptied and trimmed only while DataLoaded is true; in both cases DataLoaded
        /// ends false.
        /// </summary>
        public void Reset()
        {
            if (this.DataLoaded)
            {
                this.Items.Clear();
                this.Items.TrimExcess();
            }
            this.DataLoaded = false;
        }
        #endregion

        #region Get Increment Items

        public ProjectAutoIncrementItem GetProjectAutoIncrementItemByProjID(String aProjectID)
        {
            // Linear search with ordinal, case-sensitive string equality; List.Find returns null
            // when no item matches, and the first match when several items share the id.
            try { return this.Items.Find(pjAII => (pjAII.Project_ID == aProjectID)); }
            catch { return null; }
        }
        #endregion

        #region Increment Added Values

        /// <summary>
        /// Passing DateTime.MinValue as aModifyDate stamps the current time instead. Each call adds
        /// 1 to AdditionalProtocol_IncValue, so two calls for one project between AcceptChanges
        /// leave it at 2; the returned number is the item's CurrentProtocol_IncValue after that
        /// step.
        /// </summary>
        public Int32 IncrementProtocolValueByProjID(String aProjectID, DateTime aModifyDate)
        {
            ProjectAutoIncrementItem tPJAII = this.GetProjectAutoIncrementItemByProjID(aProjectID);
            if (tPJAII == null)
            {
                tPJAII = this.AddNewProjectAutoIncrementItem(aProjectID);
                if (tPJAII == null)
                {
                    // Thrown when the project has no item and aProjectID is null or empty, the
                    // only case in which AddNewProjectAutoIncrementItem returns null.
                    throw new NullReferenceException("ProjectAutoIncrementItem konnte nicht hinzugefügt werden!");
                }

                tPJAII.New((aModifyDate == DateTime.MinValue) ? DateTime.Now : aModifyDate);
            }
            else
            {
                tPJAII.Modified((aModifyDate == DateTime.MinValue) ? DateTime.Now : aModifyDate);
            }

            tPJAII.AdditionalProtocol_IncValue += 1;
            return tPJAII.CurrentProtocol_IncValue;
        }

        /// <summary>
        /// Same steps as the protocol increment, applied to the report counter and always stamping
        /// DateTime.Now.
        /// </summary>
        public Int32 IncrementReportValueByProjID(String aProjectID)
        {
            ProjectAutoIncrementItem tPJAII = this.GetProjectAutoIncrementItemByProjID(aProjectID);
            if (tPJAII == null)
            {
                tPJAII = this.AddNewProjectAutoIncrementItem(aProjectID);
                if (tPJAII == null)
                {
                    throw new NullReferenceException("ProjectAutoIncrementItem konnte nicht hinzugefügt werden!");
                }

                tPJAII.New(DateTime.Now);
            }
            else
            {
                tPJAII.Modified(DateTime.Now);
            }

            tPJAII.AdditionalReport_IncValue += 1;
            return tPJAII.CurrentReport_IncValue;
        }
        #endregion

        #region Add Increment Item
        /// <summary>
        /// aFieldStructure and aFieldData are parallel arrays, name i describing value i, and
        /// unequal lengths return null. Unrecognised names are skipped, numbers are parsed with 0
        /// as GetINTFromString's second argument, and the item joins Items without a duplicate
        /// check.
        /// </summary>
        public ProjectAutoIncrementItem AddProjectAutoIncrementItemByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;

            if ((aFieldStructure == null) || (aFieldData.Length != aFieldStructure.Length))
                return null;

            ProjectAutoIncrementItem tItem = new ProjectAutoIncrementItem();

            for (Int32 i = 0; i < aFieldStructure.Length; i++)
            {
                switch (aFieldStructure[i])
                {
                    case Const.ProjectAutoIncrementField._01Project_GUID:
                        tItem.Project_ID = Utility.CheckNullString(aFieldData[i]); break;

                    case Const.ProjectAutoIncrementField._02Protocol_IncValue:
                        tItem.SavedProtocol_IncValue = Utility.GetINTFromString(aFieldData[i], 0); break;

                    case Const.ProjectAutoIncrementField._03Report_IncValue:
                        tItem.SavedReport_IncValue = Utility.GetINTFromString(aFieldData[i], 0); break;

                    case Const.GlobalField.ModifyDate:
                        tItem.SetModifyDate(aFieldData[i]); break;
                }
            }

            // Without a non-null Project_ID the built item is discarded, so null is returned with
            // result still false.
            if (tItem.Project_ID != null)
            {
                this.Items.Add(tItem);
                result = true;

                return tItem;
            }

            return null;

        }
        #endregion

        /// <summary>
        /// An explicit aFileStruct wins over SingleItemFileStruct. The result has one entry per
        /// structure field in the same order, and names outside the switch stay null. With
        /// DefaultFileStruct the row reads Project_ID, the current protocol and report values as
        /// text, then ModifyDateString.
        /// </summary>
        public String[] GetProjectAutoIncrementFields(ProjectAutoIncrementItem aPJAII, TagFileStructInfo aFileStruct, out bool result)
        {
            result = false;
            if ((aFileStruct == null) && (this.SingleItemFileStruct == null))
                return null;

            if (aFileStruct == null)
                aFileStruct = this.SingleItemFileStruct;

            if (aPJAII == null) return null;

            String[] fields = aFileStruct.FileStructure;
            Int32 fieldCount = fields.Length;

            String[] resultFields = new String[fieldCount];

            for (Int32 i = 0; i < fieldCount; i++)
            {
                switch (fields[i])
                {
                    case Const.ProjectAutoIncrementField._01Project_GUID:
                        resultFields[i] = aPJAII.Project_ID; break;

                    case Const.ProjectAutoIncrementField._02Protocol_IncValue:
                        resultFields[i] = aPJAII.CurrentProtocol_IncValue.ToString(); break;

                    case Const.ProjectAutoIncrementField._03Report_IncValue:
                        resultFields[i] = aPJAII.CurrentReport_IncValue.ToString(); break;

                    case Const.GlobalField.ModifyDate:
                        resultFields[i] = aPJAII.ModifyDateString; break;                    
                }
            }
            result = true;

            return resultFields;

        }

        /// <summary>
        /// Refuses null or empty ids; otherwise adds without looking for an existing item and
        /// leaves the dirty state alone, which the increment methods then set through New.
        /// </summary>
        public ProjectAutoIncrementItem AddNewProjectAutoIncrementItem(String aProjectID)
        {
            if (String.IsNullOrEmpty(aProjectID) == false)
            {
                ProjectAutoIncrementItem tItem = new ProjectAutoIncrementItem() { Project_ID = aProjectID };
                this.Items.Add(tItem);

                return tItem;
            }

            return null;
        }

        /// <summary>
        /// Runs over every item, dirty or not, copying Current into Saved before zeroing the
        /// additions.
        /// </summary>
        public override void AcceptChanges()
        {
            this.Items.ForEach((pjAII) =>
            {
                pjAII.SavedProtocol_IncValue = pjAII.CurrentProtocol_IncValue;
                pjAII.SavedReport_IncValue = pjAII.CurrentReport_IncValue;

                pjAII.AdditionalProtocol_IncValue = 0;
                pjAII.AdditionalReport_IncValue = 0;
                pjAII.DirtyState = DirtyStates.Unchanged;
            }
            );
        }

        /// <summary>
        /// True as soon as one item IsDirty; an empty list gives false because TrueForAll holds
        /// when there are no items.
        /// </summary>
        public override bool HasChanges()
        {
            if (this.Items.TrueForAll((item) => { return !item.IsDirty; }))
            { return false; }

            return true;
        }

        /// <summary>
        /// Only dirty items are touched; Saved values stay as they are, and items created since the
        /// last accept remain in Items.
        /// </summary>
        public void RejectChanges()
        {
            this.Items.ForEach((pjAII) =>
            {
                if (pjAII.IsDirty)
                {
                    pjAII.AdditionalProtocol_IncValue = 0;
                    pjAII.AdditionalReport_IncValue = 0;
                    pjAII.DirtyState = DirtyStates.Unchanged;
                }
            }
            );
        }
    }
}
