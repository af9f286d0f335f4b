/*
 * Checks that CachingCodeProvider, over a dictionary cache, answers a repeated GetCodeValues query
 * without asking the inner MemoryCodeProvider again.
 */
using System;
using System.Linq;
using Nirvana.Common.Codes;
using Xunit;

namespace Nirvana.Common.Tests
{
    public class CodesTests
    {
        [Fact]
        public void CachingCodeProviderReadsEachQueryOnce()
        {
            var inner = new MemoryCodeProvider();
            var provider = new CachingCodeProvider(new MemoryCache()) { CachedCodeProvider = inner };

            var active = provider.GetCodeValues("Country", true, null);

            Assert.Same(active, provider.GetCodeValues("Country", true, null));
            Assert.Equal(1, inner.Reads);
            Assert.Equal(new[] { "BE" }, active.Select(v => v.Value));
            // The active-only flag is part of the cached query: false reads the inner provider a
            // second time and also keeps the expired XX value.
            Assert.Equal(2, provider.GetCodeValues("Country", false, null).Count);
            Assert.Equal(2, inner.Reads);
            Assert.Throws<NotImplementedException>(() => provider.SaveCode(null, null));
        }
    }
}
