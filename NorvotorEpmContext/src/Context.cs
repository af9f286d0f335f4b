/*
 * Carries per-run values as plain settable properties with no logic: a logger, job name, instance
 * URLs, module ID, settings, config path and date.
 */
using Norvotor.Epm.LoggingBase;
using System;
using System.Collections.Generic;

namespace Norvotor.Epm.Context
{
    public class Context
    {
        public ILogger Logger { get; set; }
        public string JobName { get; set; }
        public string InstanceUrl { get; set; }
        public string InstancePwaUrl { get; set; }
        public int ModuleID { get; set; }
        /// <summary>
        /// Unassigned properties stay null, including Settings, so callers must set it before
        /// adding or reading entries.
        /// </summary>
        public Dictionary<string, object> Settings { get; set; }
        public string EpmConfigPath { get; set; }
        public DateTime POVDate { get; set; }
    }
}
