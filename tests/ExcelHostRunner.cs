/*
 * Writes the sheet script into a fresh temporary folder and starts the host under mono, with the
 * host program, the add-in and the script as its three quoted arguments. It then reads the host's
 * standard output to the end and waits for it to exit. The same folder is both the working
 * directory and the platform folder, so one run's files never meet another's.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    // Runs the Excel host stand-in (stubs/ExcelHost) on the add-in with a sheet script, in a process of
    // its own, and gives back the cells that the script's `print` lines printed (Sheet1!A1 -> text).
    internal static class ExcelHostRunner
    {
        public static Dictionary<string, string> Run(string script, IDictionary<string, string> env = null)
        {
            string root = InterfaceTests.RepoRoot(), dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Book.txt");
            File.WriteAllText(file, script);
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" \"{2}\"",
                Path.Combine(root, "stubs/ExcelHost/bin/Debug/ExcelHost.exe"), Path.Combine(root, "rtsdf_excel_udf/bin/Debug/rtsdf_excel_udf.dll"), file))
                { RedirectStandardOutput = true, UseShellExecute = false, WorkingDirectory = dir };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["RTSDF_PLATFORM_DIR"] = dir;
            // Caller entries are applied last, so they can override MONO_IOMAP and
            // RTSDF_PLATFORM_DIR.
            if (env != null) foreach (var e in env) start.EnvironmentVariables[e.Key] = e.Value;
            var cells = new Dictionary<string, string>();
            using (var host = Process.Start(start))
            {
                for (string line; (line = host.StandardOutput.ReadLine()) != null;)
                {
                    int eq = line.IndexOf(" = ");
                    // Splits at the first " = ", so "Sheet1!A1 = 42" gives key Sheet1!A1 and value
                    // 42. Lines without it, or that start with it, are skipped, and a later line
                    // for the same cell replaces an earlier one.
                    if (eq > 0) cells[line.Substring(0, eq)] = line.Substring(eq + 3);
                }
                host.WaitForExit();
            }
            return cells;
        }
    }
}
