/*
 * Runs the built AccOpt8.exe under mono twice and checks the lines it prints to standard output.
 * From its build folder it must open SACCOPT8001, show the company and period, and list 21 forms,
 * ending with exit code 0. From a copy whose config points at an unused port, it must report that
 * the database can't be opened and end with exit code 1.
 */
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
            string tests = Path.GetDirectoryName(typeof(StartTests).Assembly.Location);
            // The name of the folder above the test assembly's folder, so the program is taken
            // from the same build configuration as the tests.
            string configuration = Path.GetFileName(Path.GetDirectoryName(tests));
            // Five levels up from the test output folder (framework, configuration, bin, project,
            // tests) is the repository root.
            string root = Path.GetFullPath(Path.Combine(tests, "..", "..", "..", "..", ".."));
            string bin = Path.Combine(root, "000_AccOpt8", "bin", configuration, "net48");
            string[] Start(string folder, int exitCode)
            {
                // Output is decoded as UTF-8 so the Japanese lines compare as written.
                var info = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "AccOpt8.exe") + "\"") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 };
                // MONO_IOMAP=all lets Mono ignore differences in path case and separators.
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                info.EnvironmentVariables["LANG"] = "C.UTF-8";
                using (Process process = Process.Start(info))
                {
                    // Output is read to the end before WaitForExit, so a full pipe cannot stall
                    // the child; CRs are dropped so lines split on LF alone.
                    string[] shown = process.StandardOutput.ReadToEnd().Replace("\r", "").Split('\n');
                    process.WaitForExit();
                    Assert.Equal(exitCode, process.ExitCode);
                    return shown;
                }
            }

            string[] lines = Start(bin, 0);
            Assert.Contains("データベース: SACCOPT8001", lines);
            Assert.Contains("期間: 令和06年04月01日 ～ 令和07年03月31日", lines);
            Assert.Contains(lines, l => l.StartsWith("会社: 株式会社サンプル 第12期"));
            // Only form lines contain tabs: number, name, table and detail state.
            string[] forms = lines.Where(l => l.Contains("\t")).ToArray();
            Assert.Equal(21, forms.Length);
            Assert.Equal("1\t預貯金等の内訳書\tF01T\t明細なし", forms[0]);
            Assert.StartsWith("21\t", forms[20]);

            // With nothing listening on the settings' SQLServer, it tells so and ends with 1.
            string copy = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            foreach (string file in Directory.GetFiles(bin))
            {
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            }
            string config = Path.Combine(copy, "AccOpt8.exe.config");
            // Only the port in the connection setting is changed, from 14330 to 1, where nothing
            // listens.
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1,14330", "127.0.0.1,1"));
            lines = Start(copy, 1);
            Directory.Delete(copy, true);
            Assert.Contains("データベースを開けません: SACCOPT8001", lines);
            Assert.Contains(lines, l => l.Contains("DISPLAY"));
        }
    }
}
