/*
 * One shared fixture loads the add-in for the whole class. It builds Excel's application with one
 * workbook, points the feedback address at a loopback port and builds the trading-system context,
 * and its Dispose shuts the add-in down. The feedback tests drive the real dialog through its
 * private fields under a Windows Forms synchronization context, pumping messages on the test
 * thread until the work ends. Because every test shares that context, a test that shuts it down
 * must rebuild it with Connect before it returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExcelDna.Integration;
using Newtonsoft.Json;
using rtsdf_excel.Ribbon;
using rtsdf_excel_udf;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Tests
{
    // The ribbon's feedback dialog and connectivity button, with the add-in loaded in this process as
    // Excel-DNA would: its settings file (the feedback service's address) and the platform's folders in a
    // folder of the tests, Excel's application and book from the interop stand-in.
    public class RibbonTests : IClassFixture<RibbonTests.AddIn>
    {
        public sealed class AddIn : IDisposable
        {
            public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            public readonly int Port;

            public AddIn()
            {
                // Binding to port 0 lets the system pick a free port. The listener stops at once
                // so the feedback service can take that port later, and no process listens there
                // unless a test starts one.
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                Port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                Directory.CreateDirectory(Dir);
                File.WriteAllText(Path.Combine(Dir, "XLSTrader.json"), "{ \"Feedback\": { \"Url\": \"http://127.0.0.1:" + Port + "/feedback\" } }");

                var app = Activator.CreateInstance(typeof(Excel.Application), true);
                typeof(Excel.Application).GetMethod("AddWorkbook", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, new object[] { "Book.xlsx" });
                typeof(ExcelDnaUtil).GetProperty("Application").SetValue(null, app);
                typeof(ExcelDnaUtil).GetProperty("XllPath").SetValue(null, Path.Combine(Dir, "rtsdf_excel_udf.xll"));
                Connect();
            }

            /// <summary>Builds the add-in's trading-system context with the platform's folders in Dir.</summary>
            public void Connect()
            {
                // The earlier value is restored in finally even if CheckAPI throws, so only the
                // context build sees Dir.
                string platform = Environment.GetEnvironmentVariable("RTSDF_PLATFORM_DIR");
                Environment.SetEnvironmentVariable("RTSDF_PLATFORM_DIR", Dir);
                try { UDF.CheckAPI(); }
                finally { Environment.SetEnvironmentVariable("RTSDF_PLATFORM_DIR", platform); }
            }

            /// <summary>
            /// Runs once, after every test of the class has finished.
            /// </summary>
            public void Dispose() => UDF.Shutdown();
        }

        private readonly AddIn _addIn;

        public RibbonTests(AddIn addIn)
        {
            _addIn = addIn;
        }

        [Fact]
        public void FeedbackReachesTheService()
        {
            string reports = Path.Combine(_addIn.Dir, "reports");
            var service = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"",
                Path.Combine(InterfaceTests.RepoRoot(), "stubs/FeedbackService/bin/Debug/FeedbackService.exe"), _addIn.Port, reports))
                { RedirectStandardOutput = true, UseShellExecute = false });
            try
            {
                // Blocks until the service prints its first line, so the report is not sent before
                // it listens.
                service.StandardOutput.ReadLine();   // listening
                var (closed, text) = Send("The stop order did not fill.");
                Assert.Equal("The report has been successfully sent", text);
                Assert.True(closed);
            }
            finally
            {
                // Killed in finally so a failed assertion leaves no service holding the port; the
                // reports it wrote stay in Dir and are checked afterwards.
                service.Kill();
                service.WaitForExit();
            }

            // Single throws unless exactly one report folder was written. Its fields.json carries
            // the message, and its data.zip carries the ticked attachments.
            string report = Directory.GetDirectories(reports).Single();
            var fields = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(Path.Combine(report, "fields.json")));
            Assert.Equal("The stop order did not fill.", fields["Message"]);
            using (var zip = ZipFile.OpenRead(Path.Combine(report, "data.zip")))
            {
                var entries = zip.Entries.Select(e => e.FullName).ToList();
                Assert.Contains(entries, e => e.StartsWith("Logs/_XLSTrader") && e.EndsWith(".log"));
                Assert.Contains("Excel/workbook.xlsx", entries);
            }
        }

        [Fact]
        public void FeedbackFailsWhenNoServiceAnswers()
        {
            // Nothing is started on the fixture's port in this test, so the send fails and the
            // dialog stays open.
            var (closed, text) = Send("Nobody listens.");
            Assert.False(closed);
            Assert.StartsWith("The report is not sent. ", text);
        }

        [Fact]
        public void FeedbackClosesItselfWhenTheEnvironmentCannotBeRead()
        {
            // Shutting the context down first makes the dialog read the environment on its own.
            UDF.Shutdown();
            string platform = Environment.GetEnvironmentVariable("RTSDF_PLATFORM_DIR");
            Environment.SetEnvironmentVariable("RTSDF_PLATFORM_DIR", "/dev/null/platform");   // no folder can be made there
            var outer = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // presses OK on the error box, as a user does
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // On each tick, closes every open form except the feedback dialog itself.
            timer.Tick += (sender, e) => { foreach (var box in Application.OpenForms.OfType<Form>().Where(f => !(f is FeedbackDlg)).ToList()) box.Close(); };
            timer.Start();
            try
            {
                var dialog = new FeedbackDlg();
                dialog.Show();
                // Pumps messages for one second, so the timer and the dialog's posted work run on
                // this thread.
                for (var end = DateTime.Now.AddSeconds(1); DateTime.Now < end; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.True(dialog.IsDisposed);
            }
            finally
            {
                timer.Dispose();
                SynchronizationContext.SetSynchronizationContext(outer);
                Environment.SetEnvironmentVariable("RTSDF_PLATFORM_DIR", platform);
                // Puts the variable back and rebuilds the context, because the other tests use the
                // same fixture.
                _addIn.Connect();
            }
        }

        [Fact]
        public void ConnectivityShowsBothConnections()
        {
            // ConnectivityText is private and static, so it is reached by reflection. Both lines
            // read connected because the fixture's Connect built the context.
            var text = (string)typeof(XLSTraderRibbon).GetMethod("ConnectivityText", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.Equal("Market data: connected" + Environment.NewLine + "Order routing: connected", text);
        }

        /// <summary>
        /// Sends a report from the feedback dialog as a user does: types the message, ticks the logs and
        /// the workbook, presses Submit and waits for the end. Gives whether the dialog closed itself and
        /// the progress dialog's last text.
        /// </summary>
        private static (bool Closed, string Text) Send(string message)
        {
            var outer = SynchronizationContext.Current;
            // Work that the dialog posts back arrives on this thread and runs inside DoEvents; the
            // caller's context is put back in finally.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var dialog = new FeedbackDlg();
            try
            {
                dialog.Show();
                var submit = Field<Button>(dialog, "_btnSend");
                // Spaces and a line break alone must leave Submit disabled.
                Field<TextBox>(dialog, "_txtMessage").Text = " \r\n";
                Assert.False(submit.Enabled);
                Field<TextBox>(dialog, "_txtMessage").Text = message;
                Assert.True(submit.Enabled);
                Field<CheckBox>(dialog, "_chkAttachICLogs").Checked = true;
                Field<CheckBox>(dialog, "_chkAttachWorkbook").Checked = true;
                submit.PerformClick();

                var progress = Field<ProgressDialog>(dialog, "_progressDlg");
                // Waits at most 60 seconds for the progress dialog's _complete flag. One more
                // second of pumping then lets the feedback dialog close itself after a success.
                for (var end = DateTime.Now.AddSeconds(60); DateTime.Now < end && !Field<bool>(progress, "_complete"); Thread.Sleep(10))
                    Application.DoEvents();
                for (var end = DateTime.Now.AddSeconds(1); DateTime.Now < end; Thread.Sleep(10))
                    Application.DoEvents();
                // Read before the Dispose in finally, which would otherwise make IsDisposed true
                // in every case.
                return (dialog.IsDisposed, Field<Label>(progress, "_label").Text);
            }
            finally
            {
                dialog.Dispose();
                SynchronizationContext.SetSynchronizationContext(outer);
            }
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelled field fails here with an
        /// exception.
        /// </summary>
        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }
}
