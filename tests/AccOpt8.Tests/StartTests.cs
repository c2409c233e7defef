using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace AccOpt8.Tests
{
    public class StartTests
    {
        // Runs 000_AccOpt8 as its users do, against the stand-ins, with the settings in its App.config.
        [Fact]
        public void StartOpensTheDataSetAndShowsItsForms()
        {
            string bin = Path.GetDirectoryName(typeof(StartTests).Assembly.Location);
            string configuration = Path.GetFileName(Path.GetDirectoryName(bin));
            string root = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "..", ".."));
            string exe = Path.Combine(root, "000_AccOpt8", "bin", configuration, "net48", "AccOpt8.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["LANG"] = "C.UTF-8";

            string[] lines;
            using (Process process = Process.Start(info))
            {
                lines = process.StandardOutput.ReadToEnd().Replace("\r", "").Split('\n');
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }

            Assert.Contains("データベース: SACCOPT8001", lines);
            Assert.Contains("期間: 令和06年04月01日 ～ 令和07年03月31日", lines);
            Assert.Contains(lines, l => l.StartsWith("会社: 株式会社サンプル 第12期"));
            string[] forms = lines.Where(l => l.Contains("\t")).ToArray();
            Assert.Equal(21, forms.Length);
            Assert.Equal("1\t預貯金等の内訳書\tF01T\t明細なし", forms[0]);
            Assert.StartsWith("21\t", forms[20]);
        }
    }
}
