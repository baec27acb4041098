/*
 * Keeps one collection's project media records in a list and converts them to and from flat string
 * rows, whose column order comes from SingleItemFileStruct.FileStructure. AddProjectMediaByFields
 * parses a row into an item, and GetProjectMediaFields writes an item back out. Both match columns
 * by name, so unknown column names are ignored on read and left null on write. AddProjectMedia and
 * UpdateProjectMediaItem stamp dates and set HasChanges, but adding by fields does not, and Reset
 * clears the list and both flags. The single-item lookups return null when nothing matches or when
 * the search throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using sydaNia.Mobile.API;

using sydaNia.Mobile.BusinessLayer.BusinessObjects;

namespace sydaNia.Mobile.BusinessLayer
{
	public class ProjectMediaItemCollection : BaseItemCollection
	{
		private List<ProjectMediaItem> m_projectmedias = new List<ProjectMediaItem>();

		public List<ProjectMediaItem> AllProjectMedias
		{
			set { m_projectmedias = value; }
			get { return m_projectmedias; }
		}

		public List<String> AllProjectMediaFileNames
		{
			// Builds a new list on every call, with one file name per item in list order.
			get { return m_projectmedias.ConvertAll<string>(delegate(ProjectMediaItem pjMEDI) { return pjMEDI.FileName; }); }
		}

        public bool HasProjectMedias { get { return m_projectmedias.Count > 0; } }

		/// <summary>
		/// Resets the collection
		/// </summary>
		public void Reset() { m_projectmedias.Clear(); m_projectmedias.TrimExcess(); DataLoaded = false; HasChanges = false; }

		/// <summary>
		/// Retrieves a list of all images of type INK_Note or RTF_Note
		/// note that this function slows down the performance a bit!
		/// Moreover this function can return notes that have the same filename
		/// the distinct parameter tests if there is a unique id given this fact!
		/// </summary>
		/// <param name="distinct">True, if there shouldn't be any notes returned that have the same unique id</param>
		/// <returns>The result list of notes</returns>
		public List<ProjectMediaItem> GetAllRTFAndINKNotes(bool distinct)
		{
			// Any exception while filtering, for example from a null FileName, makes the whole
			// method return null rather than a partial list.
			try
			{
				if(distinct)
				{
					// Maps the file name's text before its first dot to the Owner_ID last accepted
					// for that stem.
					Hashtable htDistinct = new Hashtable();

					return m_projectmedias.FindAll(delegate(ProjectMediaItem pjMedI)
							{
								if(pjMedI.FileType == MediaFileTypes.RTF_Note || pjMedI.FileType == MediaFileTypes.INK_Note)
								{
									string sOwnerID = pjMedI.FileName.Split('.')[0];

									// A note is kept when its stem is new or its owner differs
									// from the one last recorded for that stem. Example: "a.rtf"
									// owned by X is kept, then "a.ink" owned by X is skipped, then
									// "a.ink" owned by Y is kept and "a" now maps to Y.
									if(!htDistinct.Contains(sOwnerID) || htDistinct[sOwnerID].ToString() != pjMedI.Owner_ID)										
									{
										htDistinct[sOwnerID] = pjMedI.Owner_ID;
										return true;
									}
								}
								return false;
							});
				}
				else
				{
					return m_projectmedias.FindAll(delegate(ProjectMediaItem pjMedI)
							{
								return (pjMedI.FileType == MediaFileTypes.RTF_Note || pjMedI.FileType == MediaFileTypes.INK_Note);
							});
				}
			}
			catch
			{
				return null;
			}
		}

		public ProjectMediaItem GetProjectMediaByID(string aID)
		{
			try
			{
				return m_projectmedias.Find(delegate(ProjectMediaItem pjMedI) { return pjMedI.ID.Equals(aID); });
			}
			catch 
			{
				return null;
			}
		}

		public ProjectMediaItem GetProjectMediaByOwnerID(string aPMedOwnerID, string aPMedOwnerType, string aPMedProtocolID)
		{
			try
			{
				return m_projectmedias.Find(delegate(ProjectMediaItem pjMedI) 
										{ 
											// The owner id is always compared, while a null or
											// empty owner type or protocol id matches any value;
											// Find returns the first match in list order.
											return	(pjMedI.Owner_ID == aPMedOwnerID) && 
													(string.IsNullOrEmpty(aPMedOwnerType) || pjMedI.OwnerType == aPMedOwnerType) &&
													(string.IsNullOrEmpty(aPMedProtocolID) || pjMedI.Protocol_ID == aPMedProtocolID) ;
										});
			}
			catch
			{
				return null;
			}
		}

		public ProjectMediaItem AddProjectMediaByFields(string[] aFieldData, out bool result)
		{
			result = false;
			// Rejects the row when no structure is set or its field count differs from the column
			// count, leaving result false.
			if((SingleItemFileStruct == null) || (aFieldData.Length != SingleItemFileStruct.FileStructure.Length))
			{
				return null;
			}

			// Created with a null id, which the GUID_ID column fills in.
			ProjectMediaItem newPMedI = new ProjectMediaItem(null);
			for(int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
			{
				switch(SingleItemFileStruct.FileStructure[i])
				{
					case "GUID_ID"				: newPMedI.ID				    = Utility.CheckNullString(aFieldData[i], null);	                          break;
					case "Project_GUID"			: newPMedI.Project_ID			= Utility.CheckNullString(aFieldData[i], null);	                          break;
					case "Protocol_GUID"		: newPMedI.Protocol_ID	        = Utility.CheckNullString(aFieldData[i], null);	                          break;
					case "FileName"				: newPMedI.FileName		        = Utility.CheckNullString(aFieldData[i], null);	                          break;
					case "FileType"				: try
												  {
													  // Reads the integer part of the text, defaulting to
													  // 0, and casts it to MediaFileTypes; if reading
													  // throws, the type falls back to Image.
													  newPMedI.FileType = (MediaFileTypes)Utility.GetINTPartFromString(aFieldData[i], 0);
												  }
												  catch
												  {
													  newPMedI.FileType    	        = MediaFileTypes.Image;
												  }
																									                                      break;
					case "Owner_GUID"			: newPMedI.Owner_ID		        = Utility.CheckNullString(aFieldData[i], null);	                          break;
					case "OwnerType"			: newPMedI.OwnerType	        = Utility.CheckNullString(aFieldData[i], null);	                          break;
					case "Subject"				: newPMedI.Subject		        = Utility.CheckNullString(aFieldData[i], null);	                          break;
					case "MediaDate"			: newPMedI.SetMediaDate(Utility.CheckNullString(aFieldData[i], null));	                                  break;
					case "CreateDate"			: newPMedI.SetCreateDate(Utility.CheckNullString(aFieldData[i], null));	                                  break;
					case "ModifyDate"			: newPMedI.SetModifyDate(Utility.CheckNullString(aFieldData[i], null));	                                  break;
				}
			}

			// Only items that pass IsValid are added. Unlike AddProjectMedia, this path leaves
			// HasChanges untouched.
			if(ProjectMediaItem.IsValid(newPMedI))
			{
				m_projectmedias.Add(newPMedI);
				result = true;
				return newPMedI;
			}
			else
			{
				return null;
			}
		}

		public string[] GetProjectMediaFields(ProjectMediaItem aPJMedI, out bool result)
		{
			result = false;
			if((SingleItemFileStruct == null) || (aPJMedI == null))
			{
				return null;
			}

			// One slot per column; a column whose name matches no case below stays null.
			string[] fieldRes = new string[SingleItemFileStruct.FileStructure.Length];

			for(int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
			{
				switch(SingleItemFileStruct.FileStructure[i])
				{
					case "GUID_ID"				: fieldRes[i] = aPJMedI.ID;						                                 break;
					case "Project_GUID"			: fieldRes[i] = aPJMedI.Project_ID;							                     break;
					case "Protocol_GUID"		: fieldRes[i] = aPJMedI.Protocol_ID;			                                 break;
					case "FileName"				: fieldRes[i] = aPJMedI.FileName;				                                 break;
					// Written as the enum's integer value, the form that AddProjectMediaByFields
					// reads back.
					case "FileType"				: fieldRes[i] = ((int)aPJMedI.FileType).ToString();	                             break;
					case "Owner_GUID"			: fieldRes[i] = aPJMedI.Owner_ID;				                                 break;
					case "OwnerType"			: fieldRes[i] = aPJMedI.OwnerType;				                                 break;
					case "Subject"				: fieldRes[i] = aPJMedI.Subject;				                                 break;
					case "MediaDate"			: fieldRes[i] = Utility.GetSortableDateTimeString(aPJMedI.MediaDate);		     break;
					case "CreateDate"			: fieldRes[i] = Utility.GetSortableDateTimeString(aPJMedI.CreateDate);		     break;
					case "ModifyDate"			: fieldRes[i] = Utility.GetSortableDateTimeString(aPJMedI.ModifyDate);		     break;
				}
			}
			result = true;
			return fieldRes;
		}

		public ProjectMediaItem AddProjectMedia(string aPJID, string aPtlID, string aFilename, MediaFileTypes aFileType, string aOwnerID, string aOwnerType, out bool result)
		{
			result = false;
			// Each new item gets a fresh id from Utility.GetNewCompactGUID.
			ProjectMediaItem newPMedI = new ProjectMediaItem(Utility.GetNewCompactGUID());
			newPMedI.Project_ID	= aPJID;
			newPMedI.Protocol_ID= aPtlID;
			newPMedI.FileName  	= aFilename;
			newPMedI.FileType  	= aFileType;
			newPMedI.Owner_ID  	= aOwnerID;
			newPMedI.OwnerType	= aOwnerType;

			// A single timestamp is read once so that the create and modify dates come out
			// identical.
			DateTime curDT = DateTime.Now;

			newPMedI.SetCreateDate(curDT);
			newPMedI.SetModifyDate(curDT);

			if (ProjectMediaItem.IsValid(newPMedI))
			{
				m_projectmedias.Add(newPMedI);
				// HasChanges is set only when the item passed validation and was added; on failure
				// the list and the flag are unchanged.
				HasChanges = true;
				result = true;
				return newPMedI;
			}
			else
			{
				return null;
			}
		}

		public void UpdateProjectMediaItem(ProjectMediaItem aPJMedI)
		{
			// Changes only the modify date and the collection's HasChanges flag. The item must not
			// be null, and nothing checks that it belongs to this list.
			aPJMedI.SetModifyDate(DateTime.Now);
			HasChanges = true;
		}
	}
}
