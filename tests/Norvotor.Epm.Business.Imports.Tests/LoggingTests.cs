/*
 * Writes log requests through DorbenorLogger and LoggingFacade, then reads them back by search
 * criteria, id, detail and parameter, and finally runs the two clean-up jobs. A logger creates its
 * request when it is constructed, and Close finalises that request with counts and a status. The
 * clean-up tests first create old and recent data so that deletion by date can be checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Norvotor.Epm.Business.CleanUp;
using Norvotor.Epm.Business.Logging;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Entities.Logging;
using Xunit;

namespace Norvotor.Epm.Business.Imports.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void AJobsLogIsReadBackBySearchCriteria()
        {
            Epm.Job("logging", out _);
            // Module 1 is what the search below filters on, and the single File parameter is what
            // GetLogParameterListByRequestId returns.
            var logger = new DorbenorLogger(Epm.Url, Epm.ConfigPath, 1, "NORVOTOR", new Dictionary<string, object> { { "File", "obs.csv" } });
            logger.Write(ELoggingLevel.Information, "Read {0} rows", 3);
            logger.Write(ELoggingLevel.Warning, "OBS {0} has no parent", "X.Y");
            logger.Write(ELoggingLevel.Verbose, "not kept below the logger's level");
            logger.Close();

            var found = LoggingFacade.GetLogRequestListBySearchCriteria(Epm.Url, Epm.ConfigPath,
                new LoggingSearchCriteria { StartDate = DateTime.Today, EndDate = DateTime.Today, ModuleId = 1 });
            var request = found.Single(r => r.RequestId == logger.RequestId);
            Assert.Equal(0, request.StatusCode);
            // One warning and no criticals match the writes above; the Verbose line is not stored,
            // so the details hold just two messages.
            Assert.Equal(1, request.Warnings);
            Assert.Equal(0, request.Criticals);
            Assert.Equal(new[] { "Read 3 rows", "OBS X.Y has no parent" },
                LoggingFacade.GetLogDetailListByRequestId(Epm.Url, Epm.ConfigPath, logger.RequestId).Select(d => d.Message));
            Assert.Equal("obs.csv", LoggingFacade.GetLogParameterListByRequestId(Epm.Url, Epm.ConfigPath, logger.RequestId).Single().Value);
            // A start date of tomorrow leaves today's request out.
            Assert.DoesNotContain(LoggingFacade.GetLogRequestListBySearchCriteria(Epm.Url, Epm.ConfigPath,
                new LoggingSearchCriteria { StartDate = DateTime.Today.AddDays(1) }), r => r.RequestId == logger.RequestId);
        }

        [Fact]
        public void ARequestThatLoggedErrorsIsFinalisedAsFailed()
        {
            Epm.Job("logging", out _);
            var logger = new DorbenorLogger(Epm.Url, Epm.ConfigPath, 1, "NORVOTOR", null);
            // Before Close, the request already exists, with a status message marking the run as
            // incomplete.
            Assert.Equal("Run not complete.", LoggingFacade.GetLogRequestById(Epm.Url, Epm.ConfigPath, logger.RequestId)[0].StatusMessage);
            logger.Write(ELoggingLevel.Error, "Save failed");
            logger.Close();

            var request = LoggingFacade.GetLogRequestById(Epm.Url, Epm.ConfigPath, logger.RequestId)[0];
            // The single Error write makes Close finish the request with status code 1 and a count
            // of one error.
            Assert.Equal(1, request.StatusCode);
            Assert.Equal("Run completed with 1 error(s).", request.StatusMessage);
            // An unknown id such as -1 raises a BusinessException rather than returning an empty
            // list.
            Assert.Throws<Nirvana.Core.Business.BusinessException>(() => LoggingFacade.GetLogRequestById(Epm.Url, Epm.ConfigPath, -1));
        }
    }

    public class CleanUpTests
    {
        [Fact]
        public void OldLogRequestsAreDeletedWithTheirDetailsAndParameters()
        {
            var context = Epm.Job("cleanup", out var log);
            // This request is dated 2001 and has one detail and one parameter, so it falls before
            // the 2002 cut-off; the recent one does not.
            var old = LoggingFacade.CreateLogRequest(Epm.Url, Epm.ConfigPath, 1, "NORVOTOR", new DateTime(2001, 1, 1));
            LoggingFacade.CreateLogDetail(Epm.Url, Epm.ConfigPath, old, new DateTime(2001, 1, 1), 4, "old");
            LoggingFacade.CreateLogParameters(Epm.Url, Epm.ConfigPath, new Dictionary<string, object> { { "a", 1 } }, old);
            var recent = LoggingFacade.CreateLogRequest(Epm.Url, Epm.ConfigPath, 1, "NORVOTOR", DateTime.Now);

            CleanUpFacade.CleanDorbenorMessagesOlderThen(context, new DateTime(2002, 1, 1));

            // The deletion summary is the last line the job logged.
            Assert.Contains("Information: 1 DORBENOR logging requests were deleted", log.Last());
            Assert.Empty(LoggingFacade.GetLogDetailListByRequestId(Epm.Url, Epm.ConfigPath, old));
            Assert.Single(LoggingFacade.GetLogRequestById(Epm.Url, Epm.ConfigPath, recent));
        }

        [Fact]
        public void ArchivedFilesOlderThanTheDateAreDeleted()
        {
            var context = Epm.Job("cleanup", out var log);
            var folder = Path.Combine(Path.GetTempPath(), "norvotor-archive-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var oldFile = Path.Combine(folder, "old.xml");
            File.WriteAllText(oldFile, "<old/>");
            File.WriteAllText(Path.Combine(folder, "new.xml"), "<new/>");
            Epm.Sql("insert into module values (2201, 'ArchiveTest'), (2202, 'ExcludedArchive')");
            // Both modules store a path under the same parameter, and the second module's path
            // points to a folder that does not exist.
            Epm.Sql("insert into configuration (moduleid, parameterid, valuestring) values (2201, 2100, @p0), (2202, 2100, @p1)", folder, "/nonexistent");

            // With tomorrow as the cut-off, both files written just now count as older, which
            // gives the 2 in the log; the excluded module is skipped without writing a log line.
            CleanUpFacade.CleanUpArchivedFiles(context, "ArchivePath", "ExcludedArchive", DateTime.Today.AddDays(1));

            Assert.False(File.Exists(oldFile));
            Assert.Contains(log, m => m.StartsWith("Information: 2 files from the ArchiveTest archive were deleted"));
            Assert.DoesNotContain(log, m => m.Contains("ExcludedArchive"));
        }
    }
}
