using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace rtsdf_excel.Ribbon
{
    /// <summary>
    /// Sends the feedback report to the QUAREVIA feedback service. No service address is
    /// configured yet, so every report fails with that message.
    /// </summary>
    class CEClient
    {
        /// <summary>
        /// Nothing is in flight while no service address is set, so there is nothing to cancel.
        /// </summary>
        public void Cancel()
        {
        }

        /// <summary>
        /// Sends the key/value data and, when zipPath is not null, the archive at that path.
        /// </summary>
        public Task<HttpStatusCode> ReportFeedback(Dictionary<string, string> data, string zipPath)
        {
            throw new InvalidOperationException("The feedback service address is not set.");
        }
    }
}
