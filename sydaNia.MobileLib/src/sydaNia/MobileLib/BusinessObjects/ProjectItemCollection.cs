/*
 * Keeps the projects known on the device and tracks which one is current by index. It also carries
 * flags that record which kinds of per-project data have already been loaded for the current
 * project. Projects are built from parallel arrays of field names and values: the simple form only
 * appends, while the full form replaces a project with the same ID in place or appends it.
 * Changing the current project clears the loaded flags, and change tracking goes through each
 * item's dirty state.
 */
using System;
using System.Collections.Generic;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class ProjectItemCollection : BaseItemCollection
    {
        /// <summary>
        /// -1 means no current project. The index is not adjusted when Items changes, so the
        /// getters below also check it against Items.Count.
        /// </summary>
        private Int32 m_curProjIdx = -1;


        public readonly List<ProjectItem> Items = new List<ProjectItem>();

        public List<String> AllProjectsNames
        {
            get
            {
                return Items.ConvertAll(project => project.Description);
            }
        }

        public Boolean CurrentProjectDefined
        {
            get
            {
                return m_curProjIdx != -1 && m_curProjIdx < Items.Count;
            }
        }

        public Int32 CurrentProjectIndex
        {
            get
            {
                return m_curProjIdx;
            }
            set
            {
                // Flags are cleared only on a real change: setting 2 while the index is already 2
                // keeps them, so data already loaded is not fetched again.
                if (m_curProjIdx != value)
                    ResetLoadedFlags();

                m_curProjIdx = value;
            }
        }

        public ProjectItem CurrentProject
        {
            get
            {
                return (CurrentProjectDefined) ? Items[m_curProjIdx] : null;
            }
            set
            {
                // IndexOf gives -1 for null or for a project not in Items, which leaves no current
                // project. Unlike the index setter, this clears the flags even when the same
                // project is assigned again.
                m_curProjIdx = Items.IndexOf(value);
                ResetLoadedFlags();
            }
        }

        #region flags to avoid reloading once loaded data

        /// <summary>
        /// Callers set these after loading one kind of data for the current project and check them
        /// before loading it again. ResetLoadedFlags clears all seven.
        /// </summary>
        public Boolean ProjectCatalogsOfCurProjectLoaded;
        public Boolean ProjectMediasOfCurProjectLoaded;
        public Boolean ProjectMembersOfCurProjectLoaded;
        public Boolean ProjectPlacesOfCurProjectLoaded;
        public Boolean ProjectProcessesOfCurProjectLoaded;
        public Boolean ProtocolsOfCurProjectLoaded;
        public Boolean UserFieldDataOfCurProjectLoaded;

        #endregion

        #region methods
        /// <summary>
        /// Empties the list but keeps the current index and the loaded flags. CurrentProjectDefined
        /// turns false because the kept index is no longer below Count.
        /// </summary>
        public void Reset()
        {
            Items.Clear();
            Items.TrimExcess();
        }
        public ProjectItem GetProjectByID(String aID)
        {
            // Find returns null when no project has that ID. IDs are compared with ==, so matching
            // is exact and case-sensitive.
            try { return Items.Find(project => project.ID == aID); } catch { return null; }
        }

        public Int32 GetProjectIndexByID(String aID)
        {
            // Returns -1 when no project matches; AddProjectByFields uses this to choose between
            // replacing and appending.
            try { return Items.FindIndex(project => project.ID == aID); } catch { return -1; }
        }

        /// <summary>
        /// aFieldStructure holds column names and aFieldData the values at the same positions. For
        /// example, {"GUID_ID","Description","Extra"} with {"a1","Site A","x"} sets ID and
        /// Description and ignores "Extra". The project is appended without checking for an
        /// existing ID. Differing lengths, or an item that BaseItem.IsValid rejects, give null with
        /// result false.
        /// </summary>
        public ProjectItem AddProjectSimpleByFields(String[] aFieldStructure, String[] aFieldData, out Boolean result)
        {
            result = false;

            if (aFieldData.Length == aFieldStructure.Length)
            {
                var projItem = new ProjectItem(null);

                for (var i = 0; i < aFieldStructure.Length; i++)
                {
                    switch (aFieldStructure[i])
                    {
                        case "GUID_ID":
                            projItem.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Description":
                            projItem.Description = aFieldData[i];
                            break;
                        case "Description2":
                            projItem.Description2 = aFieldData[i];
                            break;
                        case "DB_GUID":
                            projItem.DB_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        default:
                            break;
                    }
                }
                if (BaseItem.IsValid(projItem))
                {
                    Items.Add(projItem);

                    result = true;
                    return projItem;

                }
            }
            return null;
        }

        public ProjectItem AddProjectByFields(String[] aFieldStructure, String[] aFieldData, out Boolean result)
        {
            result = false;

            if(aFieldData.Length == aFieldStructure.Length)
            {
                // The first value is taken as the ID whatever name aFieldStructure gives it, and
                // validity is checked before any other field is read; this is why the loop starts
                // at 1.
                var projItem = new ProjectItem(Utility.CheckNullString(aFieldData[0], null));
                if (BaseItem.IsValid(projItem))
                {
                    for (var i = 1; i < aFieldStructure.Length; i++)
                    {
                        switch (aFieldStructure[i])
                        {
                            case "ProjectNo":
                                projItem.ProjectNo = aFieldData[i];
                                break;
                            case "ProjectShort":
                                projItem.ProjectShort = aFieldData[i];
                                break;
                            case "Description":
                                projItem.Description = aFieldData[i];
                                break;
                            case "Description2":
                                projItem.Description2 = aFieldData[i];
                                break;
                            case "DescriptionLong":
                                projItem.DescriptionLong = aFieldData[i];
                                break;
                            case "ProjectLeader":
                                projItem.ProjectLeader_ID = aFieldData[i];
                                break;
                            case "Status":
                                projItem.ProjectState = aFieldData[i];
                                break;
                            case "Street":
                                projItem.Street = aFieldData[i];
                                break;
                            case "Country":
                                projItem.Country = aFieldData[i];
                                break;
                            case "ZIP":
                                projItem.ZIP = aFieldData[i];
                                break;
                            case "City":
                                projItem.City = aFieldData[i];
                                break;
                            case "Region":
                                projItem.Region = aFieldData[i];
                                break;
                            case "CountryArea":
                                projItem.CountryArea = aFieldData[i];
                                break;
                            case "ProjectStart":
                                projItem.ProjectStart = aFieldData[i];
                                break;
                            case "ProjectEnd":
                                projItem.ProjectEnd = aFieldData[i];
                                break;
                            case "ProjectYears":
                                projItem.ProjectYears = aFieldData[i];
                                break;
                            case "ProjectMonths":
                                projItem.ProjectMonths = aFieldData[i];
                                break;
                            case "CurrencyShort":
                                projItem.CurrencyShort = aFieldData[i];
                                break;
                            case "Costs":
                                projItem.Costs = aFieldData[i];
                                break;
                            case "CostInfo":
                                projItem.CostInfo = aFieldData[i];
                                break;
                            case "ContractInfo":
                                projItem.ContractInfo = aFieldData[i];
                                break;
                            case "TechInfo":
                                projItem.TechInfo = aFieldData[i];
                                break;
                            case "DB_GUID":
                                projItem.DB_ID = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "ModifyDate":
                                projItem.SetModifyDate(aFieldData[i]);
                                break;
                            default:
                                break;
                        }
                    }
                    // A project with the same ID is replaced at its position, so
                    // CurrentProjectIndex keeps pointing at the same slot; otherwise the project
                    // goes to the end.
                    var projIdx = GetProjectIndexByID(projItem.ID);
                    if(projIdx >= 0)
                        Items[projIdx] = projItem;
                    else
                        Items.Add(projItem);

                    // Only this path sets FullyLoaded; AddProjectSimpleByFields does not.
                    projItem.FullyLoaded = true;
                    result = true;
                    return projItem;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Called from both current-project setters, so callers load per-project data afresh for
        /// the newly chosen project.
        /// </summary>
        private void ResetLoadedFlags()
        {
            ProjectMembersOfCurProjectLoaded = false;
            ProjectProcessesOfCurProjectLoaded = false;
            ProjectMediasOfCurProjectLoaded = false;
            ProjectPlacesOfCurProjectLoaded = false;
            ProjectCatalogsOfCurProjectLoaded = false;
            ProtocolsOfCurProjectLoaded = false;
            UserFieldDataOfCurProjectLoaded = false;
        }

        public override void AcceptChanges()
        {
            // Marks every project Unchanged, so HasChanges returns false until an item becomes
            // dirty again.
            Items.ForEach(pjI => pjI.DirtyState = DirtyStates.Unchanged);
        }

        public override Boolean HasChanges()
        {
            // TrueForAll is true on an empty list, so an empty collection reports no changes; a
            // single dirty project is enough to return true.
            if(Items.TrueForAll(pjI => !pjI.IsDirty))
                return false;
            return true;
        }
    }
}
