/*
 * Starts the host under mono, pipes semicolon-separated commands to it and returns its output.
 * Tests that pass the same folder share whatever files the host writes there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Starts the host as a player does, in a working folder of its own.</summary>
    static class HostRun
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mods-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The lines of the host's output that start with one of the prefixes.</summary>
        public static string[] Lines(string output, params string[] prefixes)
        {
            // With no prefixes, Any is false for every line, so the result is empty.
            return output.Split('\n').Where(l => prefixes.Any(l.StartsWith)).ToArray();
        }

        public static string Run(string commands, string folder = null)
        {
            // Host.exe is taken from the test binaries' folder; the working folder is new unless
            // one is given.
            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Host.exe"))
            {
                WorkingDirectory = folder ?? NewFolder(),
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            using (Process host = Process.Start(start))
            {
                // Each command becomes one line of input.
                host.StandardInput.Write(commands.Replace(';', '\n'));
                // Closing stdin gives the host end of input after the last command.
                host.StandardInput.Close();
                // Reading all output before WaitForExit keeps a full output pipe from blocking the
                // host.
                string output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                Assert.Equal(0, host.ExitCode);
                return output;
            }
        }
    }
}
