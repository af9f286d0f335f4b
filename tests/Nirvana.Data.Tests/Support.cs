using System;
using System.Collections;
using System.Collections.Generic;
using Nirvana.Core.Process;
using Nirvana.Core.State;

namespace Nirvana.Data.Tests
{
}
