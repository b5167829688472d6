using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using rtsdf_excel_udf;

namespace rtsdf_excel.Ribbon
{
    /// <summary>
    /// Sends the feedback report to the QUAREVIA feedback service at the address in the add-in's
    /// settings (XLSTrader.json, "Feedback": {"Url": ...}), as one multipart form post: a field per
    /// key/value and the archive as the file "Report".
    /// </summary>
    class CEClient
    {
        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();

        /// <summary>
        /// Stops the upload; ReportFeedback then ends with TaskCanceledException.
        /// </summary>
        public void Cancel()
        {
            _cancel.Cancel();
        }

        /// <summary>
        /// Sends the key/value data and, when zipPath is not null, the archive at that path.
        /// </summary>
        public async Task<HttpStatusCode> ReportFeedback(Dictionary<string, string> data, string zipPath)
        {
            string url = UDF.XLSTraderCfg.GetString("Feedback/Url", "");
            if (string.IsNullOrWhiteSpace(url))
                throw new InvalidOperationException("The feedback service address is not set (Feedback.Url in XLSTrader.json).");

            using (var client = new HttpClient())
            using (var form = new MultipartFormDataContent())
            {
                foreach (var e in data)
                    form.Add(new StringContent(e.Value ?? ""), e.Key);
                if (zipPath != null)
                    form.Add(new StreamContent(File.OpenRead(zipPath)), "Report", Path.GetFileName(zipPath));
                try
                {
                    using (var response = await client.PostAsync(url, form, _cancel.Token))
                        return response.StatusCode;
                }
                catch (Exception) when (_cancel.IsCancellationRequested)
                {
                    // However the canceled request ends, the dialog knows a cancel by this type.
                    throw new TaskCanceledException();
                }
            }
        }
    }
}
