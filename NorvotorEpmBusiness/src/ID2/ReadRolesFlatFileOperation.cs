using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Context;
using System.IO;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Business.Etl;

namespace Norvotor.Epm.Business.ID2
{
    /// <summary>
    /// Read the ID2 Profiles from an ID2 FlatFile into various DataTables like User and Roles.
    /// </summary>
    internal class ReadRolesFlatFileOperation : Operation
    {
        #region Private Variables

        private Context.Context _context;

        private FlatFileLayoutDataTable _ffLayoutTable;

        private DataTable _roleInputData;

        private MAPID2ProfilesToEPMProfilesDataTable _mapID2ProfilesToEPMProfiles;

        private const string USERID = "ID2Auth_UserID";
        private const string APPLICATION = "ID2Auth_Application";
        private const string PILLAR = "ID2Auth_Pillar";
        private const string ROLEID = "ID2Auth_RoleID";
        private const string KEY = "ID2Auth_Key";
        private const string ENDDATE = "ID2Auth_EndDate";
        private const string ROWNUMBER = "RowNumber";
        private string _id2Key = string.Empty;
        private string _pillar = string.Empty;
        private string _application = string.Empty;

        #endregion


        #region Constructors and Initialisations

        /// <summary>
        /// Resolves this instance's ID2 key and loads the profile map once, so Execute reuses them
        /// for every row.
        /// </summary>
        public ReadRolesFlatFileOperation(Context.Context context, string application, string pillar)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;

            MapID2KeytoEPMInstanceDataTable keyMapping = new GetKeyToInstaneMappingOperation(context.InstanceUrl, context.EpmConfigPath).Execute();
            // Takes the first mapping whose PWAURL equals the instance URL exactly. Without a
            // match the key is null, so no role row can pass the key check and every row is logged
            // as a key mismatch.
            _id2Key = keyMapping.Where(key => key.PWAURL == _context.InstanceUrl).Select(key => key.ID2key).DefaultIfEmpty().FirstOrDefault();
            _pillar = pillar;
            _application = application;
            _mapID2ProfilesToEPMProfiles = new GetMAPID2ProfilesToEPMProfilesDataTableOperation(InstanceUrl, EpmConfigPath).Execute();

            
        }

        #endregion

        #region Public Behaviour

        /// <summary>
        /// Reads a ID2 Flatfile input file and checks it for validity against the ID2 flat file layout that we expect.
        /// </summary>
        /// <param name="fileName">Contains the complete path of the file to read</param>
        /// <returns>RolesDataTable</returns>
        public RolesDataTable Execute(EID2FlatFile flatFileType, string fileName)
        {
            // Holds the (UserID, EPM role) pairs already emitted. Each user then gets an EPM role
            // once, even when several ID2 roles map to it or a file line repeats. UserIDs are
            // compared case-sensitively here.
            HashSet<KeyValuePair<string, decimal>> compareQueue = new HashSet<KeyValuePair<string, decimal>>();
            RolesDataTable returnValue = new RolesDataTable();

            // RowNumber carries the counted file line into the output so that later validation can
            // report it.
            returnValue.Columns.Add(new DataColumn(ROWNUMBER, typeof(int)));
            
            // The layout must be loaded before the file is read, because the input columns and
            // field positions come from it.
            _ffLayoutTable = new GetFlatFileLayoutOperation(_context.InstanceUrl, _context.EpmConfigPath).Execute(flatFileType);

            // read the file into a datatable
            ReadRolesFlatFile(fileName);

            //read the file and start storing the ID2 Roles into our model datatable
            foreach (DataRow roleRow in _roleInputData.Rows)
            {
                try
                {
                    
                    // A row is kept only if key, application and pillar all match
                    // case-insensitively. Otherwise each mismatching criterion is logged
                    // separately.
                    if (this.Compare(roleRow[KEY].ToString(), _id2Key) && Compare(roleRow[APPLICATION].ToString(), _application) && Compare(roleRow[PILLAR].ToString(), _pillar))
                    {
                        //translate the idroleid to the epmroleid.
                        List<decimal> epmRoleIDs = GetRoleID(roleRow);

                        //Create all authorisations for all the multiple epm profiles                    
                        foreach (decimal epmRoleID in epmRoleIDs)
                        {
                            //prevent duplicates
                            if (!compareQueue.Contains(new KeyValuePair<string, decimal>(roleRow[USERID].ToString(), epmRoleID)))
                            {
                                RolesRow line = returnValue.NewRolesRow();

                                line.UserID = roleRow[USERID].ToString();
                                line.RoleID = epmRoleID;
                                SetRowEndDate(roleRow, ref line);
                                line.Created = DateTime.Now;
                                line[ROWNUMBER] = roleRow[ROWNUMBER];

                                if (line.RowState == DataRowState.Detached)
                                {
                                    returnValue.AddRolesRow(line);
                                }

                                compareQueue.Add(new KeyValuePair<string, decimal>(line.UserID, line.RoleID));
                            }
                        }

                    }
                    else
                    {
                        //Generate logging for invalid records
                        if (!Compare(roleRow[APPLICATION].ToString(), _application)) _context.Logger.Write(ELoggingLevel.Information, "ID2 ROLES: Application '{0}' for authorisations does not match the configured application for line {1} with values RoleID: '{2}', UserID'{3}'", roleRow[APPLICATION], roleRow[ROWNUMBER], roleRow[ROLEID], roleRow[USERID]);
                        if (!Compare(roleRow[KEY].ToString(), _id2Key)) _context.Logger.Write(ELoggingLevel.Information, "ID2 ROLES: ID2 Key '{0}' for authorisations does not match the configured ID2 Key for line {1} with values RoleID: '{2}', UserID'{3}'", roleRow[KEY], roleRow[ROWNUMBER], roleRow[ROLEID], roleRow[USERID]);
                        if (!Compare(roleRow[PILLAR].ToString(), _pillar)) _context.Logger.Write(ELoggingLevel.Information, "ID2 ROLES: Pillar '{0}' for authorisations does not match the configured Pillar for line {1} with values RoleID: '{2}', UserID'{3}'", roleRow[PILLAR], roleRow[ROWNUMBER], roleRow[ROLEID], roleRow[USERID]);
                    }

                }
                catch
                {
                    // Any failure on one row, such as a column name absent from the layout, is
                    // logged and the row skipped. The rest of the file is still processed.
                    _context.Logger.Write(ELoggingLevel.Warning, "ID2 ROLES: Adding UserID {0}, RoleID {1}, failed.", roleRow[USERID], roleRow[ROLEID]);
                }
            }

            return returnValue;
        }

        #endregion

        #region Private Behaviour

        private List<decimal> GetRoleID(DataRow roleRow)
        {
            // Matches ID2ProfileID exactly and case-sensitively, unlike the key, application and
            // pillar checks.
            List<decimal> epmRoleID = _mapID2ProfilesToEPMProfiles.Where(m => m.ID2ProfileID == roleRow[ROLEID].ToString()).Select(m => m.EPMProfileID).ToList();

            if (!(epmRoleID.Count > 0))
                _context.Logger.Write(ELoggingLevel.Warning, "ID2 ROLES: 'Userid '{0}' presented an invalid RoleId '{1}'.", roleRow[USERID], roleRow[ROLEID]);

            return epmRoleID;
        }


        /// <summary>
        /// Blank or whitespace-only lines are skipped without being counted, and the first counted
        /// line is treated as the header. RowNumber therefore counts non-blank lines: a header,
        /// then a blank line, then data gives the data row number 2.
        /// </summary>
        private DataTable ParseFlatFile(string fileName)
        {


            using (StreamReader sr = new StreamReader(fileName))
            {
                #region Setup and Config
                DataTable returnValue = CreateInputDataTable();
                string line = string.Empty;
                int lineNumber = 0;
                // iterate throug all the lines in the ID2 flatfile
                while ((line = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(line.Trim()))
                    {
                        //skip emtpy lines
                        continue;
                    }
                    lineNumber++;
                    if (lineNumber == 1)
                    {
                        //skip the first line because it is the headerline of the input flatfile
                        continue;
                    }
                    #endregion

                    DataRow parsedLine = returnValue.NewRow();
                    try
                    {
                        foreach (FlatFileLayoutRow field in _ffLayoutTable)
                        {
                            //It is important that .Net controls whether the length of the input flatfile corresponds to what we expect.
                            //Suppose the line we want to parse is not as long as what we expect, we should only only take what we can get 
                            //(e.g. total length - startposition). It is up to the validation operation to catch those errors.

                            int fieldLength = Math.Max(0, field.StartPosition + field.FieldLength > line.Length ? line.Length - field.StartPosition : field.FieldLength);

                            parsedLine[field.FieldName] = line.Substring(Math.Min(field.StartPosition, line.Length), fieldLength).Trim();
                            parsedLine[ROWNUMBER] = lineNumber;
                        }
                        if (parsedLine.RowState == DataRowState.Detached)
                        {
                            returnValue.Rows.Add(parsedLine);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Unlike row handling in Execute, a parse failure aborts the whole file
                        // and names the counted record number.
                        throw new Exception(string.Format("ID2 ROLES: Could not read record {0} of file {1}", lineNumber, fileName), ex);
                    }
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Column names come from the layout's FieldName values. The ID2Auth_ constants above must
        /// match them, or indexing the row throws.
        /// </summary>
        private DataTable CreateInputDataTable()
        {
            DataTable returnValue = new DataTable();
            //we will create one column for every db layout field that we consume from the flatfile
            foreach (FlatFileLayoutRow field in _ffLayoutTable)
            {
                returnValue.Columns.Add(new DataColumn(field.FieldName, typeof(string)));
            }
            //add a column for the row numbers
            returnValue.Columns.Add(new DataColumn(ROWNUMBER, typeof(int)));
            return returnValue;
        }

        /// <summary>
        /// Manages the possibility to have an id2 row without enddate or with an invalid enddate and interprets it as an unneding epm role authorisation.
        /// </summary>
        /// <param name="roleRow">The ID2 flatfile input row containing the encoded enddate.</param>
        /// <param name="row">The role row that receives the enddate.</param>
        /// <remarks>
        /// Manages the possibility to have an id2 row without enddate or with an invalid enddate and interprets it as an unneding epm role authorisation.
        /// In both cases the enddate of the role row is left unset.
        /// </remarks>
        private void SetRowEndDate(DataRow roleRow, ref RolesRow row)
        {
            
            // TryParse leaves 0 on failure. Empty, non-numeric, zero, negative or out-of-int-range
            // values therefore leave EndDate unset. A positive number that is not a valid yyyyMMdd
            // date, such as 99999999, is swallowed the same way.
            int endDateValue = -1;
            int.TryParse(roleRow[ENDDATE].ToString(), out endDateValue);
            if (endDateValue > 0)
            {
                try
                {
                    row.EndDate = DateTime.ParseExact(roleRow[ENDDATE].ToString(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch { }
            }

        }
        /// <summary>
        /// Compare two entered strings case insensitive and return true if they are equal, else return false
        /// </summary>
        private bool Compare(string value1, string value2)
        {
            // Case-insensitive comparison under the current culture. Two nulls are equal; null and
            // any string are not.
            if (string.Compare(value1, value2, true) == 0)
            {
                return true;
            }
            return false;
        }  

        private void ReadRolesFlatFile (string fileName)
        {
            _roleInputData = new System.Data.DataTable();
            _roleInputData = ParseFlatFile(fileName);

        }

       

        #endregion
    }
}
