/*
 * Reads and writes a tagged text format in which each section starts with a line "<Name þ Field1 þ
 * Field2 ...>" (written without spaces), holds data lines whose values are split on þ, and ends
 * with "</Name>". ParseDataFromTagCSV reads a file line by line. For each opening line it calls
 * CheckTagStructure to decide which business type the section holds and whether it was requested,
 * then gathers the following data lines into a table. The FillTagFile methods build the opening
 * and closing lines that CheckTagStructure and the parser expect. They come in two forms: one
 * appends to a StringBuilder, the other returns a string.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;


namespace sydaNia.MobileLib.Data
{
    public class CSVFile
    {
        #region methods
        /// <summary>
        /// Takes one opening line and fills result with the section's business type, its table name
        /// and its column names. result.OK tells whether the type is known.
        /// result.RequestedItemFound tells whether the caller asked for it.
        /// </summary>
        public static void CheckTagStructure(
            string aCSVTagTableDefLine,
            FileDataTypes aFileDataType,
            BusinessItemTypes aRequestedType,
            out TagFileCheckResult result)
        {
            result = new TagFileCheckResult();
            bool bOK = true;
            string[] defTableFields = null;

            try
            {
                // Removes the angle brackets at both ends. For example, "<ProtocolþIDþName>"
                // becomes "ProtocolþIDþName", which splits into "Protocol", "ID" and "Name".
                aCSVTagTableDefLine = aCSVTagTableDefLine.Trim('<', '>');
                defTableFields = aCSVTagTableDefLine.Split('þ');

                if (defTableFields.Length > 0)
                {
                    switch (aFileDataType)
                    {
                        // A simple project data file is accepted without checking the requested
                        // type.
                        case FileDataTypes.ProjectDataSimple:
                            result.BusinessItemType = BusinessItemTypes.Project;
                            result.RequestedItemFound = true;
                            return;
                        case FileDataTypes.ProjectData:
                            result.BusinessItemType = BusinessItemTypes.Project;
                            break;
                        case FileDataTypes.ProjectMember:
                            result.BusinessItemType = BusinessItemTypes.ProjectMember;
                            break;
                        case FileDataTypes.ProjectProcess:
                            result.BusinessItemType = BusinessItemTypes.ProjectProcess;
                            break;
                        case FileDataTypes.ProjectMedia:
                            result.BusinessItemType = BusinessItemTypes.ProjectMedia;
                            break;
                        case FileDataTypes.UserFields:
                            result.BusinessItemType = BusinessItemTypes.UserFields;
                            break;
                        case FileDataTypes.ProjectPlace:
                            result.BusinessItemType = BusinessItemTypes.ProjectPlace;
                            break;
                        case FileDataTypes.ProtocolData:
                            // Protocol, master and object-change files hold several kinds of
                            // sections, so the table name in the first token picks the type.
                            switch (defTableFields[0])
                            {
                                case "Protocol":
                                    result.BusinessItemType = BusinessItemTypes.Protocol;
                                    break;
                                case "ProjectMember":
                                    result.BusinessItemType = BusinessItemTypes.ProtocolMember;
                                    break;
                                case "ProjectCraft":
                                    result.BusinessItemType = BusinessItemTypes.ProtocolProcess;
                                    break;
                                case "Report":
                                    result.BusinessItemType = BusinessItemTypes.ProtocolReport;
                                    break;
                                default:
                                    result.BusinessItemType = BusinessItemTypes._Unknown;
                                    break;
                            }
                            break;
                        case FileDataTypes.Master:
                            switch (defTableFields[0])
                            {
                                case "InstructState":
                                    result.BusinessItemType = BusinessItemTypes.MDataInstructState;
                                    break;
                                case "Temperature":
                                    result.BusinessItemType = BusinessItemTypes.MDataTemperature;
                                    break;
                                case "Weather":
                                    result.BusinessItemType = BusinessItemTypes.MDataWeather;
                                    break;
                                case "Wind":
                                    result.BusinessItemType = BusinessItemTypes.MDataWind;
                                    break;
                                case "Phase":
                                    result.BusinessItemType = BusinessItemTypes.MDataPhase;
                                    break;
                                case "Humidy":
                                    result.BusinessItemType = BusinessItemTypes.MDataHumindy;
                                    break;
                                case "Employee":
                                    result.BusinessItemType = BusinessItemTypes.MDataEmployee;
                                    break;
                                case "ProtType":
                                    result.BusinessItemType = BusinessItemTypes.MDataProtType;
                                    break;
                                case "ProjectNoteType":
                                    result.BusinessItemType = BusinessItemTypes.MDataProjectNoteType;
                                    break;
                                case "ReportPriority":
                                    result.BusinessItemType = BusinessItemTypes.MDataReportPriority;
                                    break;
                                case "NoteSubject":
                                    result.BusinessItemType = BusinessItemTypes.MDataNoteSubject;
                                    break;
                                case "UserFieldsLabels":
                                    result.BusinessItemType = BusinessItemTypes.MDataUserFieldsLabels;
                                    break;
                                default:
                                    result.BusinessItemType = BusinessItemTypes._Unknown;
                                    break;
                            }
                            break;
                        case FileDataTypes.Address:
                            result.BusinessItemType = BusinessItemTypes.Contact;
                            break;
                        case FileDataTypes.Catalog:
                            result.BusinessItemType = BusinessItemTypes.Catalog;
                            break;
                        case FileDataTypes.DeviceAutoIncrement:
                            result.BusinessItemType = BusinessItemTypes.ProjectAutoIncrement;
                            break;
                        case FileDataTypes.DBInfo:
                            result.BusinessItemType = BusinessItemTypes.DBInfo;
                            break;
                        case FileDataTypes.SyncLog:
                            result.BusinessItemType = BusinessItemTypes.SyncLog;
                            break;
                        case FileDataTypes.ObjectChanges:
                            switch (defTableFields[0])
                            {
                                case "DeletedObjects":
                                    result.BusinessItemType = BusinessItemTypes.DeletedObject;
                                    break;
                                case "ChangedObjects":
                                    result.BusinessItemType = BusinessItemTypes.ChangedObject;
                                    break;
                                default:
                                    result.BusinessItemType = BusinessItemTypes._Unknown;
                                    break;
                            }
                            break;
                        default:
                            result.BusinessItemType = BusinessItemTypes._Unknown;
                            break;
                    }
                    // An unrecognised section gives OK false, and the parser skips its data lines.
                    if (result.BusinessItemType == BusinessItemTypes._Unknown)
                    {
                        bOK = false;
                        result.ErrorInfo = String.Format("Lese-/Schreib-Methoden für Dateien vom Typ {0} nicht implementiert!",
                            aFileDataType);
                        return;
                    }
                    // Business types are combined as flags. If the requested set shares no flag
                    // with this section's type, the method returns with OK true but
                    // RequestedItemFound false, and the parser leaves the section out.
                    if (aRequestedType != BusinessItemTypes._Unknown)
                    {
                        if ((aRequestedType & result.BusinessItemType) == BusinessItemTypes._Unknown)
                        {
                            return;
                        }
                    }
                    result.RequestedItemFound = true;
                }
                else
                {
                    bOK = false;
                    result.ErrorInfo = "Datei-Struktur unvollständig!";
                }
            }
            catch (Exception) { }
            finally
            {
                if (bOK)
                {
                    // The first token becomes the table name; the remaining tokens become the
                    // column list. With the example above, TableName is "Protocol" and
                    // FieldStructure is {"ID","Name"}.
                    result.TableName = defTableFields[0];
                    result.FieldStructure = new string[defTableFields.Length - 1];
                    Array.Copy(defTableFields, 1, result.FieldStructure, 0, (defTableFields.Length - 1));
                    result.OK = true;
                }
                else
                {
                    result.OK = false;
                }
            }
        }

        // concentrated to find defined block and do work
        public static TagCSVParseData ParseDataFromTagCSV(string aFilename,
            FileDataTypes aFileDataType,
            BusinessItemTypes aRequestedType,
            LoadTypes aLoadType,
            FileLoadStructure aFileLoadStructure)
        {
            TagCSVParseData parseData = null;
            try
            {
                // Reads with Encoding.Default, the same encoding SaveToFile writes with.
                using (StreamReader sr = new StreamReader(aFilename, System.Text.Encoding.Default))
                {
                    parseData = new TagCSVParseData();
                    TagFileCheckResult tableCheck = new TagFileCheckResult();
                    TagCSVParseDataTable parseTable = null;
                    bool bTableOpen = false;

                    // BeginSection <SectionIDþField1þField2þField3>
                    // EndSection   </SectionID>
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        // Empty lines are skipped.
                        if (line.Length > 0)
                        {
                            if (line[0] == '<' &&
                                line[line.Length - 1] == '>')
                            {
                                // Closing line. When specific types were requested, the type just
                                // finished is removed from the set. For example, a request for
                                // Protocol and ProtocolMember stops reading after both sections
                                // have closed, without scanning the rest of the file.
                                if (line[1] == '/')
                                {
                                    // TableEnd
                                    if (aRequestedType != BusinessItemTypes._Unknown && tableCheck.OK && tableCheck.RequestedItemFound)
                                    {
                                        aRequestedType &= ~tableCheck.BusinessItemType;
                                        if (aRequestedType == BusinessItemTypes._Unknown)
                                        {
                                            break;
                                        }
                                    }
                                }
                                else // maybe start of section found
                                {
                                    // Opening line: a new check replaces the one for the previous
                                    // section.
                                    tableCheck = new TagFileCheckResult();
                                    CSVFile.CheckTagStructure(line, aFileDataType, aRequestedType, out tableCheck);
                                    if (tableCheck.OK)
                                    {
                                        if (tableCheck.RequestedItemFound)
                                        {
                                            // Datensammlung initialisieren
                                            parseTable = new TagCSVParseDataTable();
                                            parseTable.TableCheck = tableCheck;
                                            parseTable.TableData = new List<string[]>();
                                            if (parseData.Tables == null)
                                            {
                                                parseData.Tables = new List<TagCSVParseDataTable>();
                                            }
                                            parseData.Tables.Add(parseTable);
                                            bTableOpen = true;
                                        }
                                        else
                                        {
                                            // Marks the section as not collected, so its data
                                            // lines are ignored. Any ErrorInfo is written to the
                                            // debug log.
                                            bTableOpen = false;
                                            tableCheck.OK = false;
                                            if (!string.IsNullOrEmpty(tableCheck.ErrorInfo))
                                            {
                                                DebugLog.Instance.REPORT(
                                                    String.Format("INFO für\r\n{0}:\r\n{1}",
                                                            aFilename,
                                                            tableCheck.ErrorInfo));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bTableOpen = false;
                                    }
                                }
                            }
                            else if (bTableOpen)
                            {
                                // bearbeite Table
                                string[] fields = line.Split('þ');
                                parseTable.TableData.Add(fields);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return parseData;
        }

        /// <summary>
        /// Appends the opening line to aSB. For example, table "ProjectMedia" with columns
        /// {"GUID_ID","FileName"} gives "&lt;ProjectMediaþGUID_IDþFileName&gt;". Exceptions are
        /// passed on, so true is the only value it returns.
        /// </summary>
        public static bool FillTagFile_BeginSection(TagFileStructInfo aTagFileStructInfo,
            ref StringBuilder aSB)
        {
            bool bOK = false;
            try
            {
                aSB.Append('<');
                aSB.Append(aTagFileStructInfo.FileTableName);
                aSB.Append('þ');
                aSB.Append(string.Join('þ'.ToString(), aTagFileStructInfo.FileStructure));
                aSB.Append('>');
                bOK = true;
            }
            catch (Exception)
            {
                throw;
            }
            return bOK;
        }

        /// <summary>
        /// Appends the closing line, for example "&lt;/ProjectMedia&gt;".
        /// </summary>
        public static bool FillTagFile_EndSection(TagFileStructInfo aTagFileStructInfo,
            ref StringBuilder aSB)
        {
            bool bOK = false;
            try
            {
                aSB.Append('<');
                aSB.Append('/');
                aSB.Append(aTagFileStructInfo.FileTableName);
                aSB.Append('>');
                bOK = true;
            }
            catch (Exception)
            {
                throw;
            }
            return bOK;
        }

        /// <summary>
        /// Same opening line as the StringBuilder overload, returned as a string; bOK is set to
        /// true whenever the method returns.
        /// </summary>
        public static string FillTagFile_BeginSection(TagFileStructInfo aTagFileStructInfo, out bool bOK)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append('<');
                sb.Append(aTagFileStructInfo.FileTableName);
                sb.Append('þ');
                sb.Append(string.Join('þ'.ToString(), aTagFileStructInfo.FileStructure));
                sb.Append('>');
                bOK = true;
            }
            catch (Exception)
            {
                throw;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the closing line "&lt;/Name&gt;" for the table; bOK is set to true whenever the
        /// method returns.
        /// </summary>
        public static string FillTagFile_EndSection(TagFileStructInfo aTagFileStructInfo, out bool bOK)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append('<');
                sb.Append('/');
                sb.Append(aTagFileStructInfo.FileTableName);
                sb.Append('>');
                bOK = true;
            }
            catch (Exception)
            {
                throw;
            }
            return sb.ToString();
        }
        #endregion
    }
}
