using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using rtsdf_simplified_interface;
using Xunit;

namespace Tests
{
    public class InterfaceTests
    {
        internal static string RepoRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Directory.Build.props"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        [Fact]
        public void OrderAndSettingsKeepWhatTheyAreGiven()
        {
            var order = rtsdf_simplified_interface_charp_proxy.MarketOrder(3).Instrument("EP").Account("A1");
            Assert.Equal(3, order.Size());
            Assert.Equal("EP", order.Instrument().Symbol);
            Assert.Equal("A1", order.Account().Number());
            Assert.Equal(OrderType.Market, order.Type());
            Assert.Equal("S1", new TradingSystemSettings("S1").GetName());
        }

        [Fact]
        public void NativeErrorReachesCSharpAsException()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "{ \"present\": 5 }");
            var cfg = new ConfigurationT(file);
            Assert.Equal(5, cfg.GetInt("present"));
            Assert.Equal(7, cfg.GetInt("absent", 7));
            Assert.ThrowsAny<Exception>(() => cfg.GetInt("absent"));
        }

        [Fact]
        public void StandInExportsEveryEntryPoint()
        {
            var pinvoke = File.ReadAllText(Path.Combine(RepoRoot(), "001_rtsdfsimplifiedinterface/src/rtsdf_simplified_interface_charp_proxyPINVOKE.cs"));
            var entries = Regex.Matches(pinvoke, "EntryPoint=\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            var nm = Process.Start(new ProcessStartInfo("nm", "-D --defined-only " +
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "librtsdf_simplified_interface_charp_proxy.so"))
                { RedirectStandardOutput = true, UseShellExecute = false });
            var exported = nm.StandardOutput.ReadToEnd().Split('\n').Select(l => l.Split(' ').Last()).ToHashSet();
            nm.WaitForExit();
            Assert.Equal(586, entries.Count);
            Assert.Equal(new string[0], entries.Where(e => !exported.Contains(e)).ToArray());
        }
    }
}
