using System;
using System.Data;
using System.Linq;
using System.IO;
using Norvotor.Epm.Context;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Business.Etl;



namespace Norvotor.Epm.Business.ID2
{
    /// <summary>
    /// Read the ID2 Profiles from an ID2 FlatFile into various DataTables like User and Roles.
    /// </summary>
    internal class ReadUsersFlatFileOperation : Operation
    {
        #region Private Variables

        private Context.Context _context;

        private FlatFileLayoutDataTable _ffLayoutTable;

        private DataTable _userFFInputData;

        private REF_ADdomainReorgDataTable domainReorgDataTable;

        string _adDomainReorganisation;

        private const string USERID = "ID2Users_UserID";
        private const string LASTNAME = "ID2Users_LastName";
        private const string FIRSTNAME = "ID2Users_FirstName";
        private const string NAME = "ID2Users_Name";
        private const string FULLNAME = "ID2Users_FullName";
        private const string PERSONNELNUMBER = "ID2Users_PersonnelNumber";
        private const string LANGUAGE = "ID2Users_LanguageCode";
        private const string ROWNUMBER = "RowNumber";
        private const string DOMAIN = "ID2Users_Domain";
        #endregion

        #region Constructors and Initialisations

        public ReadUsersFlatFileOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }

        #endregion

        #region Public Behaviour

        /// <summary>
        /// Reads a ID2 Flatfile input file and checks it for validity against the ID2 flat file layout that we expect.
        /// </summary>
        /// <param name="fileName">Contains the complete path of the file to read</param>
        /// <returns>UsersDataTable</returns>
        public UsersDataTable Execute(Context.Context context, EID2FlatFile flatFileType, string fileName, string adDomainReorganisation)
        {
            // The context and the domain reorganisation table must be set before Process, because
            // GetDomain reads them for every row.
            _context = context;
            _adDomainReorganisation = adDomainReorganisation;
            domainReorgDataTable = new GetADDomainReorganisationOperation(_context.InstanceUrl, _context.EpmConfigPath).Execute();
            return Process(flatFileType, fileName); ;

        }

        #endregion

        #region Private Behaviour

        private UsersDataTable Process(EID2FlatFile flatFileType, string fileName)
        {            
            UsersDataTable returnValue = new UsersDataTable();

            // RowNumber carries the counted file line into the output for later logging.
            returnValue.Columns.Add(new DataColumn(ROWNUMBER, typeof(int)));

            // The layout must be loaded before the file is read, because it defines the input
            // columns and field positions.
            _ffLayoutTable = new GetFlatFileLayoutOperation(_context.InstanceUrl, _context.EpmConfigPath).Execute(flatFileType);

            // read the file into a datatable
            ReadUsersFlatFile(fileName);

            //read the file and start storing the ID2 Users into our model datatable
            foreach (DataRow userRow in _userFFInputData.Rows)
            {
                UsersRow line = returnValue.NewUsersRow();

                try
                {
                    
                    
                    // PersonnelNumber is assigned before GetDomain because the reorganisation
                    // lookup matches on row.PersonnelNumber.
                    line.PersonnelNumber = userRow[PERSONNELNUMBER].ToString();
                    line.UserID = userRow[USERID].ToString();
                    line.Domain = GetDomain(userRow[DOMAIN].ToString(), line);
                    line.Name = GetUserName(userRow);
                    line.LanguageCode = userRow[LANGUAGE].ToString();
                    line.Created = DateTime.Now;
                    line[ROWNUMBER] = userRow[ROWNUMBER];

                    if (line.RowState == DataRowState.Detached)
                    {
                        returnValue.AddUsersRow(line);
                    }
                    
                }
                catch (Exception ex)
                {
                    // Unlike the roles reader, failures here are not skipped. A unique-constraint
                    // violation on PersonnelNumber or UserID is wrapped with a specific message,
                    // and anything else is rethrown; either way the whole read aborts.
                    if (ex.Message.Contains("Column 'PersonnelNumber' is constrained to be unique.") | ex.Message.Contains("Column 'UserID' is constrained to be unique."))
                    {
                        throw new Exception("Remove the constraint on personnelnumber or userid on the Users dataset", ex);
                    }
                    throw;

                }

            }

            return returnValue;            
        }

        /// <summary>
        /// Read the ID2 Users input file.
        /// </summary>
        /// <param name="fileName">Complete path of the file to read.</param>
        private void ReadUsersFlatFile (string fileName)
        {
            _userFFInputData = new System.Data.DataTable();
            _userFFInputData = ParseFlatFile(fileName);

        }

        /// <summary>
        /// Blank lines are skipped uncounted and the first counted line is the header, so RowNumber
        /// counts non-blank lines.
        /// </summary>
        private DataTable ParseFlatFile (string fileName)
        {


            using (StreamReader sr = new StreamReader(fileName))
            {
                #region Setup and Config
                DataTable returnValue = CreateInputDataTable();
                string line = String.Empty;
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

                            int fieldLength = field.StartPosition + field.FieldLength > line.Length ? Math.Max(0, line.Length - field.StartPosition) : field.FieldLength;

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
                        throw new Exception(string.Format("ID2 USERS: Could not read record {0} of file {1}", lineNumber, fileName), ex);
                    }
                }

                return returnValue;
            }
        }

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
        /// Get user domain from / with provided domain value
        /// </summary>
        private string GetDomain(string userDomain, UsersRow row)
        {
            // user domain overrules others when available
            if (!string.IsNullOrEmpty(userDomain))
            {
                return userDomain;
            }

            // try searching for reorg value based on personnelNumber
            var reorgValue = domainReorgDataTable.Where(dr => string.Compare(dr.PersonnelNumber, row.PersonnelNumber, true) == 0).DefaultIfEmpty(null).FirstOrDefault();
            if (reorgValue != null)
            {
                return reorgValue.ADdomain;
            }

            //return default reorg value from instance configuration
            return _adDomainReorganisation;
        }
        
        /// <summary>
        /// Consume the lastname and firstname from the input row and produce a concatenated name value for EPM.
        /// </summary>
        /// <param name="userRow">The ID2 flatfile input row.</param>
        /// <returns>String representing the concatenated name</returns>
        private string GetUserName(DataRow userRow)
        {
            // Produces the last name, a space, then the first name. Each part is trimmed and so is
            // the result, so a missing first name leaves no trailing space and two empty parts
            // give an empty string.
            string returnValue = userRow[LASTNAME].ToString().Trim() + " " + userRow[FIRSTNAME].ToString().Trim();
            return returnValue.Trim();
        }

        #endregion
    }
}
