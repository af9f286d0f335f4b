/*
 * Bit flags for what a catalog supports; they combine, so Read | GetDataReader is 16 + 32 = 48.
 */
using System;

namespace Nirvana.Core.Export
{
    [Flags]
    public enum CatalogCapabilities : short
    {
        None = 0,
        AutoCreateItems = 1,
        AutoCreateCatalog = 2,
        AutoCleanExistingStore = 4,
        AutoRemoveExistingStore = 8,
        Read = 16, GetDataReader = 32, DdlExtensions = 64
    }
}
