/*
 * Deletes old files from archive folders listed in the database. The folder list comes from a
 * table adapter filtered by included path parameters and excluded module names; each row with a
 * non-empty path is cleaned on its own. Only files directly in the folder are considered, since
 * GetFiles is called without a recursive search option. A failed file delete is logged as a
 * warning and not counted, and a missing folder is logged and skipped; other exceptions raised
 * while listing a folder are not caught and end the run.
 */
using System;
using System.IO;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.CleanUp;
using Norvotor.Epm.Data.CleanUp.CleanUpDataTableAdapters;

namespace Norvotor.Epm.Business.CleanUp
{

	public class CleanUpArchivedFilesOperation : Operation
	{
		private Norvotor.Epm.Context.Context _context;

		public CleanUpArchivedFilesOperation(Norvotor.Epm.Context.Context context)
			: base(context.InstanceUrl, context.EpmConfigPath)
		{
			_context = context;
		}

		public void Execute(string includedPathParameters, string excludedModuleNames, DateTime oldestDate)
		{
			_context.Logger.Write(ELoggingLevel.Information, "STARTING cleanup of archived files at {0}", DateTime.Now);

			CleanUpData.ToBeArchivedPathsDataTable toBeArchivedPaths =
				new ToBeArchivedPathsTableAdapter(InstanceUrl, EpmConfigPath).
					GetToBeArchivedPaths(includedPathParameters, excludedModuleNames);

			foreach (CleanUpData.ToBeArchivedPathsRow toBeArchivedPath in toBeArchivedPaths)
			{
				if (!string.IsNullOrEmpty(toBeArchivedPath.path))
				{
					CleanUpPath(toBeArchivedPath, oldestDate);
				}
			}
		}

		private void CleanUpPath(CleanUpData.ToBeArchivedPathsRow toBeArchivedPath, DateTime oldestDate)
		{
			try
			{
				DirectoryInfo currentDirectory = new DirectoryInfo(toBeArchivedPath.path);
				FileInfo[] fileInfos = currentDirectory.GetFiles();
				int numberOfDeletedFiles = 0;

				foreach (FileInfo fileInfo in fileInfos)
				{
					// Only calendar dates are compared, so times are ignored: with oldestDate on
					// day 10 at 23:00, a file created on day 9 at 23:59 is deleted and one created
					// on day 10 at 00:01 is kept.
					if (fileInfo.CreationTime.Date < oldestDate.Date)
					{
						try
						{
							File.Delete(fileInfo.FullName);
							numberOfDeletedFiles++;
						}
						catch (Exception ex)
						{
							_context.Logger.Write(ELoggingLevel.Warning, "File '{0}' could not be deleted due to the following error: '{1}'", fileInfo.FullName, ex.Message);
						}
					}
				}

				// The count covers only successful deletes in this folder and is logged once per
				// folder after its loop.
				_context.Logger.Write(ELoggingLevel.Information, "{0} files from the {1} archive were deleted because they are older then {2}", numberOfDeletedFiles, toBeArchivedPath.modulename, oldestDate);

			}
			catch (DirectoryNotFoundException)
			{
				_context.Logger.Write(ELoggingLevel.Warning, "Directory '{0}' for the {1} archive does not exist. No cleanup was performed", toBeArchivedPath.path, toBeArchivedPath.modulename);
			}
		}
	}
}
