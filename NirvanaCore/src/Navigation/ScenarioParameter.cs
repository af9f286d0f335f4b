using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Nirvana.Core.Navigation
{
    /// <summary>
    /// Named values a scenario hands on from step to step and to the scenarios it calls.
    /// A name that was never set reads as <c>null</c>.
    /// </summary>
    [Serializable]
    public class ScenarioParameter : Dictionary<string, object>
    {
        public ScenarioParameter()
        {
        }

        /// <summary>
        /// Needed so the dictionary contents can be rebuilt when the object is deserialized.
        /// </summary>
        protected ScenarioParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Hides the dictionary indexer so a missing name reads null instead of throwing
        /// KeyNotFoundException. Through a Dictionary reference the base indexer still throws.
        /// </summary>
        public new object this[string name]
        {
            get
            {
                object value;
                return TryGetValue(name, out value) ? value : null;
            }
            set { base[name] = value; }
        }
    }
}
