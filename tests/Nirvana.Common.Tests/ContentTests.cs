/*
 * Runs one document through the file-system content store. Two versions are stored under one
 * business key, the newest or a given version is retrieved, and the text is searched and the
 * folder queried. The document is then deleted, and the test checks the errors that follow.
 */
using System;
using System.IO;
using System.Text;
using Nirvana.Common.Content.FileSystem;
using Nirvana.Core.Business;
using Nirvana.Core.Security;
using Xunit;

namespace Nirvana.Common.Tests
{
    public class ContentTests
    {
        [Fact]
        public void StoresVersionsRetrievesSearchesAndDeletesDocument()
        {
            TestAuthenticationProvider.UserId = "alice";
            AuthenticationManager.Authenticate();
            string root = Path.Combine(Path.GetTempPath(), "nirvana-content-" + Guid.NewGuid().ToString("N"));
            var store = new FileSystemContentProvider
            {
                ServerPath = root,
                AppCode = "APP",
                MetaDataProvider = new XmlFileSystemMetadataProvider(root, "APP"),
                SearchStrategy = new StreamReaderSearchStrategy()
            };
            var metadata = (FileSystemMetadata)store.CreateMetaData();
            metadata.BusinessKey = "INV-1";
            metadata.FolderNumber = "2024";
            metadata.FileName = "note.txt";

            var first = store.StoreDocument(Encoding.UTF8.GetBytes("hello world"), metadata, true);
            Assert.Equal(1, first.Version);
            // CreatedBy comes out as ALICE, the upper-case form of the signed-in UserId.
            Assert.Equal("ALICE", first.CreatedBy);
            // Storing again with the metadata returned by the first call adds version 2 under the
            // same business key, and version 1 stays retrievable.
            Assert.Equal(2, store.StoreDocument(Encoding.UTF8.GetBytes("hello again"), first, true).Version);

            Assert.Equal("hello again", Encoding.UTF8.GetString(store.RetrieveDocumentByBusinessKey("INV-1").DocumentContent));
            Assert.Equal("hello world", Encoding.UTF8.GetString(store.RetrieveDocumentByBusinessKeyAndVersion("INV-1", 1).DocumentContent));
            // The search ignores case here: WORLD matches only the first version's text, hello
            // world.
            Assert.Equal(1, Assert.Single(store.Search("WORLD")).Version);
            // Both versions are files of folder 2024, so the folder query gives two entries.
            Assert.Equal(2, store.QueryFolder("2024").Length);

            store.DeleteDocument("INV-1");
            Assert.Empty(Directory.GetFiles(Path.Combine(root, "APP", "2024")));
            Assert.Throws<BusinessException>(() => store.RetrieveDocumentByBusinessKey("INV-1"));
            // An empty FileSystemMetadata is refused with a BusinessException.
            Assert.Throws<BusinessException>(() => store.StoreDocument(new byte[0], new FileSystemMetadata(), true));
        }
    }
}
