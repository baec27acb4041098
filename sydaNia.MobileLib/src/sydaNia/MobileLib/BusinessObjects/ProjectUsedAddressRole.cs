/*
 * Records, for each address ID, the distinct function and craft texts a project uses with that
 * address. AddProjUsedAddressID registers the ID on first sight and then, unless only the ID is
 * given, adds the text to the list matching its info type, creating that list when first needed.
 */
using System;
using System.Collections.Generic;

namespace sydaNia.MobileLib.BusinessObjects
{
	public class ProjectUsedAddressRoleItem
	{
		public List<string> ProjectUsedFunctions;
		public List<string> ProjectUsedProcesses;
	}
	public class ProjectUsedAddressRole
	{
		public Dictionary<string, ProjectUsedAddressRoleItem> Items = new Dictionary<string, ProjectUsedAddressRoleItem>();

		/// <summary>
		/// A null or empty ID is ignored, and a repeated ID reuses its existing item.
		/// </summary>
		public void AddProjUsedAddressID(string aAddressID, ProjectAddressInfoTypes aProjectAddressInfoType, string aInfoID_Or_Text, bool aInfoIsOnlyID)
		{
			if (string.IsNullOrEmpty(aAddressID))
			{
				return;
			}
			ProjectUsedAddressRoleItem arolitem;
			if (!this.Items.TryGetValue(aAddressID, out arolitem))
			{
				arolitem = new ProjectUsedAddressRoleItem();
				this.Items.Add(aAddressID, arolitem);
			}
			// Calls that pass only an ID still register the address, which leaves both lists null.
			if (aInfoIsOnlyID)
			{
				return;
			}
			switch (aProjectAddressInfoType)
			{
				case ProjectAddressInfoTypes.Function:
					if (arolitem.ProjectUsedFunctions == null)
					{
						arolitem.ProjectUsedFunctions = new List<string>();
					}
					// This check keeps each list free of duplicates, using List.Contains, which
					// compares strings case-sensitively.
					if (!arolitem.ProjectUsedFunctions.Contains(aInfoID_Or_Text))
					{
						arolitem.ProjectUsedFunctions.Add(aInfoID_Or_Text);
					}
					break;
				// Craft entries are stored in ProjectUsedProcesses.
				case ProjectAddressInfoTypes.Craft:
					if (arolitem.ProjectUsedProcesses == null)
					{
						arolitem.ProjectUsedProcesses = new List<string>();
					}
					if (!arolitem.ProjectUsedProcesses.Contains(aInfoID_Or_Text))
					{
						arolitem.ProjectUsedProcesses.Add(aInfoID_Or_Text);
					}
					break;
				default:
					break;
			}
		}
	}
}
