using System;
using System.Collections.Generic;

using sydaNia.Mobile.API;
using sydaNia.Mobile.BusinessLayer.BusinessObjects;


namespace sydaNia.Mobile.BusinessLayer
{
    /// <summary>
    /// This class manages all projects and current project by methods and properties.
    /// </summary>
    public class ProjectItemCollection : BaseItemCollection
    {
        #region Attributes and properties

        private List<ProjectItem> m_projects = new List<ProjectItem>();
        /// <summary>
        /// Gets or sets all projects as List of ProjectItem.
        /// </summary>
        public List<ProjectItem> AllProjects
        {
            get { return m_projects; }
            set { m_projects = value; }
        }

        /// <summary>
        /// Gets all names the projects.
        /// </summary>
        public List<String> AllProjectsNames
        {
            // One entry per project in list order; a project without a description yields a null
            // entry.
            get { return m_projects.ConvertAll<String>(delegate(ProjectItem project) { return project.Description; }); }
        }

        /// <summary>
        /// Static, so every ProjectItemCollection instance shares one current index; -1 means no
        /// current project.
        /// </summary>
        private static int m_curProjIdx = -1;
        /// <summary>
        /// A boolean value that returns whether current project defined or not.
        /// </summary>
        public bool CurrentProjectDefined
        {
            // The index can exceed the list if AllProjects is replaced with a shorter list, so
            // both bounds are checked and CurrentProject returns null rather than throwing.
            get { return (m_curProjIdx != -1 && m_curProjIdx < m_projects.Count); }
        }

        /// <summary>
        /// Gets or sets an int value which is the index of current project in projects collection.
        /// </summary>
        public int CurrentProjectIndex
        {
            get { return m_curProjIdx; }
            set
            {
                // Flags are cleared only on a real change, so setting the same index keeps data
                // already loaded. The value is not range-checked.
                if (m_curProjIdx != value) {
                    ResetLoadedFlags();
                }
                m_curProjIdx = value;
            }
        }

        /// <summary>
        /// Gets or sets current project as ProjectItem. This is the project loaded and context of the application (except user context) for projects.
        /// </summary>
        public ProjectItem CurrentProject
        {
            get { return (CurrentProjectDefined ? m_projects[m_curProjIdx] : null); }
            set
            {
                // IndexOf gives -1 for a project not in the list, which leaves no current project
                // defined.
                m_curProjIdx = m_projects.IndexOf(value);
                // Unlike CurrentProjectIndex, this clears the flags even when the same project is
                // assigned again, so its related data is loaded anew.
                ResetLoadedFlags();
            }
        }

        /// <summary>
        /// Like the index, these flags are static and shared by all instances; they describe
        /// whichever project is current.
        /// </summary>
        private static bool m_projectMembersOfCurProjLoaded = false;
        /// <summary>
        /// Gets or sets whether all members of this projects are loaded.
        /// </summary>
        public bool ProjectMembersOfCurProjectLoaded
        {
            get { return m_projectMembersOfCurProjLoaded; }
            set { m_projectMembersOfCurProjLoaded = value; }
        }

        private static bool m_projectProcessesOfCurProjLoaded = false;
        /// <summary>
        /// Gets or sets whether all processes of the projectsare loaded.
        /// </summary>
        public bool ProjectProcessesOfCurProjectLoaded
        {
            get { return m_projectProcessesOfCurProjLoaded; }
            set { m_projectProcessesOfCurProjLoaded = value; }
        }

        private static bool m_projectMediasOfCurProjLoaded = false;
        /// <summary>
        /// Gets or sets whether all medias (audio/video) of the project are loaded.
        /// </summary>
        public bool ProjectMediasOfCurProjectLoaded
        {
            get { return m_projectMediasOfCurProjLoaded; }
            set { m_projectMediasOfCurProjLoaded = value; }
        }

        private static bool m_projectPlacesOfCurProjLoaded = false;
        /// <summary>
        /// Gets or sets whether all places of the projects are loaded.
        /// </summary>
        public bool ProjectPlacesOfCurProjectLoaded
        {
            get { return m_projectPlacesOfCurProjLoaded; }
            set { m_projectPlacesOfCurProjLoaded = value; }
        }

        private static bool m_projectCatalogsOfCurProjLoaded = false;
        /// <summary>
        /// Gets or sets whether all catalogs of the project are loaded.
        /// </summary>
        public bool ProjectCatalogsOfCurProjectLoaded
        {
            get { return m_projectCatalogsOfCurProjLoaded; }
            set { m_projectCatalogsOfCurProjLoaded = value; }
        }

        private static bool m_protocolsOfCurProjLoaded = false;
        /// <summary>
        /// Gets or sets whether all protocols of the project are loaded.
        /// </summary>
        public bool ProtocolsOfCurProjectLoaded
        {
            get { return m_protocolsOfCurProjLoaded; }
            set { m_protocolsOfCurProjLoaded = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method returns any project searched by GUID.
        /// </summary>
        /// <param name="id">An object for project unique id GUID_ID</param>
        /// <returns>ProjectItem</returns>
        public ProjectItem GetProjectByID(Object id)
        {
            try {
                // Returns the first match, so with duplicate IDs the later projects are never
                // found. The stored ID's Equals is used, so id must match it in type as well as
                // value.
                return m_projects.Find(delegate(ProjectItem project) { return project.ID.Equals(id); });
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Use this method to add project data by file structure array. Use this to convert file data into project object.
        /// </summary>
        /// <param name="aFieldData">An String array with file line data as fields.</param>
        /// <param name="result">A boolean by reference to check project format (checking length and all other requirements).</param>
        /// <returns>ProjectItem</returns>
        public ProjectItem AddProjectByFields(string[] aFieldData, out bool result)
        {
            result = false;
            // A line with too few or too many fields is rejected as a whole; nothing is added and
            // result stays false.
            if (aFieldData.Length == SingleItemFileStruct.FileStructure.Length) {
                ProjectItem project = new ProjectItem(null);
                for (int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++) {
                    // Fields are mapped by the names in FileStructure, so column order follows
                    // that structure. Names not listed below are skipped.
                    switch (SingleItemFileStruct.FileStructure[i]) {
                        // Each value passes through CheckNullString with null as the fallback.
                        case "GUID_ID": project.ID = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ProjectNo": project.ProjectNo = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ProjectShort": project.ProjectShort = Utility.CheckNullString(aFieldData[i], null); break;
                        case "Description": project.Description = Utility.CheckNullString(aFieldData[i], null); break;
                        case "Description2": project.Description2 = Utility.CheckNullString(aFieldData[i], null); break;
                        case "DescriptionLong": project.DescriptionLong = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ProjectLeader": project.ProjectLeader_ID = Utility.CheckNullString(aFieldData[i], null); break;
                        case "Owner_GUID": project.Owner_ID = Utility.CheckNullString(aFieldData[i], null); break;
                        case "Status": project.ProjectState = Utility.CheckNullString(aFieldData[i], null); break;
                        case "Street": project.Street = Utility.CheckNullString(aFieldData[i], null); break;
                        case "Country": project.Country = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ZIP": project.ZIP = Utility.CheckNullString(aFieldData[i], null); break;
                        case "City": project.City = Utility.CheckNullString(aFieldData[i], null); break;
                        case "Region": project.Region = Utility.CheckNullString(aFieldData[i], null); break;
                        case "CountryArea": project.CountryArea = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ProjectStart": project.ProjectStart = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ProjectEnd": project.ProjectEnd = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ProjectYears": project.ProjectYears = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ProjectMonths": project.ProjectMonths = Utility.CheckNullString(aFieldData[i], null); break;
                        case "CurrencyShort": project.CurrencyShort = Utility.CheckNullString(aFieldData[i], null); break;
                        case "Costs": project.Costs = Utility.CheckNullString(aFieldData[i], null); break;
                        case "CostInfo": project.CostInfo = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ContractInfo": project.ContractInfo = Utility.CheckNullString(aFieldData[i], null); break;
                        case "TechInfo": project.TechInfo = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ModifyDate": project.SetModifyDate(Utility.CheckNullString(aFieldData[i], null)); break;
                        default: break;
                    }
                }
                // Only a project that passes validation is added; there is no check for an ID
                // already in the list.
                if (BaseItem.IsValid(project)) {
                    m_projects.Add(project);
                    result = true;
                    return project;
                }
            }
            return null;
        }

        /// <summary>
        /// Called when the current project changes so members, processes, media, places, catalogs
        /// and protocols are loaded again for the new project.
        /// </summary>
        private void ResetLoadedFlags()
        {
            m_projectMembersOfCurProjLoaded = false;
            m_projectProcessesOfCurProjLoaded = false;
            m_projectMediasOfCurProjLoaded = false;
            m_projectPlacesOfCurProjLoaded = false;
            m_projectCatalogsOfCurProjLoaded = false;
            m_protocolsOfCurProjLoaded = false;
        }
        #endregion
    }
}
