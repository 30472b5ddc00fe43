using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using K3.Tests.DataModel;
using Xunit;

namespace K3.Tests
{
    /// <summary>
    /// A program folder of a test's own: the assemblies, configs and native libraries of the test's output, the
    /// named files of its xml folder and a settings profile naming the test's database; deleted on Dispose.
    /// </summary>
    internal sealed class ProgramFolder : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "k3program-" + Guid.NewGuid().ToString("N"));

        public ProgramFolder(ScratchDatabase database, string profile, params string[] xmlFiles)
        {
            string binFolder = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(Folder, "xml"));
            foreach (string file in Directory.GetFiles(binFolder).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".config") || f.EndsWith(".so")))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            foreach (string file in xmlFiles)
                File.Copy(Path.Combine(binFolder, "xml", file), Path.Combine(Folder, "xml", file));
            database.WriteProfile(Path.Combine(Folder, "xml"), profile);
        }

        /// <summary>Runs "mono &lt;arguments&gt;" in the folder, German and UTF-8, for three minutes at most; its output and error output.</summary>
        public string Run(string arguments, out int exitCode)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", arguments)
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["LANG"] = "de_DE.UTF-8";
            using (Process program = Process.Start(start))
            {
                Task<string> error = program.StandardError.ReadToEndAsync();
                string output = program.StandardOutput.ReadToEnd();
                Assert.True(program.WaitForExit(180000), output + error.Result);
                exitCode = program.ExitCode;
                return output + error.Result;
            }
        }

        public void Dispose() => Directory.Delete(Folder, true);
    }
}
