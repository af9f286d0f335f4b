using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Norvotor.Epm.Context;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Common.Exceptions;
using System.Data.SqlClient;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Business.Etl;



namespace Norvotor.Epm.Business.ID2
{
    /// <summary>
    /// validate the read role data.
    /// </summary>
    internal class ValidateRoleDataOperation : Operation
    {
        #region Private Variables

        private Context.Context _context;

        private const string USERID = "UserID";
        private const string ROLEID = "RoleID";
        private const string ENDDATE = "EndDate";
        private const string ROWNUMBER = "RowNumber";

        #endregion

        #region Constructors and Initialisations
        public ValidateRoleDataOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        #endregion

        #region Public Behaviour

        /// <summary>
        /// Verify all columns in the datatable for validity before saving it. We retain all valid records in the set and delete any invalid ones.
        /// </summary>
        public RolesDataTable Execute(Context.Context context, RolesDataTable roleInputData, UsersDataTable userInputData, MAPID2ProfilesToEPMProfilesDataTable id2ProfileTable)
        {
            // Returns the same table instance it was given with invalid rows deleted; no copy is
            // made.
            _context = context;
            return ValidateRolesInputData(roleInputData, userInputData, id2ProfileTable);
        }

        #endregion

        #region Private Behaviour

        /// <summary>
        /// Validate DataTable which represent data that is imported from the ID2 FlatFile.
        /// </summary>
        /// <param name="roleInputData">The role records read from the ID2 flatfile.</param>
        /// <param name="userInputData">The user records read from the ID2 flatfile.</param>
        /// <param name="id2ProfileTable">The mapping of ID2 profiles to EPM profiles.</param>
        /// <returns>The role records with the invalid ones deleted.</returns>
        private RolesDataTable ValidateRolesInputData(RolesDataTable roleInputData, UsersDataTable userInputData, MAPID2ProfilesToEPMProfilesDataTable id2ProfileTable)
        {

            #region Not-nullable and correct reference validation (USERS)
            //record the previous userid so that we can skip validation for an already existing user.
            string previousUserID = string.Empty;
            // Walks backwards because Delete on a row in the Added state removes it from the table
            // and shifts the rows after it, while lower indices stay valid. The user check runs
            // only when the UserID differs from the row just seen. This saves work where a user's
            // rows are adjacent; non-adjacent rows are simply checked again.
            for (int i = roleInputData.Rows.Count - 1; i >= 0; )
            {
                string currentUserID = roleInputData[i].UserID;
                if (currentUserID != previousUserID)
                {
                    bool validRecord = true;
                    DataRow row = roleInputData.Rows[i];
                    //if userID is not valid, then all related profiles should be deleted
                    validRecord = NotNullableValidation(row, USERID);
                    validRecord &= UserID2ExistsValidation(row, USERID, i, userInputData);

                    if (!validRecord)
                    {
                        // currentUserID is set to null after the delete, so the next row differs
                        // from previousUserID. The same user's next row is then checked and
                        // deleted too.
                        row.Delete();
                        //the next record of this user is validated (and deleted) too
                        currentUserID = null;
                    }
                }

                // Index 0 ends the loop with break. previousUserID is carried forward only while
                // rows remain.
                if (i > 0)
                {
                    //save userid for comparison in next iteration
                    previousUserID = currentUserID;
                    i--;
                }
                else
                {
                    break;
                }
            }
            #endregion

            #region Not-nullable and correct reference validation (ROLES)
            // Second pass over the remaining rows: UserID and RoleID must be non-empty and EndDate
            // must parse.
            for (int i = roleInputData.Rows.Count - 1; i >= 0; i--)
            {

                bool validRecord = true;



                DataRow row = roleInputData.Rows[i];


                validRecord &= NotNullableValidation(row, USERID);
                validRecord &= NotNullableValidation(row, ROLEID);

                validRecord &= IsValidDateValidation(row, ENDDATE);


                if (!validRecord)
                {
                    row.Delete();

                }
            }
            #endregion

            return roleInputData;
        }

        /// <summary>
        /// Iterate the unvalidated UserId's and see if they already exist in the database table for Users, and vica versa.
        /// If they prove invalid then we remove the corresponding rows from the Authorisation table.
        /// </summary>
        /// <param name="roleInputData"></param>
        /// <param name="userInputData"></param>
        private void ValidateRolesHelperOnUserID(RolesDataTable roleInputData, UsersDataTable userInputData)
        {
            
                bool currentContextValid = true;
                for (int i = 0; i < roleInputData.Count; i++)
                {
                    //if userID is not valid, then all related profiles should be deleted
                    bool validRecord = true;
                    DataRow row = roleInputData.Rows[i];
                    validRecord = NotNullableValidation(row, USERID);
                    validRecord &= UserID2ExistsValidation(row, USERID, i, userInputData);


                    if (!validRecord)
                    {
                        var rowToDelete = roleInputData.Where(r => r.UserID == roleInputData[i].UserID).ToList();
                        //remove user related profiles
                        for (int j = 0; j < rowToDelete.Count; j++)
                            rowToDelete[j].Delete();
                        roleInputData.AcceptChanges();

                        currentContextValid = false;
                        break;
                    }
                }
            
            

            if (!currentContextValid)
            {
                ValidateRolesHelperOnUserID(roleInputData, userInputData);
            }
        }

        /// <summary>
        /// validate if a columnvalue is not containing empty or whitespace
        /// </summary>
        /// <param name="row">datarow for the current record</param>
        /// <param name="colName">target column against which we need to make the validation</param>
        /// <returns></returns>
        private bool NotNullableValidation(DataRow row, string colName)
        {
            // DBNull renders as an empty string, so null, empty and whitespace-only values all
            // fail. Two warnings are logged, a general one and one specific to the column.
            if (string.IsNullOrEmpty(row[colName].ToString().Trim()))
            {
                _context.Logger.Write(ELoggingLevel.Warning, "ID2 ROLES: Invalid value {0} in column {1} for User with User ID {2} on line {3}", row[colName], colName, row[USERID], row[ROWNUMBER]);

                if (colName == USERID) _context.Logger.Write(ELoggingLevel.Warning, "ID2 ROLES: Userid '{0}' with autorisations for line '{1}' is not known in  EPM Custom table ID2_Roles. Insert aborted.",row[USERID],row[ROWNUMBER]);
                else _context.Logger.Write(ELoggingLevel.Warning, "ID2 ROLES: {0} is empty for UserID '{1}' for line '{2}'. Insert aborted.", colName, row[USERID], row[ROWNUMBER]);

                return false;
            }
            return true;
        }

        /// <summary>
        /// check whether a given value is a valid date
        /// </summary>
        /// <param name="row">datarow for the current record</param>
        /// <param name="colName">target column against which we need to make the validation</param>
        /// <returns></returns>
        private bool IsValidDateValidation(DataRow row, string colName)
        {
            try
            {
                // An empty or DBNull end date counts as valid. Otherwise it must parse with
                // DateTime.Parse under the current culture.
                if (row[ENDDATE] != null && !string.IsNullOrEmpty(row[ENDDATE].ToString()))
                    DateTime.Parse(row[ENDDATE].ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// check whether the column holds a value that has a reference in the epm database
        /// </summary>
        /// <param name="row">datarow for the current record</param>
        /// <param name="colName">target column against which we need to make the validation</param>
        /// <param name="rowNbr">current rownumber</param>
        /// <returns></returns>
        private bool UserID2ExistsValidation(DataRow row, string colName, int rowNbr, DataTable userInputData)
        {
            // Matches on the same column name in both tables, exactly and case-sensitively. Only
            // existence matters, not how many user rows match.
            DataRow correspondingRow = userInputData.AsEnumerable().Where(r => r[colName].ToString() == row[colName].ToString()).DefaultIfEmpty(null).FirstOrDefault();

            if (correspondingRow == null)
            {
                string line = SerializeRow(row);

                _context.Logger.Write(ELoggingLevel.Warning, "ID2 ROLES: Userid '{0}' with authorisations is not known in EPM Custom table ID2_Users. Insert aborted.", row[colName]);

                return false;
            }

            return true;
        }

        [Obsolete("KeyFieldValidation is noLonger relevant because we filter the application/pillar/keys on the incoming ID2 context before we we store something in the EPM database")]
        private bool KeyFieldValidation(DataRow row, string colName, int rowNbr)
        {
            string val = row[colName].ToString();
            if (val == "O" || val == "T" || val == "P")
            {
                string line = SerializeRow(row);

                _context.Logger.Write(ELoggingLevel.Warning, "ID2 ROLES: Invalid value for record {0} with values '{1}', insert aborted", rowNbr, line);

                return false;
            }

            return true;
        }

        [Obsolete("PillarFieldValidation is noLonger relevant because we filter the application/pillar/keys on the incoming ID2 context before we we store something in the EPM database")]
        private bool PillarFieldValidation(DataRow row, string colName, int rowNbr)
        {
            string val = row[colName].ToString();
            if (val == "O" || val == "T" || val == "P")
            {
                string line = SerializeRow(row);

                _context.Logger.Write(ELoggingLevel.Warning, "ID2 ROLES: Invalid value for record {0} with values '{1}', insert aborted", rowNbr, line);

                return true;
            }
            return false;
        }

        [Obsolete("RoleIDExistsValidation is noLonger relevant because all id2 roleid's are translated to the corresponding epm id's and are authorized as such.")]
        private bool RoleIDExistsValidation(DataRow row, string colName, int rowNbr, MAPID2ProfilesToEPMProfilesDataTable id2ProfileTable)
        {
            if (row[colName] != null && !string.IsNullOrEmpty(row[colName].ToString()))
            {
                MAPID2ProfilesToEPMProfilesRow correspondingRow = id2ProfileTable.Where(r => r.ID2ProfileID == row[colName].ToString()).DefaultIfEmpty(null).FirstOrDefault();

                if (correspondingRow == null)
                {
                    string line = SerializeRow(row);

                    _context.Logger.Write(ELoggingLevel.Warning, "ID2 ROLES: Invalid value for record {0} with values '{1}', insert aborted", rowNbr, line);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Joins the non-empty values with ", " and drops the trailing separator. Values "u1", "",
        /// 5 give "u1, 5".
        /// </summary>
        private string SerializeRow(DataRow row)
        {
            StringBuilder returnValue = new StringBuilder();
            foreach (var item in row.ItemArray)
            {
                if (item.ToString().Length > 0)
                {
                    returnValue.Append(item.ToString());
                    returnValue.Append(", ");
                }
            }
            returnValue.Remove(returnValue.Length - 2, 2);
            return returnValue.ToString();
        }
        #endregion
    }
}
