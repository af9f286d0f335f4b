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
        AutoRemoveExistingStore = 8
    }
}
